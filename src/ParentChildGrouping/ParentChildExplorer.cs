/*
 * Shows a grid of parent rows for a view chosen with a row of radio buttons, and for the active
 * parent row fills one tab per configured sub item with a picker of its child rows, plus an
 * optional document preview tab. The caller adds ManagementViewItem entries, then calls
 * DocumentManagement_Load with the datasets to edit. Checking a radio button runs InitScreen,
 * which binds the grid to a dataset joined from those datasets and rebuilds the tabs. Picker and
 * grid edits change _MainItemsDS and set bHasChanges. Save copies added, modified and deleted rows
 * back into the joined datasets, pushes them to RISDataStore and rebuilds the screen, while row
 * changes prompt to save or discard pending edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

using Velneto.RISr2.Datastore;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Reporting;
using Velneto.RISr2.Lib.util;
using r2lib;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;


namespace ParentChildGrouping
{
    public class ParentChildExplorer : UserControl
    {
        /// <summary>
        /// The datasets passed to DocumentManagement_Load; _MainItemsDS is joined from them, and
        /// Save merges changes back into their tables by table name before pushing each one to the
        /// datastore.
        /// </summary>
        private List<DataSet> mJoinedDS;
        /// <summary>
        /// Row to put back as active when a save triggered by row activation fails; set when a row
        /// is left and after a row is updated.
        /// </summary>
        private UltraGridRow _updatedRow;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.SplitContainer splitPreview;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        /// <summary>
        /// Holds the preview document for the active row; InitPreview resets its Contents, Map and
        /// FileName, and SaveDocumentDataToMainItemsDS writes its content back into the row.
        /// </summary>
        DSOHelper _DSOHelper = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DSOHelper();

        /// <summary>
        /// Every view the radio buttons offer, in the order added; each becomes one radio button in
        /// DocumentManagement_Load.
        /// </summary>
        List<ManagementViewItem> _ManagementItems = new List<ManagementViewItem>();
        /// <summary>
        /// The view whose radio button is checked, set by InitializeMainItemsGrid; it names the
        /// parent table, the sub items and the preview column that most methods read, so it is null
        /// until InitScreen has run.
        /// </summary>
        ManagementViewItem _ManagementViewItem = null;

        /// <summary>
        /// Dataset the grid is bound to, built by RISDataStore.JoinDS from mJoinedDS; edits made in
        /// the grid and pickers land here until Save copies them back.
        /// </summary>
        DataSet _MainItemsDS = null;

        /// <summary>
        /// Set by DocumentManagement_Load; when true a click on a data row opens it straight away
        /// in ultraGrid1_MouseDown.
        /// </summary>
        bool bOpenOnClick = false;
        /// <summary>
        /// True from the first edit until the next save or discard; fireEventChanged and
        /// clearChanges keep it in step with the events they raise.
        /// </summary>
        public bool bHasChanges = false;
        /// <summary>
        /// False when the preview document may hold content not yet copied into the active row;
        /// Save checks it before merging.
        /// </summary>
        bool _DocumentDataSynchedWithMainDS = false;
        /// <summary>
        /// True when the last key pressed in the grid was Tab; ultraGrid1_BeforeRowDeactivate uses
        /// it to keep focus on a new row that has no document yet.
        /// </summary>
        bool _IsLastActionTab = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Reads _ManagementViewItem, so it is only usable once InitScreen has chosen a view;
        /// before that the property dereferences null.
        /// </summary>
        public bool IsAutotext
        {
            get
            {
                if (_ManagementViewItem.DatasetType == typeof(AutoText))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the first relation of _MainItemsDS whose child table name ends with aIdentifier,
        /// so a suffix such as ITEMS matches a table named REPORT_ITEMS; null when nothing is
        /// loaded or no relation matches.
        /// </summary>
        private DataRelation getDataRelation(string aIdentifier)
        {
            if (_MainItemsDS == null)
            {
                return null;
            }

            foreach (DataRelation relation in _MainItemsDS.Relations)
            {
                if (relation.ChildTable.TableName.EndsWith(aIdentifier))
                {
                    return relation;
                }
            }
            return null;
        }

        public ParentChildExplorer()
        {
            InitializeComponent();

        }

        public delegate void fireDataHasChangedEventHandler();
        public event fireDataHasChangedEventHandler fireDataHasChangedEvent;

        /// <summary>
        /// Marks pending changes and notifies listeners; the handler is copied to a local first so
        /// an unsubscribe between the null check and the call cannot leave it null.
        /// </summary>
        internal virtual void fireEventChanged()
        {
            this.bHasChanges = true;

            fireDataHasChangedEventHandler handler = fireDataHasChangedEvent;
            if (handler != null)
            {
                handler();
            }
        }

        public delegate void clearChangesEventHandler();
        public event clearChangesEventHandler clearChangesEvent;

        /// <summary>
        /// Counterpart of fireEventChanged, run after a successful save or a discard so listeners
        /// learn that nothing is pending.
        /// </summary>
        internal virtual void clearChanges()
        {
            this.bHasChanges = false;

            clearChangesEventHandler handler = clearChangesEvent;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Marks the preview document as differing from the row data, which makes the next Save run
        /// SaveDocumentDataToMainItemsDS first.
        /// </summary>
        private void DocumentManagement_DataChanged(object sender, EventArgs e)
        {
            _DocumentDataSynchedWithMainDS = false;
        }

        /// <summary>
        /// Writes the pending edits of the current view to the datastore and rebuilds the screen,
        /// returning false when a known database error was shown to the user. It needs an active
        /// grid row, since it reads that row both to sync the document and to remember which row to
        /// reselect afterwards.
        /// </summary>
        public bool Save()
        {
            DataRow dr;

            dr = ((DataRowView)ultraGrid1.ActiveRow.ListObject).Row;

            // Copy any unsaved preview document into the active row before the row changes are
            // collected.
            if (!_DocumentDataSynchedWithMainDS)
            {
                SaveDocumentDataToMainItemsDS();
            }

            // The active row's first key column value is kept so the same row can be found again
            // after InitScreen rebuilds the grid.
            decimal activeRowkey = Decimal.Parse(((DataRowView)ultraGrid1.ActiveRow.ListObject).Row[_MainItemsDS.Tables[_ManagementViewItem.TableName].PrimaryKey[0]].ToString());

            try
            {
                foreach (DataSet ds in mJoinedDS)
                {
                    foreach (DataTable dt in ds.Tables)
                    {
                        // Only tables present in _MainItemsDS are merged; a table of a joined
                        // dataset with no counterpart there is skipped.
                        if (_MainItemsDS.Tables[dt.TableName] != null)
                        {
                            // Regard changes, inserts, deletes.
                            DataTable deletes = _MainItemsDS.Tables[dt.TableName].GetChanges(DataRowState.Deleted);
                            // Each GetChanges call returns null when no row has that state, which
                            // the null checks below rely on.
                            DataTable inserts = _MainItemsDS.Tables[dt.TableName].GetChanges(DataRowState.Added);
                            DataTable changes = _MainItemsDS.Tables[dt.TableName].GetChanges(DataRowState.Modified);

                            if (inserts != null)
                            {
                                dt.Merge(inserts, true);
                            }
                            if (changes != null)
                            {
                                dt.Merge(changes, true);
                            }
                            if (deletes != null)
                            {
                                dt.Merge(deletes, false);
                            }
                        }
                    }
                    // Only datasets that ended up with changes are sent to the datastore; an
                    // exception from any update leaves the loop, so later datasets in mJoinedDS
                    // are not sent.
                    if (ds.HasChanges())
                    {
                        RISDataStore.getInstance().updateLookupTable(ds);
                    }
                }
            }
            catch (Exception ex)
            {
                // Database errors are recognised by the error code in the exception message; the
                // branches below show a message and return false for the codes they know, and
                // rethrow anything else.
                if (ex.Message.Contains("ORA-02292:"))
                {
                    bool bRowRejected = false;
                    // For this code every pending deletion in all joined datasets is undone with
                    // RejectChanges, so the refused delete is not sent again; if no deleted row
                    // was found the error is rethrown.
                    foreach (DataSet ds in mJoinedDS)
                    {
                        foreach (DataTable dt in ds.Tables)
                        {
                            foreach (DataRow row in dt.Rows)
                            {
                                if (row.RowState == DataRowState.Deleted)
                                {
                                    bRowRejected = true;
                                    row.RejectChanges();
                                }
                            }
                        }                        
                    }
                    if (bRowRejected)
                    {
                        MessageBoxCS.Show("Unable to save changes. You attempted to delete a row which is currently referenced.", "Save Failed!");
                        return false;
                    }
                    else
                    {
                        throw;
                    }

                }
                else if (ex.Message.Contains("ORA-02290:"))
                {
                    MessageBoxCS.Show("Active column values must be an uppercase Y or N", "Save Failed!");
                    return false;
                }
                else if (ex.Message.Contains("ORA-01407:"))
                {
                    // Pulls column and table out of the message: columnStr starts two characters
                    // after the first '(' and ends one before ')', so a segment (xS.T.C) yields
                    // S.T.C, which splits into three parts whose third, C, is shown as the column;
                    // tableNames is the text after ')' up to the next newline.
                    int startInd = ex.Message.IndexOf("ORA-01407", 0);
                    int startInd2 = ex.Message.IndexOf("(", startInd);
                    int endInd = ex.Message.IndexOf(")", startInd2);
                    string columnStr = ex.Message.Substring(startInd2 + 2, endInd - 1 - (startInd2 + 1));
                    int endInd2 = ex.Message.IndexOf('\n', endInd);
                    string[] columnNames = columnStr.Split(new char[] { '.' });
                    string tableNames = ex.Message.Substring(endInd + 1, endInd2 - (endInd + 1));

                    // Message and caption pass through GUIIntercept translation before {0} and {1}
                    // are filled in.
                    string mssg = GUIIntercept.ApplyTranslation("Column {0} cannot be set {1}.", true);
                    string caption = GUIIntercept.ApplyTranslation("Save Failed!", true);

                    MessageBoxCS.Show(string.Format(mssg, Convert.ToString(columnNames[2]), tableNames), caption, false);
                    return false;
                }
                else if (ex.Message.Contains("ORA-00001"))
                {
                    MessageBoxCS.Show("Unique constraint violated!", "Save Failed");
                    
                    return false;
                }
                else if((ex.Message!=null) && ex.Message.Contains("ORA-01400:"))
                {
                    MessageBoxCS.Show("ORA-01400", "Save Failed");
                    return false;
                }
                else
                {
                    throw;
                }
                
            }


            // After a successful push each joined dataset is reloaded from the datastore, so its
            // rows reflect what was stored.
            foreach (DataSet ds in mJoinedDS)
            {
                // Refresh look table.
                RISDataStore.getInstance().loadLookupTable(ds);
            }

            // Changes are cleared before InitScreen so that a row activation during the rebuild
            // finds nothing pending and does not prompt to save.
            bHasChanges = false;
            this.clearChanges();

            InitScreen();

            // Reselects the row whose first key column matches the value kept before saving,
            // compared as decimals; when no row matches, the grid keeps the row the rebuild
            // selected.
            foreach (UltraGridRow row in ultraGrid1.Rows)
            {
                DataRow dr1 = ((DataRowView)row.ListObject).Row;
                if (Decimal.Parse(dr1[dr1.Table.PrimaryKey[0]].ToString()) == activeRowkey)
                {
                    row.Selected = true;
                    row.Activated = true;
                    break;
                }
            }

            // Reopens the preview and child tabs for the reselected row.
            openToolStripMenuItem_Click(ultraGrid1, null);

            return true;
        }

        /// <summary>
        /// The second panel of splitPreview, which InitPreview uses as the parent of the document,
        /// is expanded only while the Preview tab is active; the tab is recognised by its text,
        /// mnemonic ampersand included.
        /// </summary>
        private void UpdateDocumentMapVisibility()
        {
            if (ultraTabControl1.ActiveTab.Text == "&Preview")
            {
                this.splitPreview.Panel2Collapsed = false;
            }
            else
            {
                this.splitPreview.Panel2Collapsed = true;
            }
        }

        private void ultraTabControl1_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
        {
            UpdateDocumentMapVisibility();
        }

        /// <summary>
        /// Views must be added before DocumentManagement_Load, which throws when the list is empty.
        /// </summary>
        public void AddDocumentMangementItemToArray(ManagementViewItem managementViewItem)
        {
            _ManagementItems.Add(managementViewItem);
        }

        /// <summary>
        /// Builds one radio button per view, tagged with its ManagementViewItem, then checks the
        /// first control in flowLayoutPanel1, which raises radioButtons_CheckedChanged and so runs
        /// InitScreen for the first view. With a single view its radio button is hidden and a label
        /// with the view's name stands in, while the hidden button remains the checked control that
        /// drives the screen.
        /// </summary>
        public void DocumentManagement_Load(List<DataSet> joinedDS, bool enableAddParent)
        {
            mJoinedDS = joinedDS;
            bOpenOnClick = true;
            if (!enableAddParent)
            {
                // Without a parent add, the fixed add row set in InitializeComponent is turned
                // off.
                ultraGrid1.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            }
            if (_ManagementItems.Count > 0)
            {
                foreach (ManagementViewItem managementViewItem in _ManagementItems)
                {
                    RadioButton radioButton = new RadioButton();
                    radioButton.Text = "by " + managementViewItem.Name;
                    radioButton.AutoSize = true;
                    radioButton.TextAlign = ContentAlignment.MiddleLeft;
                    radioButton.Tag = managementViewItem;
                    radioButton.CheckedChanged += new EventHandler(radioButtons_CheckedChanged);
                    flowLayoutPanel1.Controls.Add(radioButton);

                    // Runs inside the loop but only when there is exactly one view, so the label
                    // is added once, after that view's button.
                    if (_ManagementItems.Count == 1)
                    {
                        radioButton.Visible = false;
                        System.Windows.Forms.Label desc = new System.Windows.Forms.Label();
                        desc.Text = _ManagementItems[0].Name;
                        desc.TextAlign = ContentAlignment.MiddleLeft;
                        flowLayoutPanel1.Controls.Add(desc);
                    }
                }

                ((RadioButton)flowLayoutPanel1.Controls[0]).Checked = true;
            }
            else
            {
                throw new Exception("Items need to be Added");
            }
        }

        /// <summary>
        /// Reconciles the child rows of the active parent with the picker's selection: selected
        /// items with no child row get one, and child rows whose item is no longer selected are
        /// deleted. A child row refers to its item through DatasetTypeColumnReference, compared as
        /// a string with the item's first key column.
        /// </summary>
        private void wMultiChildOPicker_DataChanged(object sender, EventArgs e)
        {
            DataRow dr;
            // Add data to managment area.
            Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DocumentManagerMultiSPSPicker wDocumentManagerMultiSPSPicker = ((Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DocumentManagerMultiSPSPicker)sender);

            dr = ((DataRowView)ultraGrid1.ActiveRow.ListObject).Row;

            ManagementViewSubItem managementViewSubItem = (ManagementViewSubItem)wDocumentManagerMultiSPSPicker.Tag;
            // Child rows are read once here, so rows added by the first loop are not in this array
            // and the second loop never deletes them.
            DataRow[] childRows = dr.GetChildRows(managementViewSubItem.Relation(_MainItemsDS));

            foreach (DataRow drRow in wDocumentManagerMultiSPSPicker.SelectedItemsDS.Tables[managementViewSubItem.DataMember].Rows)
            {
                bool bIsAdded = false;
                foreach (DataRow childRow in childRows)
                {
                    if (drRow[drRow.Table.PrimaryKey[0].ColumnName].ToString() == childRow[managementViewSubItem.DatasetTypeColumnReference].ToString())
                    {
                        bIsAdded = true;
                        break;
                    }
                }
                if (bIsAdded)
                {
                    continue;
                }

                DataRow newSPSRow = managementViewSubItem.Relation(_MainItemsDS).ChildTable.NewRow();
                
                // set primary key.
                newSPSRow[managementViewSubItem.DatasetTypeColumnReference] = drRow[drRow.Table.PrimaryKey[0].ColumnName];
                // A new child row gets the item's key and the parent's key, the latter read
                // through the relation's first parent column and cast to decimal, so that column
                // must hold decimals.
                newSPSRow[managementViewSubItem.Relation(_MainItemsDS).ChildColumns[0].ColumnName] = (decimal)dr[managementViewSubItem.Relation(_MainItemsDS).ParentColumns[0].ColumnName];

                managementViewSubItem.Relation(_MainItemsDS).ChildTable.Rows.Add(newSPSRow);
            }

            // Walks backwards through the child rows and deletes each one whose item is not among
            // the selected rows; bWasRemoved is true when the item is still selected.
            for (int i = childRows.Length - 1; i >= 0; i--)
            {
                bool bWasRemoved = false;
                foreach (DataRow drRow in wDocumentManagerMultiSPSPicker.SelectedItemsDS.Tables[managementViewSubItem.DataMember].Rows)
                {
                    if (childRows[i][managementViewSubItem.DatasetTypeColumnReference].ToString() == drRow[drRow.Table.PrimaryKey[0].ColumnName].ToString())
                    {
                        bWasRemoved = true;
                        break;
                    }
                }

                if (!bWasRemoved)
                {
                    // Remove row.
                    if (childRows[i].RowState == DataRowState.Added)
                    {
                        DataRow dr2 = childRows[i];
                        decimal primKey = (decimal)dr2[dr2.Table.PrimaryKey[0]];
                        //IMPORTANT!!! FIX FOR ADDREDIT SPS HAVING MULTIPLE COPIES OF THE ROW GOING UP THE TREE!!!!
                        foreach (DataSet dsTemp in mJoinedDS)
                        {
                            if (dsTemp.Tables.Contains(dr2.Table.TableName))
                            {
                                DataTable dt = dsTemp.Tables[dr2.Table.TableName];
                                if (dt != dr2.Table)
                                {
                                    DataRow[] FoundRows = dt.Select(dr2.Table.PrimaryKey[0].ColumnName + " = " + primKey);
                                    if (FoundRows.Length > 0)
                                    {
                                        FoundRows[0].Table.Rows.Remove(FoundRows[0]);
                                        FoundRows[0].Delete();
                                    }
                                }
                            }
                        }

                        dr2.Table.Rows.Remove(dr2);
                        dr2.Delete();
                    }
                    else
                    {
                        childRows[i].Delete();
                    }
                }
            }
            // Any picker change counts as an edit, even when nothing was added or removed.
            fireEventChanged();
        }

        /// <summary>
        /// Rebuilds the view for the checked radio button; the parent grid comes first, since the
        /// sub item tabs and the open step read the _ManagementViewItem and _MainItemsDS it sets.
        /// If no tab is selected afterwards, the first visible one is chosen.
        /// </summary>
        private void InitScreen()
        {
            InitializeMainItemsGrid();
            InitializeSubItemsGrids();
            openToolStripMenuItem_Click(ultraGrid1, null);
        
            if (ultraTabControl1.SelectedTab == null)
            {
                foreach (UltraTab ultraTab in ultraTabControl1.Tabs)
                {
                    if (ultraTab.Visible)
                    {
                        ultraTabControl1.SelectedTab = ultraTab;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Drops every tab except Preview whose key matches no sub item of the current view, then
        /// for each sub item reuses the tab keyed by its name or creates one holding a docked
        /// picker wired to wMultiChildOPicker_DataChanged, so a reused picker keeps the one handler
        /// it got when created.
        /// </summary>
        private void InitializeSubItemsGrids()
        {
            // remove old.
            for (int i = ultraTabControl1.Tabs.Count - 1; i >= 0; i--)
            {
                UltraTab ultraTab = ultraTabControl1.Tabs[i];
                if (ultraTab.Text == "&Preview")
                {
                    continue;
                }

                bool bExists = false;
                foreach (ManagementViewSubItem managementViewSubItem in _ManagementViewItem.ManagementViewSubItems)
                {
                    if (ultraTab.Key == managementViewSubItem.Name)
                    {
                        bExists = true;
                        break;
                    }
                }

                if (!bExists)
                {
                    ultraTabControl1.Tabs.Remove(ultraTab);
                    ultraTab.Dispose();
                }
            }


            foreach (ManagementViewSubItem managementViewSubItem in _ManagementViewItem.ManagementViewSubItems)
            {
                UltraTab newOrModTab;
                Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DocumentManagerMultiSPSPicker wDocumentManagerMultiSPSPicker;

                if (ultraTabControl1.Tabs.Exists(managementViewSubItem.Name))
                {
                    // modify previous.
                    newOrModTab = ultraTabControl1.Tabs[managementViewSubItem.Name];
                    // A reused tab's picker is the first control of its page, as placed when the
                    // tab was created.
                    wDocumentManagerMultiSPSPicker = (Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DocumentManagerMultiSPSPicker)ultraTabControl1.Tabs[managementViewSubItem.Name].TabPage.Controls[0];
                
                    wDocumentManagerMultiSPSPicker.AllowRowUpdatesInTargetGrid = true;
                }
                else
                {
                    newOrModTab = ultraTabControl1.Tabs.Add(managementViewSubItem.Name, managementViewSubItem.Name);

                    wDocumentManagerMultiSPSPicker = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DocumentManagerMultiSPSPicker();
                    wDocumentManagerMultiSPSPicker.AllowRowUpdatesInTargetGrid = true;
                    newOrModTab.TabPage.Controls.Add(wDocumentManagerMultiSPSPicker);
                    wDocumentManagerMultiSPSPicker.Dock = DockStyle.Fill;
                    wDocumentManagerMultiSPSPicker.DataChanged += new EventHandler(wMultiChildOPicker_DataChanged);
                }

                // The Tag carries the sub item to InitSubItem and wMultiChildOPicker_DataChanged.
                wDocumentManagerMultiSPSPicker.Tag = managementViewSubItem;

                // The picker gets the first ProcedurePlan among the joined datasets; when there is
                // none, RPPlan is left as it was.
                foreach (DataSet dataset in mJoinedDS)
                {
                    if (dataset is ProcedurePlan)
                    {
                        wDocumentManagerMultiSPSPicker.RPPlan = (ProcedurePlan)dataset;
                        break;
                    }
                }

                wDocumentManagerMultiSPSPicker.DriverSourceDataSets = mJoinedDS;
                wDocumentManagerMultiSPSPicker.Initialize(managementViewSubItem.DatasetType, managementViewSubItem.DataMember, managementViewSubItem.VisibleColumns, null);
            }
        }

        /// <summary>
        /// Sets _ManagementViewItem from the checked radio button, rebuilds _MainItemsDS, binds the
        /// grid to the view's table and selects the first row. A checked radio button is required,
        /// since everything after the loop reads _ManagementViewItem.
        /// </summary>
        private void InitializeMainItemsGrid()
        {
            foreach (Control ctl in flowLayoutPanel1.Controls)
            {
                if (ctl is RadioButton)
                {
                    if (((RadioButton)ctl).Checked)
                    {
                        _ManagementViewItem = (ManagementViewItem)((RadioButton)ctl).Tag;
                        break;
                    }
                }
            }

            // An instance of the view's dataset type is created by full name from RISDataStore's
            // assembly and filled with loadLookupTable; the next line replaces it with the joined
            // dataset, which is what the grid binds to.
            _MainItemsDS = (DataSet)System.Reflection.Assembly.GetAssembly(typeof(RISDataStore)).CreateInstance(_ManagementViewItem.DatasetType.FullName);

            RISDataStore.getInstance().loadLookupTable(_MainItemsDS);

            _MainItemsDS = RISDataStore.getInstance().JoinDS(mJoinedDS.ToArray());

            DataViewManager manager = null;
            // Builds a filter that ORs one equality per column, pairing ColumnsToFilter with
            // ColumnsToFilterValues by index; for columns A and B with values 1 and 2 the filter
            // is A = '1' OR B = '2'. Values are put in quotes as given.
            if (_ManagementViewItem.ColumnsToFilter != null)
            {
                if (_MainItemsDS.Tables[_ManagementViewItem.TableName] != null)
                {
                    string filterStr = string.Empty;
                    for (int i = 0; i < _ManagementViewItem.ColumnsToFilter.Length; i++)
                    {
                        if (filterStr == string.Empty)
                        {
                            filterStr = _ManagementViewItem.ColumnsToFilter[i].ToString() + " = '" + _ManagementViewItem.ColumnsToFilterValues[i].ToString() + "'";
                        }
                        else
                        {
                            filterStr = filterStr + " OR " + _ManagementViewItem.ColumnsToFilter[i].ToString() + " = '" + _ManagementViewItem.ColumnsToFilterValues[i].ToString() + "'";
                        }
                    }

                    _MainItemsDS.DefaultViewManager.DataViewSettings[_ManagementViewItem.TableName].RowFilter = filterStr;
                    manager = _MainItemsDS.DefaultViewManager;
                }
            }

            // Both branches bind the same DefaultViewManager; the filter, when present, rides on
            // its settings for the view's table.
            if (manager != null)
            {
                ultraGrid1.DataSource = manager;
            }
            else
            {
                ultraGrid1.DataSource = _MainItemsDS.DefaultViewManager;
            }
            
            ultraGrid1.DataMember = _ManagementViewItem.TableName;
            
            // With VisibleColumns set, every column is hidden and only the listed ones are shown,
            // in list order, with captions passed through FixUltraGridHeaderCaption.
            if (_ManagementViewItem.VisibleColumns != null)
            {
                HideAllColumns(ultraGrid1.DisplayLayout.Bands[0].Columns);
                int count = 0;

                foreach (string s in _ManagementViewItem.VisibleColumns)
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[s].Hidden = false;
                    ultraGrid1.DisplayLayout.Bands[0].Columns[s].Header.VisiblePosition = count++;
                    ultraGrid1.DisplayLayout.Bands[0].Columns[s].Header.Caption = StandardUltraGridLayout.FixUltraGridHeaderCaption(ultraGrid1.DisplayLayout.Bands[0].Columns[s].Header.Caption);
                }
            }

            DocumentManagerMultiSPSPicker.AdjustColumnsSize(ultraGrid1, new string[] { "ACTIVE" });
            // After sizing, the first row is selected, or a message is shown when the view has no
            // rows.
            if (ultraGrid1.DisplayLayout.Rows.Count > 0)
                 ultraGrid1.Selected.Rows.Add(ultraGrid1.DisplayLayout.Rows[0]);
             else
                MessageBoxCS.Show("Parent grid is empty.");
        }

        /// <summary>
        /// Loads the active row's document into _DSOHelper when the view has ShowPreview and a
        /// PreviewColumn, then shows the Preview tab. The file name is ReportingAutoTextPath plus
        /// the row's first cell value plus .doc, so a first cell of 42 gives ReportingAutoTextPath
        /// followed by 42.doc.
        /// </summary>
        private void InitPreview()
        {
            bool newDocument = false;
            if (_ManagementViewItem.ShowPreview && !string.IsNullOrEmpty(_ManagementViewItem.PreviewColumn) && ultraGrid1.ActiveRow != null)
            {
                if (ultraGrid1.ActiveRow.ListObject == null)
                {
                    return;
                }
                DataRow dr = ((DataRowView)ultraGrid1.ActiveRow.ListObject).Row;    
                _DSOHelper.ContentArea = (ContentAreaBase)this.Parent;
                _DSOHelper.ParentControl = splitPreview.Panel2;
                _DSOHelper.FileName = ReportingSettings.ReportingAutoTextPath + ultraGrid1.ActiveRow.Cells[0].Value.ToString() + ".doc";

                // AutoText rows take their document and map from getAutoTextByAutoTextKeys; a key
                // below zero gets an empty document and map instead of a lookup.
                if (_ManagementViewItem.DatasetType == typeof(AutoText))
                {
                    if (((AutoText.AUTO_TEXTRow)dr).AUTO_TEXT_KEY >= 0)
                    {
                        AutoTextDetails aDetails = RISDataStore.getInstance().getAutoTextByAutoTextKeys(new decimal[] { ((AutoText.AUTO_TEXTRow)dr).AUTO_TEXT_KEY })[0];
                        _DSOHelper.Contents = aDetails.Doc;
                        _DSOHelper.Map = aDetails.Map;
                    }
                    else
                    {
                        _DSOHelper.Contents = new byte[] { };
                        _DSOHelper.Map = "";
                    }
                }
                else
                {
                    // Other views read the document bytes from PreviewColumn, using an empty array
                    // for DBNull, and the map from a MAP column, which the row must have.
                    _DSOHelper.Contents = dr[_ManagementViewItem.PreviewColumn] == DBNull.Value ? new byte[] { } : (byte[])dr[_ManagementViewItem.PreviewColumn];

                    if (!string.IsNullOrEmpty(dr["MAP"].ToString()))
                        _DSOHelper.Map = dr["MAP"].ToString();
                    else
                        _DSOHelper.Map = "";
                }

                // The holder is set up only when _DSOHelper.Wp is null: AddDSO runs, a new
                // document is opened when none is present, and the DWC name and file name are set.
                if (_DSOHelper.Wp == null)
                {                     
                    _DSOHelper.AddDSO();
                    if (_DSOHelper.Wp.Document == null)
                    {
                        newDocument = true;
                        _DSOHelper.Wp.OpenNew();
                    }
                    _DSOHelper.Wp.DWCName = "STND_REPORT_ITEMS.dwc";
                    _DSOHelper.Wp.FileName = _DSOHelper.FileName;
                    _DSOHelper.ShowNodesForDWC(_DSOHelper.Wp.DWCName);
                }

                InitDocumentMap();

                // A newly opened document is left unsaved so the next
                // SaveDocumentDataToMainItemsDS writes it into the row; a loaded one starts as
                // saved.
                if (newDocument)
                {
                    _DSOHelper.Wp.Saved = false;
                }
                else
                {
                    _DSOHelper.Wp.Saved = true;
                }

                ultraTabPageControl1.Tab.Visible = true;
            }
        }

        /// <summary>
        /// Finds a referenced assembly of the entry assembly whose name contains
        /// r2ReportingController, loads it and creates the first type whose name contains
        /// JumpPointControl, replacing the contents of splitPreview's first panel with it and
        /// setting its Wp property to _DSOHelper.Wp by reflection. Nothing changes when no such
        /// assembly is referenced, or when it holds no such type.
        /// </summary>
        private void InitDocumentMap()
        {
            System.Reflection.AssemblyName assemblyName = null;
            foreach (System.Reflection.AssemblyName an in System.Reflection.Assembly.GetEntryAssembly().GetReferencedAssemblies())
            {
                if (an.FullName.Contains("r2ReportingController"))
                {
                    assemblyName = an;
                    break;
                }
            }
            if (assemblyName != null)
            {
                System.Reflection.Assembly ass = System.Reflection.Assembly.Load(assemblyName);
                Type[] AllTypes = ass.GetTypes();

                foreach (Type objtype in AllTypes)
                {
                    if (objtype.Name.Contains("JumpPointControl"))
                    {
                        UserControl docMap = (UserControl)Activator.CreateInstance(objtype);
                        ControlHelper.ClearControlsWithDispose(splitPreview.Panel1.Controls);
                        splitPreview.Panel1.Controls.Add(docMap);
                        docMap.Dock = DockStyle.Fill;
                        objtype.GetProperty("Wp").SetValue(docMap, _DSOHelper.Wp, null);
                        break;
                    }
                }
            }
        }
        
        private void HideAllColumns(ColumnsCollection aColumnsCollection)
        {
            foreach (UltraGridColumn aCol in aColumnsCollection)
            {
                aCol.Hidden = true;
            }
        }

        /// <summary>
        /// Fills one picker with the active parent's children: each child row's
        /// DatasetTypeColumnReference value, cast to decimal, is looked up by key in the sub item's
        /// own dataset, and the found rows go to InitValues with a title and key read from the
        /// parent row.
        /// </summary>
        private void InitSubItem(Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DocumentManagerMultiSPSPicker wDocumentManagerMultiSPSPicker)
        {
            // With no active row, the first row is activated while the activate handler is
            // detached, so no save prompt or document reset happens here. An empty grid has no
            // children to show.
            if (ultraGrid1.Rows.Count == 0)
            {
                return;
            }
            if (ultraGrid1.ActiveRow == null)
            {
                ultraGrid1.AfterRowActivate -= ultraGrid1_AfterRowActivate;
                ultraGrid1.ActiveRow = ultraGrid1.Rows[0];
                ultraGrid1.AfterRowActivate += ultraGrid1_AfterRowActivate;
            }

            ManagementViewSubItem managementViewSubItem = (ManagementViewSubItem)wDocumentManagerMultiSPSPicker.Tag;

            if (managementViewSubItem == null)
            {
                return;
            }
            
            DataRow dr = ((DataRowView)ultraGrid1.ActiveRow.ListObject).Row;

            List<DataRow> drList = new List<DataRow>();

            DataRow[] childRows = dr.GetChildRows(managementViewSubItem.Relation(_MainItemsDS));

            // The sub item's dataset is reloaded from the datastore on each call, so the lookups
            // below see current rows.
            RISDataStore.getInstance().loadLookupTable(managementViewSubItem.Dataset);

            foreach (DataRow childRow in childRows)
            {
                drList.Add(managementViewSubItem.Dataset.Tables[managementViewSubItem.DataMember].Rows.Find((decimal)childRow[managementViewSubItem.DatasetTypeColumnReference]));
            }

            //RP Picker
            if (dr is RPCodes.RP_CODERow)
            {
                // RP and SPS code rows pass their Description and their own key; any other parent
                // row passes its second column as title and a key of 0.
                wDocumentManagerMultiSPSPicker.InitValues(managementViewSubItem.DatasetType, managementViewSubItem.DataMember, drList.ToArray(), dr["Description"].ToString(), decimal.Parse(dr["RP_CODE_KEY"].ToString()));
            }
            //SPS Picker
            else if (dr is SPSCodes.SPS_CODERow)
            {
                wDocumentManagerMultiSPSPicker.InitValues(managementViewSubItem.DatasetType, managementViewSubItem.DataMember, drList.ToArray(), dr["Description"].ToString(), decimal.Parse(dr["SPS_CODE_KEY"].ToString()));
            }
            else
            {
                wDocumentManagerMultiSPSPicker.InitValues(managementViewSubItem.DatasetType, managementViewSubItem.DataMember, drList.ToArray(), dr[1].ToString(), 0);
            }
            
            ((UltraTabPageControl)wDocumentManagerMultiSPSPicker.Parent).Tab.Visible = true;
        }

        /// <summary>
        /// Copies the preview document into the active row when it has unsaved edits: the file is
        /// saved, or first saved as FileName, read back, compressed for AutoText views, and stored
        /// in PreviewColumn along with the serialized map in MAP. With no document open, a DBNull
        /// PreviewColumn becomes an empty array. Either way the document and row count as in sync
        /// afterwards.
        /// </summary>
        private void SaveDocumentDataToMainItemsDS()
        {
            DataRow dr;

            dr = ((DataRowView)ultraGrid1.ActiveRow.ListObject).Row;

            if (_DSOHelper.Wp != null)
            {
                if (!_DSOHelper.Wp.Saved)
                {
                    _DSOHelper.SaveNodesInGlobalFieldsLookup();
                    if (File.Exists(_DSOHelper.FileName))
                    {
                        _DSOHelper.Wp.Save();
                    }
                    else
                    {
                        _DSOHelper.Wp.SaveAs(_DSOHelper.FileName);
                    }

                    if (_ManagementViewItem.DatasetType == typeof(AutoText))
                    {
                        dr[_ManagementViewItem.PreviewColumn] = DataCompression.Compress(Velneto.RISr2.Lib.util.FileHelper.ReadAllBytes(_DSOHelper.Wp.FileName));
                    }
                    else
                    {
                        dr[_ManagementViewItem.PreviewColumn] = Velneto.RISr2.Lib.util.FileHelper.ReadAllBytes(_DSOHelper.Wp.FileName);
                    }
                    dr["MAP"] = _DSOHelper.Wp.DocumentMap.Serialize();
                    _DSOHelper.Wp.Saved = true;
                }
            }
            else
            {
                if (dr[_ManagementViewItem.PreviewColumn] == DBNull.Value)
                {
                    dr[_ManagementViewItem.PreviewColumn] = new byte[] { };
                }
            }

            _DocumentDataSynchedWithMainDS = true;
        }

        /// <summary>
        /// A delete is an edit, raised once, and leaves no document content to copy back, so the
        /// sync flag is set.
        /// </summary>
        private void ultraGrid1_AfterRowsDeleted(object sender, EventArgs e)
        {
            if (!bHasChanges)
            {
                fireEventChanged();
            }
            _DocumentDataSynchedWithMainDS = true;
        }

        /// <summary>
        /// Deletes the active parent row after checking that no foreign key outside the view's own
        /// sub item tables still refers to it, then saves at once. References from the sub item
        /// child tables are not counted because those child rows are deleted here along with the
        /// parent.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // find if key is being used in other tables.
            DataRow dr = ((DataRowView)ultraGrid1.ActiveRow.ListObject).Row;

            List<FKMetaData> fkMetaDataRows = new List<FKMetaData>();

            FKMetaData[] fkMetaData = RISDataStore.getInstance().getFKMetadata();

            foreach (FKMetaData fk in fkMetaData)
            {
                if (fk.DstTable.Equals(_ManagementViewItem.TableName))
                {
                    bool _bTableFound = false;
                    foreach (ManagementViewSubItem subItem in _ManagementViewItem.ManagementViewSubItems)
                    {
                        if (subItem.Relation(_MainItemsDS).ChildTable.TableName == fk.SrcTable)
                        {
                            _bTableFound = true;
                            break;
                        }
                    }
                    if(!_bTableFound)
                    fkMetaDataRows.Add(fk);
                }
            }


            // IsKeyFoundInTable returns one count per table and column pair, in the order passed;
            // each table with a count above zero is listed, so counts 2 and 0 for T1 and T2 give
            // "T1 x2 " once the trailing comma is trimmed.
            if (fkMetaDataRows.Count > 0)
            {
                List<string> Tables = new List<string>();
                List<string> Columns = new List<string>();

                Decimal KeyValue = decimal.Parse(dr[dr.Table.PrimaryKey[0]].ToString());
                string Message = "";

                foreach (FKMetaData fkmd in fkMetaDataRows)
                {
                    Tables.Add(fkmd.SrcTable);
                    Columns.Add(fkmd.SrcColumn);
                }

                int[] ocurrances = RISDataStore.getInstance().IsKeyFoundInTable(Tables.ToArray(), Columns.ToArray(), KeyValue);

                for (int i = 0; i < Tables.Count; i++)
                {
                    if (ocurrances[i] > 0)
                    {
                        Message = Message + Tables[i] + " x" + ocurrances[i] + " ,";
                    }
                }

                if (!string.IsNullOrEmpty(Message))
                {
                    Message = Message.TrimEnd(new char[] { ',' });
                    string caption = GUIIntercept.ApplyTranslation("Cannot delete this entry because it is referenced by other tables \r ( {0} )");
                    MessageBoxCS.Show(string.Format(caption, Message), false);
                    return;
                }
            }

            if (MessageBoxCS.Show("Are you sure you want to delete this row?", "Delete row?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Child rows in each sub item table whose relation column equals the parent's key
                // are marked deleted before the parent goes.
                foreach (ManagementViewSubItem subItem in _ManagementViewItem.ManagementViewSubItems)
                {
                    DataRow[] tempRows = _MainItemsDS.Tables[subItem.ChildTableName].Select(subItem.Relation(_MainItemsDS).ChildColumns[0].ColumnName + "=" + dr[subItem.Relation(_MainItemsDS).ParentColumns[0].ColumnName]);
                    foreach (DataRow aRow in tempRows)
                    {
                        aRow.Delete();
                    }
                }

                // The visible index is taken before the row goes, and Delete(false) removes it
                // without the grid's own confirmation.
                int priorVisibleIndex = ultraGrid1.ActiveRow.VisibleIndex;
                ultraGrid1.ActiveRow.Delete(false);

                //necessary to suspend this event  sp that the next row is not pinged on delete causing reversion of changed rows sometimes
                ultraGrid1.AfterRowActivate -= ultraGrid1_AfterRowActivate;

                // This branch runs when the deleted row's visible index is still inside the shrunk
                // row list, and it activates the row above, or the first row when the deleted row
                // was first. Otherwise the last row is used, or the handler runs directly when the
                // grid is empty.
                if (!((ultraGrid1.Rows.Count - 1) < priorVisibleIndex))
                {
                    // Example: deleting index 3 of 5 rows leaves 4, so 3 is not beyond the last
                    // index and row 2 becomes active; deleting index 4 leaves rows 0 to 3, so the
                    // last row, 3, is used.
                    ultraGrid1.Rows[Math.Max(priorVisibleIndex - 1, 0)].Selected = true;
                    ultraGrid1.Rows[Math.Max(priorVisibleIndex - 1, 0)].Activated = true;

                }
                else if (ultraGrid1.Rows.Count > 0)
                {
                    ultraGrid1.Rows[ultraGrid1.Rows.Count-1].Selected = true;
                    ultraGrid1.Rows[ultraGrid1.Rows.Count-1].Activated = true;

                }

                else
                    ultraGrid1_AfterRowActivate(this, null);

                // The handler is reattached only after the new row is active, and Save then runs
                // with the deletions pending.
                ultraGrid1.AfterRowActivate += ultraGrid1_AfterRowActivate;

                Save();
            }
        }

        /// <summary>
        /// Records the row being left, then either keeps focus on it or writes its document into
        /// it. Focus stays, and the row is opened, when Tab was the last key and a new, edited row
        /// has no preview content and no document is open, so the document can be filled in first.
        /// </summary>
        private void ultraGrid1_BeforeRowDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _updatedRow = ultraGrid1.ActiveRow;
            if (ultraGrid1.ActiveRow.IsDataRow)
            {
                DataRow dr = ((DataRowView)ultraGrid1.ActiveRow.ListObject).Row;
                                
                if (!ultraGrid1.ActiveRow.IsUnmodifiedTemplateAddRow && _IsLastActionTab && (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Detached)
                    && dr[_ManagementViewItem.PreviewColumn] == DBNull.Value && _DSOHelper.Wp == null)
                {
                    e.Cancel = true;
                    openToolStripMenuItem_Click(ultraGrid1, null);
                }
                else
                {
                    SaveDocumentDataToMainItemsDS();
                }

            }
        }

        /// <summary>
        /// Refreshes the preview, then, unless the active row is the filter row, fills each tab
        /// whose first control is a picker; the Preview tab's first control is splitPreview, so
        /// that tab is passed over.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InitPreview();

            if (((UltraGrid)sender).ActiveRow is UltraGridFilterRow)
            {
                return;
            }
            
            foreach (UltraTab ultraTab  in ultraTabControl1.Tabs)
            {
                if (ultraTab.TabPage.Controls[0] is DocumentManagerMultiSPSPicker)
                {
                    InitSubItem((DocumentManagerMultiSPSPicker)ultraTab.TabPage.Controls[0]);
                }
            }
        }

        private void ultraGrid1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                UltraGrid grid = sender as UltraGrid;
                UIElement elem = grid.DisplayLayout.UIElement.ElementFromPoint(e.Location);
                UltraGridRow row = elem.GetContext(typeof(UltraGridRow)) as UltraGridRow;
            }            
        }

        /// <summary>
        /// Handles single clicks only, since double clicks return early. A click on a data row
        /// opens it, with a right click first making it the only selected row and the active row; a
        /// click on a non-data row, such as the filter or add row, still opens the active row.
        /// Clicks outside any row do nothing.
        /// </summary>
        private void ultraGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks > 1)
            {
                return;
            }
            _IsLastActionTab = false;
            UltraGrid grid = sender as UltraGrid;
            UIElement elem = grid.DisplayLayout.UIElement.ElementFromPoint(e.Location);
            UltraGridRow row = elem.GetContext(typeof(UltraGridRow)) as UltraGridRow;

            if (row == null)
            {
                return;
            }

            if (row != null && row.IsDataRow && !row.IsUnmodifiedTemplateAddRow)
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (row != null && row.IsDataRow && !row.IsUnmodifiedTemplateAddRow)
                    {
                        if (!row.Selected)
                        {
                            grid.Selected.Rows.Clear();
                            grid.Selected.Rows.Add(row);
                        }
                        grid.ActiveRow = row;
                        // Both menu entries are hidden on a right click, so the context menu shows
                        // neither.
                        openToolStripMenuItem.Visible = false;
                        deleteToolStripMenuItem.Visible = false;
                    }
                }
                if (bOpenOnClick)
                {
                    this.openToolStripMenuItem_Click(sender, e);
                    return;
                }
            }
            else
            {
                openToolStripMenuItem.Visible = false;
                deleteToolStripMenuItem.Visible = false;
            }

            openToolStripMenuItem_Click(ultraGrid1, null);
        }

        /// <summary>
        /// The first cell edit in a data row raises the change event; later edits see bHasChanges
        /// set and do not raise it again.
        /// </summary>
        private void ultraGrid1_CellChange(object sender, CellEventArgs e)
        {
            if (ultraGrid1.ActiveRow.IsDataRow)
            {
                if (!bHasChanges) fireEventChanged();
            }
        }
    
        /// <summary>
        /// Remembered so a failed save on the next activation can put this row back.
        /// </summary>
        private void ultraGrid1_AfterRowUpdate(object sender, RowEventArgs e)
        {
            _updatedRow = e.Row;
        }

          
        /// <summary>
        /// Runs after the active row changes: pending changes are saved or discarded after asking,
        /// then the document holder is removed and, for the filter row, all tabs are hidden. Layout
        /// is suspended throughout and resumed in finally, even on the early return.
        /// </summary>
        private void ultraGrid1_AfterRowActivate(object sender, EventArgs e)
        {
            this.SuspendLayout();

            try
            {
                if (bHasChanges)
                {
                
                    if (MessageBoxCS.Show("Do you want to save your changes?", "Unsaved Changes", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // When Save returns false the previous row is reactivated with this
                        // handler detached, so the move back does not prompt again, and the
                        // changes stay pending.
                        if (!Save())
                        {
                            ultraGrid1.AfterRowActivate -= ultraGrid1_AfterRowActivate;
                            _updatedRow.Selected = true;
                            _updatedRow.Activated = true;
                            ultraGrid1.AfterRowActivate += ultraGrid1_AfterRowActivate;
                            return;
                        }
                    }
                    else
                    {
                        // Discarding rejects every pending change in _MainItemsDS, not only those
                        // of the row just left.
                        _MainItemsDS.RejectChanges();
                        ultraGrid1.Refresh();
                        clearChanges();
                    }
                }

                _DSOHelper.RemoveDSO();

                if (ultraGrid1.ActiveRow is UltraGridFilterRow)
                {
                    foreach (UltraTab ultraTab in ultraTabControl1.Tabs)
                    {
                        ultraTab.Visible = false;
                    }
                }

            }
            finally
            {
                this.ResumeLayout();
            
            }
        }
            

        /// <summary>
        /// Any key clears the Tab flag and Tab sets it again, so it reflects only the last key
        /// pressed.
        /// </summary>
        private void ultraGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            _IsLastActionTab = false;
            if (e.KeyCode == Keys.Tab)
            {
                _IsLastActionTab = true;
            }
        }
        
        /// <summary>
        /// Acts only for the button becoming checked, since unchecking the previous one raises this
        /// too. With pending changes the user can save, discard or cancel; cancel puts the check
        /// back on the button tagged with the current view, with this handler detached so no second
        /// prompt follows. _ManagementViewItem still names the old view here, since only InitScreen
        /// reads the newly checked button.
        /// </summary>
        private void radioButtons_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton aButton = (RadioButton)sender;

            if (aButton.Checked)
            {
                if (bHasChanges)
                {
                    switch (MessageBoxCS.Show("Do you want to save your changes?", "Unsaved Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                    {
                        case DialogResult.Yes:
                            // Saving here goes through the MainShell found for this control rather
                            // than this control's own Save.
                            Velneto.RISr2.DataWindow.FormDesigner.Forms.MainShell.FindInstance(this).Save();
                            _DSOHelper.RemoveDSO();
                            this.InitScreen();
                            break;
                        case DialogResult.No:
                            _MainItemsDS.RejectChanges();
                            this.clearChanges();
                            this.InitScreen();
                            break;
                        case DialogResult.Cancel:
                            foreach (Control ctl in flowLayoutPanel1.Controls)
                            {
                                if (ctl is RadioButton)
                                {
                                    if (ctl.Tag == _ManagementViewItem)
                                    {
                                        ((RadioButton)ctl).CheckedChanged -= new EventHandler(radioButtons_CheckedChanged);
                                        ((RadioButton)ctl).Checked = true;
                                        ((RadioButton)ctl).CheckedChanged += new EventHandler(radioButtons_CheckedChanged);
                                        break;
                                    }
                                }
                            }
                            break;
                    }
                }
                else
                {
                    _DSOHelper.RemoveDSO();
                    this.InitScreen();
                }
            }
        }

        /// <summary>
        /// When any column caption is CODING_SCHEME_KEY, that column becomes a drop-down list bound
        /// to the coding scheme lookup table, sorted and displayed by description.
        /// </summary>
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            bool bFound = false;
            foreach (UltraGridColumn column in e.Layout.Bands[0].Columns.All)
            {
                if (column.Header.Caption == "CODING_SCHEME_KEY")
                {
                    bFound = true;
                }
            }

            if (bFound)
            {

                CodingScheme codingSchemes = new CodingScheme();
                codingSchemes = (CodingScheme)RISDataStore.getInstance().getLookupTable(codingSchemes.DataSetName);
                BindableValueList bvl = new BindableValueList();
                DataView dataViewCodingScheme = new DataView(codingSchemes.CODING_SCHEME, "", codingSchemes.CODING_SCHEME.DESCRIPTIONColumn.ColumnName, DataViewRowState.CurrentRows);
                bvl.DataSource = dataViewCodingScheme;
                bvl.DisplayMember = codingSchemes.CODING_SCHEME.DESCRIPTIONColumn.ColumnName;
                bvl.BindingContext = this.BindingContext;

                e.Layout.Bands[0].Columns["CODING_SCHEME_KEY"].ValueList = bvl;
                e.Layout.Bands[0].Columns["CODING_SCHEME_KEY"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            }
        }

        /// <summary>
        /// Disposes the document holder once, setting the field to null so later calls skip it, and
        /// unregisters this control's events before the designer components and the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_DSOHelper != null)
            {
                _DSOHelper.Dispose();
                _DSOHelper = null;
            }

            Velneto.RISr2.Lib.util.EventHelper.UnRegisterAllEvents(this);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
		/// <summary>
		/// Designer layout: the grid above the tabs in splitMain, radio buttons docked above the
		/// grid, and a Preview tab hidden until InitPreview shows it. The grid refuses cell updates
		/// and deletes through the UI, keeps a fixed add row on top, shows a filter row and selects
		/// single rows; its events are wired to the handlers above. The Preview tab's text
		/// &amp;Preview is what other methods use to recognise it.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.splitPreview = new System.Windows.Forms.SplitContainer();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.ultraTabPageControl1.SuspendLayout();
            this.splitPreview.Panel1.SuspendLayout();
            this.splitPreview.Panel2.SuspendLayout();
            this.splitPreview.SuspendLayout();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.splitPreview);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(849, 456);
            // 
            // splitPreview
            // 
            this.splitPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPreview.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitPreview.IsSplitterFixed = true;
            this.splitPreview.Location = new System.Drawing.Point(0, 0);
            this.splitPreview.Name = "splitPreview";
            // 
            // splitPreview.Panel1
            // 
            this.splitPreview.Panel1.Controls.Add(this.label3);
            // 
            // splitPreview.Panel2
            // 
            this.splitPreview.Panel2.Controls.Add(this.label4);
            this.splitPreview.Size = new System.Drawing.Size(849, 456);
            this.splitPreview.SplitterDistance = 220;
            this.splitPreview.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(49, 229);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(139, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Fields / Document Map";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(184, 229);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(264, 25);
            this.label4.TabIndex = 1;
            this.label4.Text = "Document Preview Here";
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.ultraGrid1);
            this.splitMain.Panel1.Controls.Add(this.flowLayoutPanel1);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.ultraTabControl1);
            this.splitMain.Size = new System.Drawing.Size(853, 689);
            this.splitMain.SplitterDistance = 203;
            this.splitMain.TabIndex = 0;
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.ContextMenuStrip = this.contextMenuStrip1;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGrid1.DisplayLayout.Appearance = appearance1;
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ultraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ultraGrid1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid1.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGrid1.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGrid1.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGrid1.DisplayLayout.Override.CellAppearance = appearance8;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid1.DisplayLayout.Override.CellPadding = 0;
            this.ultraGrid1.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance11;
            this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Location = new System.Drawing.Point(0, 24);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(853, 179);
            this.ultraGrid1.TabIndex = 3;
            this.ultraGrid1.Text = "ugExplorer";
            this.ultraGrid1.AfterRowsDeleted += new System.EventHandler(this.ultraGrid1_AfterRowsDeleted);
            this.ultraGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraGrid1_MouseDown);
            this.ultraGrid1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ultraGrid1_MouseDoubleClick);
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGrid1.AfterRowActivate += new System.EventHandler(this.ultraGrid1_AfterRowActivate);
            this.ultraGrid1.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ultraGrid1_AfterRowUpdate);
            this.ultraGrid1.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid1_CellChange);
            this.ultraGrid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraGrid1_KeyDown);
            this.ultraGrid1.BeforeRowDeactivate += new System.ComponentModel.CancelEventHandler(this.ultraGrid1_BeforeRowDeactivate);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Enabled = false;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(106, 48);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Enabled = false;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Enabled = false;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(853, 24);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(853, 482);
            this.ultraTabControl1.TabIndex = 1;
            ultraTab4.TabPage = this.ultraTabPageControl1;
            ultraTab4.Text = "&Preview";
            ultraTab4.Visible = false;
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab4});
            this.ultraTabControl1.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.ultraTabControl1_ActiveTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(849, 456);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(642, 91);
            this.panel1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(215, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(254, 25);
            this.label2.TabIndex = 0;
            this.label2.Text = "Document Details Here";
            // 
            // ParentChildExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitMain);
            this.Name = "ParentChildExplorer";
            this.Size = new System.Drawing.Size(853, 689);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.splitPreview.Panel1.ResumeLayout(false);
            this.splitPreview.Panel1.PerformLayout();
            this.splitPreview.Panel2.ResumeLayout(false);
            this.splitPreview.Panel2.PerformLayout();
            this.splitPreview.ResumeLayout(false);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
	}
}
