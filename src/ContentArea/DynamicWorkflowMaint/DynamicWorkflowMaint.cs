/*
 * Provides a designer page for editing dynamic workflow screens and the buttons on each screen,
 * shown in a two-band grid bound to one typed dataset. On Load, three datasets are filled from the
 * RISDataStore singleton and the grid is bound to the screen dataset. Binding raises
 * InitializeLayout, which hides key columns, sets captions and attaches dropdowns built from fixed
 * lists, the two lookup datasets and the container names found in DataWindow.dll. The add and
 * delete buttons and their context-menu twins change the dataset tables directly, and each add,
 * delete or cell edit raises FireDataChange. Save writes the dataset back to the store, then
 * clears, reloads and rebinds it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.DataWindow.DataWindowBase;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;



namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.DynamicWorkflowMaint
{
    /// <summary>
    /// Kept out of the solution explorer and given the group name "HIDE" in its layout setup; all
    /// of its data lives in the three dataset fields below.
    /// </summary>
    public class DynamicWorkflowMaint : ContentAreaBase
    {
        private Infragistics.Win.Misc.UltraGroupBox ugbWorkflowScreen;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugWorkflowScreen;
        private Button btnAdd;
        private Button btnDelete;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem addToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem addButtonToolStripMenuItem;
        private Button btnAddButton;
        /// <summary>
        /// Typed dataset that holds the DYNAMIC_WORKFLOW_SCREEN and WORKFLOW_SCREEN_BUTTON tables;
        /// it is the grid's data source, and the layout code reads band 0 with screen columns and
        /// band 1 with button columns.
        /// </summary>
        private Datastore.WebReference.DynamicWorkflowScreen mDynamicWorkflowScreen = new Datastore.WebReference.DynamicWorkflowScreen();
        /// <summary>
        /// Lookup dataset that is only read, to fill the Context Member dropdown; it is loaded on
        /// Load and Save does not reload it.
        /// </summary>
        private Datastore.WebReference.ContextMember mContextMember = new Datastore.WebReference.ContextMember();
        /// <summary>
        /// Lookup dataset that is only read, to fill both web method dropdowns; like the context
        /// members, it is loaded once on Load.
        /// </summary>
        private Datastore.WebReference.WebMethod mWebMethod = new Datastore.WebReference.WebMethod();
        private System.ComponentModel.IContainer components = null;

        
        public DynamicWorkflowMaint()
        {
            InitializeComponent();

            this.ShowInSolutionExplorer = false;
        }

        /// <summary>
        /// The file name is ignored; the new instance gets its data from the store when its Load
        /// event fires, not from a file.
        /// </summary>
        public override DataWindow.FormDesigner.ContentArea.ContentAreaBase Open(string fileName)
        {
            return new DynamicWorkflowMaint();
        }

        /// <summary>
        /// The lookup datasets are filled before the grid is bound, because binding raises
        /// InitializeLayout, which builds dropdown views over those tables.
        /// </summary>
        private void DynamicWorkflowMaint_Load(object sender, EventArgs e)
        {
            Datastore.RISDataStore.getInstance().loadLookupTable(mDynamicWorkflowScreen);
            Datastore.RISDataStore.getInstance().loadLookupTable(mContextMember);
            Datastore.RISDataStore.getInstance().loadLookupTable(mWebMethod);
            getWorkflowScreenGrid();
        }

        private void ugWorkflowScreen_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // The grid is set to OutlookGroupBy view in its layout setup, and the group-by box is
            // hidden here so users cannot drag columns into it.
            e.Layout.GroupByBox.Hidden = true;

            // DYNAMIC_WORKFLOW_SCREEN
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.DYNAMIC_WORKFLOW_SCREEN_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.LAST_UPDATEDColumn.ColumnName].Hidden = true;

            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.NAMEColumn.ColumnName].Header.Caption = "Name";
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.NAMEColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.DESCRIPTIONColumn.ColumnName].Header.Caption = "Description";
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.DESCRIPTIONColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.LOAD_WEB_METHODColumn.ColumnName].Header.Caption = "Load Web Method";
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.LOAD_WEB_METHODColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.DW_CONTAINER_NAMEColumn.ColumnName].Header.Caption = "Datawindow Container Name";
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.DW_CONTAINER_NAMEColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.CONTEXT_MEMBERColumn.ColumnName].Header.Caption = "Context Member";
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.CONTEXT_MEMBERColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.PATIENT_HISTORY_ENABLEDColumn.ColumnName].Header.Caption = "Patient History Enabled";
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.PATIENT_HISTORY_ENABLEDColumn.ColumnName].PerformAutoResize();

            // WORKFLOW_SCREEN_BUTTON

            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.WORKFLOW_SCREEN_BUTTON_KEYColumn.ColumnName].Hidden = true;
            // The parent key of a button row is hidden; btnAddButton_Click fills it from the
            // selected screen row.
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.DYNAMIC_WORKFLOW_SCREEN_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.LAST_UPDATEDColumn.ColumnName].Hidden = true;

            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.DESCRIPTIONColumn.ColumnName].Header.Caption = "Description";
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.DESCRIPTIONColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.WEB_METHODColumn.ColumnName].Header.Caption = "Web Method";
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.WEB_METHODColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.DATASET_TABLE_FIELD_MAPPINGColumn.ColumnName].Header.Caption = "Table Field Mapping";
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.DATASET_TABLE_FIELD_MAPPINGColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.VALUE_TO_PASSColumn.ColumnName].Header.Caption = "Value to Pass";
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.VALUE_TO_PASSColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.AUTHORIZATION_STRINGColumn.ColumnName].Header.Caption = "Authorization String";
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.AUTHORIZATION_STRINGColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.BUTTON_TEXTColumn.ColumnName].Header.Caption = "Button Text";
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.BUTTON_TEXTColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.ENABLEDColumn.ColumnName].Header.Caption = "Enabled";
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.ENABLEDColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.BUTTON_TYPEColumn.ColumnName].Header.Caption = "Button Type";
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.BUTTON_TYPEColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.FORM_ACTIONColumn.ColumnName].Header.Caption = "Form Action";
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.FORM_ACTIONColumn.ColumnName].PerformAutoResize();

            // Dropdown options for available columns (Y/N)
            ValueList yesNoValueList;
            // The Exists check means that if this handler runs again for the same layout, the
            // named list is reused rather than added a second time under the same key.
            string yesNoListKey = "YesNoValueList";
            if (!e.Layout.ValueLists.Exists(yesNoListKey))
            {
                yesNoValueList = e.Layout.ValueLists.Add(yesNoListKey);
                yesNoValueList.ValueListItems.Add("Y", "Y");
                yesNoValueList.ValueListItems.Add("N", "N");
            }
            // Apply options to columns, and set default values.
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.ENABLEDColumn.ColumnName].ValueList = e.Layout.ValueLists[yesNoListKey];
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.ENABLEDColumn.ColumnName].Style = ColumnStyle.DropDownList;
            // ValueListItems[0] is "Y", so new button rows start with ENABLED = "Y".
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.ENABLEDColumn.ColumnName].DefaultCellValue = e.Layout.ValueLists[yesNoListKey].ValueListItems[0].DataValue;

            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.PATIENT_HISTORY_ENABLEDColumn.ColumnName].ValueList = e.Layout.ValueLists[yesNoListKey];
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.PATIENT_HISTORY_ENABLEDColumn.ColumnName].Style = ColumnStyle.DropDownList;
            // ValueListItems[1] is "N", so new screen rows start with PATIENT_HISTORY_ENABLED =
            // "N".
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.PATIENT_HISTORY_ENABLEDColumn.ColumnName].DefaultCellValue = e.Layout.ValueLists[yesNoListKey].ValueListItems[1].DataValue;

            //Dropdown options for available columns based on database Context Member Values
            BindableValueList contextValueList = new BindableValueList();
            // The empty filter keeps every row, the sort follows DESCRIPTION, and CurrentRows
            // leaves out rows marked Deleted; the dropdown displays the DESCRIPTION column.
            DataView contextView = new DataView(mContextMember.CONTEXTMEMBER, "", mContextMember.CONTEXTMEMBER.DESCRIPTIONColumn.ColumnName, DataViewRowState.CurrentRows);
            contextValueList.DataSource = contextView;
            contextValueList.DisplayMember = mContextMember.CONTEXTMEMBER.DESCRIPTIONColumn.ColumnName;
            // A BindableValueList is not a control on this form, so it is handed this control's
            // BindingContext to resolve its DataView.
            contextValueList.BindingContext = this.BindingContext;
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.CONTEXT_MEMBERColumn.ColumnName].ValueList = contextValueList;
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.CONTEXT_MEMBERColumn.ColumnName].Style = ColumnStyle.DropDownList;
            
            //Dropdown options for available columns based on database Web Method Values
            BindableValueList webMethodValueList = new BindableValueList();
            DataView webMethodView = new DataView(mWebMethod.WEBMETHOD, "", mWebMethod.WEBMETHOD.DESCRIPTIONColumn.ColumnName, DataViewRowState.CurrentRows);
            webMethodValueList.DataSource = webMethodView;
            webMethodValueList.DisplayMember = mWebMethod.WEBMETHOD.DESCRIPTIONColumn.ColumnName;
            webMethodValueList.BindingContext = this.BindingContext;
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.WEB_METHODColumn.ColumnName].ValueList = webMethodValueList;
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.WEB_METHODColumn.ColumnName].Style = ColumnStyle.DropDownList;
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.LOAD_WEB_METHODColumn.ColumnName].ValueList = webMethodValueList;
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.LOAD_WEB_METHODColumn.ColumnName].Style = ColumnStyle.DropDownList;
            //Dropdown options for available columns (Next/Previous/Close)
            ValueList formActionList;
            // A fixed list of three form actions for button rows, built only when the key is not
            // already present.
            string formActionListKey = "FormActionList";
            if (!e.Layout.ValueLists.Exists(formActionListKey))
            {
                formActionList = e.Layout.ValueLists.Add(formActionListKey);
                formActionList.ValueListItems.Add("Next", "Next");
                formActionList.ValueListItems.Add("Previous", "Previous");
                formActionList.ValueListItems.Add("Close", "Close");
            }
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.FORM_ACTIONColumn.ColumnName].ValueList = e.Layout.ValueLists[formActionListKey];
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.FORM_ACTIONColumn.ColumnName].Style = ColumnStyle.DropDownList;

            // Dropdown options for available columns (Button Types)
            ValueList buttonTypeList;
            // A fixed list of three button types for button rows, built with the same add-once
            // guard.
            string buttonTypeListKey = "ButtonTypeList";
            if (!e.Layout.ValueLists.Exists(buttonTypeListKey))
            {
                buttonTypeList = e.Layout.ValueLists.Add(buttonTypeListKey);
                buttonTypeList.ValueListItems.Add("OK", "OK");
                buttonTypeList.ValueListItems.Add("Cancel", "Cancel");
                buttonTypeList.ValueListItems.Add("WebServiceActionButton", "WebServiceActionButton");
            }
            // Apply options to columns
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.BUTTON_TYPEColumn.ColumnName].ValueList = e.Layout.ValueLists[buttonTypeListKey];
            e.Layout.Bands[1].Columns[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.BUTTON_TYPEColumn.ColumnName].Style = ColumnStyle.DropDownList;

            // Dropdown options for available columns (Named DataWindow containers)
            ValueList windowenginesNamedDataWindowContainersList;
            string windowenginesNamedDataWindowContainersListKey = "ContainerNameList";
            if (!e.Layout.ValueLists.Exists(windowenginesNamedDataWindowContainersListKey))
            {
                windowenginesNamedDataWindowContainersList = e.Layout.ValueLists.Add(windowenginesNamedDataWindowContainersListKey);
                // Container names come from CachableDWContainer.GetDataWindowContainerNames for
                // "DataWindow.dll"; they are read only when the list key is absent, so later runs
                // of this handler reuse the names found the first time.
                foreach (string containerName in Velneto.RISr2.DataWindow.DataWindowBase.CachableDWContainer.GetDataWindowContainerNames("DataWindow.dll"))
                {
                    windowenginesNamedDataWindowContainersList.ValueListItems.Add(containerName, containerName);
                }
            }
            // Apply options to columns
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.DW_CONTAINER_NAMEColumn.ColumnName].ValueList = e.Layout.ValueLists[windowenginesNamedDataWindowContainersListKey];
            e.Layout.Bands[0].Columns[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.DW_CONTAINER_NAMEColumn.ColumnName].Style = ColumnStyle.DropDownList;
        }

        /// <summary>
        /// Binds the grid to the screen dataset. If rows exist, it sorts the band-0 column at
        /// position 1 (by index, not by name) ascending, then selects and activates the first row
        /// so the add and delete handlers have a working row.
        /// </summary>
        private void getWorkflowScreenGrid()
        {
            ugWorkflowScreen.DataSource = mDynamicWorkflowScreen;

            if (ugWorkflowScreen.Rows.Count > 0)
            {
                ugWorkflowScreen.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;
                ugWorkflowScreen.Rows[0].Selected = true;
                ugWorkflowScreen.Rows[0].Activate();
            }
        }
        
        /// <summary>
        /// Adds a top-level screen row. Filters are cleared first so the new row is visible in the
        /// grid's row collection; afterwards the last top-level grid row is selected and activated
        /// as the new one.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Clear all column filters.
            this.ugWorkflowScreen.Rows.ColumnFilters.ClearAllFilters();

            // A row being edited through its active cell is made the selected row, so it counts as
            // the working row.
            if (this.ugWorkflowScreen.ActiveCell != null)
            {
                this.ugWorkflowScreen.ActiveCell.Row.Selected = true;
            }
            // On an empty grid this step is skipped and the screen row is still added.
            if (this.ugWorkflowScreen.Selected.Rows.Count <= 0 && ugWorkflowScreen.Rows.Count > 0)
            {
                // No working row so activate last row in grid.
                ugWorkflowScreen.Rows[ugWorkflowScreen.Rows.Count - 1].Selected = true;
                ugWorkflowScreen.Rows[ugWorkflowScreen.Rows.Count - 1].Activate();
            }

            Datastore.WebReference.DynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREENRow newRow;
            // The new row is created from the typed table and appended, so its RowState is Added;
            // no column values are set here, so any values come from the table's column defaults.
            newRow = mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.NewDYNAMIC_WORKFLOW_SCREENRow();
            mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.AddDYNAMIC_WORKFLOW_SCREENRow(newRow);

            ugWorkflowScreen.Rows[ugWorkflowScreen.Rows.Count - 1].Selected = true;
            ugWorkflowScreen.Rows[ugWorkflowScreen.Rows.Count - 1].Activate();

            // Raises FireDataChange from the base class to report unsaved changes.
            this.FireDataChange();
        }

        /// <summary>
        /// Adds a button row under a screen. It needs a selected row, falling back to the last grid
        /// row, and returns without changes when the grid has no rows.
        /// </summary>
        private void btnAddButton_Click(object sender, EventArgs e)
        {
            // Clear all column filters.
            this.ugWorkflowScreen.Rows.ColumnFilters.ClearAllFilters();

            if (this.ugWorkflowScreen.ActiveCell != null)
            {
                this.ugWorkflowScreen.ActiveCell.Row.Selected = true;
            }
            if (this.ugWorkflowScreen.Selected.Rows.Count <= 0)
            {
                if (ugWorkflowScreen.Rows.Count <= 0)
                {
                    return;
                }
                // No working row so activate last row in grid.
                ugWorkflowScreen.Rows[ugWorkflowScreen.Rows.Count - 1].Selected = true;
                ugWorkflowScreen.Rows[ugWorkflowScreen.Rows.Count - 1].Activate();
            }

            // The parent key is read from the first selected row by the screen key column name.
            // The cast to decimal needs a decimal in that cell; a DBNull value would throw
            // InvalidCastException.
            decimal parentKey = (decimal)ugWorkflowScreen.Selected.Rows[0].Cells[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.DYNAMIC_WORKFLOW_SCREEN_KEYColumn.ColumnName.ToString()].Value;
            Datastore.WebReference.DynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTONRow newRow;
            newRow = this.mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.NewWORKFLOW_SCREEN_BUTTONRow();
            // Setting the foreign key attaches the new button to that screen, so it shows in band
            // 1 under it.
            newRow.DYNAMIC_WORKFLOW_SCREEN_KEY = parentKey;
            this.mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.AddWORKFLOW_SCREEN_BUTTONRow(newRow);

            // The parent row is expanded so the newly added child row is visible.
            ugWorkflowScreen.Selected.Rows[0].Expanded = true;

            FireDataChange();
        }

        /// <summary>
        /// Deletes the active row's record. A top-level screen row takes its button rows with it; a
        /// button row is deleted on its own.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.ugWorkflowScreen.ActiveCell != null)
            {
                this.ugWorkflowScreen.ActiveCell.Row.Selected = true;
            }

            // Nothing is deleted, and no change is reported, unless some row is selected.
            if (this.ugWorkflowScreen.Selected.Rows.Count > 0)
            {
                if (this.ugWorkflowScreen.ActiveCell != null)
                {
                    this.ugWorkflowScreen.ActiveCell.Row.Selected = true;
                }

                DataTable workingTable;
                string columnName;
                decimal keyVal;
                // Determine if we are deleting a parent or child grid item.
                if (ugWorkflowScreen.ActiveRow.ParentRow == null)
                {
                    workingTable = mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN;
                    columnName = mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.DYNAMIC_WORKFLOW_SCREEN_KEYColumn.ColumnName;
                    keyVal = (decimal)ugWorkflowScreen.ActiveRow.Cells[mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.DYNAMIC_WORKFLOW_SCREEN_KEYColumn.ColumnName.ToString()].Value;
                    //Delete child rows
                    if (mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.Select(mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.DYNAMIC_WORKFLOW_SCREEN_KEYColumn.ColumnName.ToString() + " = " + keyVal).Length > 0)
                    {
                        DataTable childDataTable = mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON;
                        string parentColumnName = mDynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREEN.DYNAMIC_WORKFLOW_SCREEN_KEYColumn.ColumnName;
                        DeleteRows(childDataTable, keyVal, parentColumnName);
                    }
                }
                else
                {
                    workingTable = mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON;
                    columnName = mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.WORKFLOW_SCREEN_BUTTON_KEYColumn.ColumnName;
                    keyVal = (decimal)ugWorkflowScreen.ActiveRow.Cells[mDynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTON.WORKFLOW_SCREEN_BUTTON_KEYColumn.ColumnName.ToString()].Value;
                }

                // Delete selected row.
                DeleteRows(workingTable, keyVal, columnName);               
                // Reported only after both the child and the parent deletions have run.
                this.FireDataChange();     
            }
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items reuse the button handlers with null sender and args; those handlers
            // never read either argument.
            btnAdd_Click(null,null);
        }

        private void addButtonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnAddButton_Click(null, null);
        }
        
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnDelete_Click(null, null);
        }

        /// <summary>
        /// Raised on each cell edit, so the page is marked changed before the edit is committed to
        /// the row.
        /// </summary>
        private void ugWorkflowScreen_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            //RIS-11073
            FireDataChange();
        }

        /// <summary>
        /// Writes all pending adds, edits and deletes in the screen dataset through
        /// updateLookupTable, then clears it and reloads it so the grid shows the stored state. It
        /// always returns true; an exception from the store is not caught here and propagates to
        /// the caller.
        /// </summary>
        public override bool Save()
        {
            Datastore.RISDataStore.getInstance().updateLookupTable(mDynamicWorkflowScreen);
            // Clearing before the reload keeps loaded rows from being merged into, or doubled
            // with, the rows already present.
            mDynamicWorkflowScreen.Clear();
            Datastore.RISDataStore.getInstance().loadLookupTable(mDynamicWorkflowScreen);

            // Rebinding raises InitializeLayout again and restores the sort and the first-row
            // selection.
            getWorkflowScreenGrid();
            btnAdd.Enabled = true;
            addToolStripMenuItem.Enabled = true;
            return true;
        }

        /// <summary>
        /// Deletes every row in dt whose keyColumnName equals keyValue. For keyValue 7 the filter
        /// is "&lt;column&gt; = 7". Matches are copied into a list first and then processed in a
        /// second loop.
        /// </summary>
        private void DeleteRows(DataTable dt, decimal keyValue, string keyColumnName)
        {
            //Get list of rows to be deleted to not deal with collection error.
            List<DataRow> rowsToDelete = new List<DataRow>();
            foreach (DataRow rowToDelete in dt.Select(keyColumnName + " = " + keyValue.ToString()))
            {
                rowsToDelete.Add(rowToDelete);
            }

            //Delete rows.
            foreach (DataRow workingRow in rowsToDelete)
            {
                // Added rows were never stored, so they are removed outright; other rows are
                // marked Deleted so the next Save sends the deletion through updateLookupTable.
                if (workingRow.RowState == DataRowState.Added)
                {
                    workingRow.Table.Rows.Remove(workingRow);
                }
                else
                {
                    workingRow.Delete();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the context menu created in InitializeComponent, so
            // disposing the container disposes the menu as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the group box, the grid and its appearance, the three buttons and the context
        /// menu. It also wires every event handler, including Load, so the handlers above run only
        /// after this call from the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this.ugbWorkflowScreen = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugWorkflowScreen = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAddButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ugbWorkflowScreen)).BeginInit();
            this.ugbWorkflowScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugWorkflowScreen)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ugbWorkflowScreen
            // 
            this.ugbWorkflowScreen.Controls.Add(this.ugWorkflowScreen);
            this.ugbWorkflowScreen.Location = new System.Drawing.Point(8, 8);
            this.ugbWorkflowScreen.Name = "ugbWorkflowScreen";
            this.ugbWorkflowScreen.Size = new System.Drawing.Size(888, 476);
            this.ugbWorkflowScreen.TabIndex = 1;
            this.ugbWorkflowScreen.Text = "Dynamic Workflow Screens";
            // 
            // ugWorkflowScreen
            // 
            this.ugWorkflowScreen.ContextMenuStrip = this.contextMenuStrip1;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugWorkflowScreen.DisplayLayout.Appearance = appearance1;
            this.ugWorkflowScreen.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugWorkflowScreen.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ugWorkflowScreen.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugWorkflowScreen.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.ugWorkflowScreen.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance3.BackColor2 = System.Drawing.SystemColors.Control;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugWorkflowScreen.DisplayLayout.GroupByBox.PromptAppearance = appearance3;
            this.ugWorkflowScreen.DisplayLayout.MaxColScrollRegions = 1;
            this.ugWorkflowScreen.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugWorkflowScreen.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance7.BackColor = System.Drawing.SystemColors.Highlight;
            appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugWorkflowScreen.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            this.ugWorkflowScreen.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugWorkflowScreen.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            this.ugWorkflowScreen.DisplayLayout.Override.CardAreaAppearance = appearance6;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugWorkflowScreen.DisplayLayout.Override.CellAppearance = appearance8;
            this.ugWorkflowScreen.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugWorkflowScreen.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ugWorkflowScreen.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ugWorkflowScreen.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ugWorkflowScreen.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugWorkflowScreen.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ugWorkflowScreen.DisplayLayout.Override.RowAppearance = appearance11;
            this.ugWorkflowScreen.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugWorkflowScreen.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ugWorkflowScreen.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugWorkflowScreen.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugWorkflowScreen.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugWorkflowScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugWorkflowScreen.Location = new System.Drawing.Point(3, 16);
            this.ugWorkflowScreen.Name = "ugWorkflowScreen";
            this.ugWorkflowScreen.Size = new System.Drawing.Size(882, 457);
            this.ugWorkflowScreen.TabIndex = 0;
            this.ugWorkflowScreen.Text = "ultraGrid1";
            this.ugWorkflowScreen.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugWorkflowScreen_InitializeLayout);
            this.ugWorkflowScreen.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugWorkflowScreen_CellChange);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.addButtonToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(136, 70);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.addToolStripMenuItem.Text = "Add Screen";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // addButtonToolStripMenuItem
            // 
            this.addButtonToolStripMenuItem.Name = "addButtonToolStripMenuItem";
            this.addButtonToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.addButtonToolStripMenuItem.Text = "Add Button";
            this.addButtonToolStripMenuItem.Click += new System.EventHandler(this.addButtonToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(239, 487);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add Screen";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(401, 487);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAddButton
            // 
            this.btnAddButton.Location = new System.Drawing.Point(320, 487);
            this.btnAddButton.Name = "btnAddButton";
            this.btnAddButton.Size = new System.Drawing.Size(75, 23);
            this.btnAddButton.TabIndex = 7;
            this.btnAddButton.Text = "Add Button";
            this.btnAddButton.UseVisualStyleBackColor = true;
            this.btnAddButton.Click += new System.EventHandler(this.btnAddButton_Click);
            // 
            // DynamicWorkflowMaint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnAddButton);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.ugbWorkflowScreen);
            this.DisplayName = "";
            this.DisplayNameSingular = "Dynamic Workflow";
            this.GroupName = "HIDE";
            this.IconImage = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.UI_WebUserControl;
            this.Name = "DynamicWorkflowMaint";
            this.Size = new System.Drawing.Size(899, 600);
            this.Load += new System.EventHandler(this.DynamicWorkflowMaint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ugbWorkflowScreen)).EndInit();
            this.ugbWorkflowScreen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugWorkflowScreen)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
