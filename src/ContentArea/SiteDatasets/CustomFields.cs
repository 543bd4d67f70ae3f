/*
 * Edits the custom column list of one site or protocol table in the form designer. The named
 * constructor loads two metadata sets from the data store and prefixes the first set's column
 * names with "_". It drops matching rows from a copy of the second set, merges the two, sorts by
 * column name and binds the result to the list box. Selecting a row binds the detail controls to
 * it through the list's CurrencyManager. mPrevPos, mCurPos and mBoolSuspendFire together let an
 * invalid edit pull the selection back. New, Remove and Move To change the bound table, and Save
 * writes it back, prunes virtual foreign keys that point at deleted columns, and rebuilds the
 * sorted binding.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using System.Data;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.ToolWindows;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.Logging;
using Velneto.RISr2.UI.Utils;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets
{
    public class CustomFields : ContentAreaBase
    {
        #region Constructors

        /// <summary>
        /// Builds the controls only: no table is loaded, mName stays empty and mStd stays null.
        /// </summary>
        public CustomFields()
        {
            Logger.Log(101489, "Load Start: " + DateTime.Today.TimeOfDay);
            InitializeComponent();
            Logger.Log(101490, "Load End: " + DateTime.Today.TimeOfDay);
        }

        public CustomFields(string name)
        {
            Logger.Log(101489, "Load Start: " + DateTime.Today.TimeOfDay);
            InitializeComponent();
            // The Tag holds the untranslated "Table: {0} - Columns" pattern, so the heading uses
            // the name as passed in, before the "Protocol " mapping below.
            gbxColumns.Text = string.Format(GUIIntercept.ApplyTranslation(gbxColumns.Tag.ToString()), name);

            // Gives the custom list box a back-reference to this control.
            listBox1.frmCustomFields = this;
            // Maps a display name to its stored form by dropping the nine-character "Protocol "
            // prefix: "Protocol EXAM" becomes "PROT_EXAM".
            if (name.StartsWith("Protocol "))
            {
                name = "PROT_" + name.Substring(9);
            }
            mName = name;
            SiteTableDetails std = ((ServiceWse)RISDataStore.getInstance()).getTableDetailsObj(name);

            // The UI would have the _ field names since they don't actually exist. Need to add each of them to the Table Details
            foreach (SiteTableDetails.MetaDataRow row in std.MetaData.Rows)
            {
                // After this loop every row of std carries the "_" prefix, which the removal loop
                // below compares against.
                row.ColumnName = "_" + row.ColumnName;
            }




            // Copies the second set so that the deletes and merge below work on a private table
            // rather than on the store's object.
            mStd = (SiteTableDetails)((ServiceWse)RISDataStore.getInstance()).getSiteTableDetailsObj(name).Copy();
            
            //remove existing fields so only new fields are added.
            for (int i = mStd.MetaData.Rows.Count - 1; i >= 0;i-- )
            {
                // Builds the "_"-prefixed form of each copied name so it can match the
                // already-prefixed rows in std, e.g. copied "AGE" against std's "_AGE".
                string MetaCol = "_" + (string)mStd.MetaData.Rows[i][mStd.MetaData.ColumnNameColumn];
                
                foreach (SiteTableDetails.MetaDataRow row in std.MetaData.Rows)
                {
                    if (MetaCol == row.ColumnName)
                    {
                        mStd.MetaData.Rows[i].Delete();
                        break;
                    }
                }

            }
            // AcceptChanges drops the rows marked Deleted for good; without it Save would find
            // them through its Deleted row filter and treat them as columns to remove.
            mStd.AcceptChanges();

            mStd.Merge(std);
            
            //build context menu for move function here.
            List<TreeNode> Nodes = GetExplorerItems();
            // Adds one Move To entry per explorer table except the one being edited. The
            // comparison uses the mapped name, so a "Protocol " entry for this same table is still
            // added.
            foreach (TreeNode node in Nodes)
            {
                if (!node.Text.Equals(name))
                {
                    ((ToolStripMenuItem)cmsMove.Items[0]).DropDownItems.Add(node.Text, null, cmsMove_ItemClicked);
                }
            }
            //sort the metadata.
            SiteTableDetails newdt = new SiteTableDetails();

            // Keys rows by ColumnName, so if two rows share a name only the last one survives the
            // rebuild.
            Hashtable dv = new Hashtable();
            foreach (SiteTableDetails.MetaDataRow row in mStd.MetaData.Rows)
            {
                dv[row.ColumnName] = row;
            }


            ArrayList keyList = new ArrayList(dv.Keys);
            // Sorts the names with the default comparer; e.g. rows "ZIP" and "AGE" load as "AGE",
            // "ZIP".
            keyList.Sort();


            newdt.MetaData.BeginLoadData();
            foreach (string key in keyList)
            {
                // LoadDataRow with acceptChanges true leaves every rebuilt row Unchanged, so the
                // new table starts with no pending edits.
                newdt.MetaData.LoadDataRow(((SiteTableDetails.MetaDataRow)dv[key]).ItemArray, true);
            }
            newdt.MetaData.EndLoadData();
            mStd = newdt;

            
            listBox1.DataSource = mStd.MetaData;
            listBox1.DisplayMember = mStd.MetaData.ColumnNameColumn.ColumnName;
            listBox1.ValueMember = mStd.MetaData.ColumnNameColumn.ColumnName;
            // Subscribes to the rebuilt table, because the handler on the earlier table is left
            // behind with it.
            mStd.MetaData.ColumnChanged += new DataColumnChangeEventHandler(MetaData_ColumnChanged);


            // Calls the selection handler directly so the detail controls bind to the first row
            // before the user clicks anything.
            listBox1_SelectedIndexChanged(listBox1, null);


            CurrencyManager cm = listBox1.BindingContext[listBox1.DataSource] as CurrencyManager;
            // Position changes feed mPrevPos and mCurPos, which the selection handler uses to jump
            // back to a row that failed validation.
            cm.PositionChanged += new EventHandler(cm_PositionChanged);
            // From here on IsValid actually checks names; before this it returns true, so the
            // binding steps above can't be blocked.
            mBlnUnSet = false;

            LocalLookupTable t = new LocalLookupTable();

            // since table columns can't change width.  Set max length of column names and comments to what the database supports.
            txtName.MaxLength = 30;
            // Raises the comment limit from the designer's 254 to 1000.
            txtComment.MaxLength = 1000;

            //this is to make sure that the deleted rows still show on the context menu on a right click.
            listBox1.MouseClick += new MouseEventHandler(listBox1_MouseClick);

            Logger.Log(101490, "Load End: " + DateTime.Today.TimeOfDay);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Right-click selects the item under the pointer first, so any context menu acts on that
        /// row; IndexFromPoint gives -1 over empty space and the selection is then left alone.
        /// </summary>
        private void listBox1_MouseClick(object sender, MouseEventArgs e)
        {
            Logger.Log(101491);

            if (e.Button == MouseButtons.Right)
            {
                int currentMouseOverRow = listBox1.IndexFromPoint(e.Location);
                if (currentMouseOverRow > -1)
                {
                    listBox1.SelectedIndex = currentMouseOverRow;
                }
            }
            // Running IsValid here refreshes the duplicate-name error marker after the click.
            if (!IsValid())
            {
                return;
            }
        }

        /// <summary>
        /// Moves the selected column to the table named by the clicked menu item: it adds the
        /// column there, removes it here without asking again, then saves this table.
        /// </summary>
        private void cmsMove_ItemClicked(object sender, EventArgs e)
        {
            Logger.Log(101492);

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //if other tabs are open for that table give them a message and cancel move
                int ct = GetNumberOfOpenTabs(this);

                if (ct > 1)
                {

                    //go print a message saying close all tabs for this table because they can't be open to move a column.
                    MessageBoxCS.Show("To move a column you must close the other Custom Field tabs.", "Other tabs must be closed", MessageBoxButtons.OK);
                    return;
                }


                //get name of dropdown item clicked on.
                string Table = ((ToolStripMenuItem)sender).Text;
                if (Table.StartsWith("Protocol "))
                {
                    Table = "PROT_" + Table.Substring(9);
                }

                //give confirmation messbox.
                string strMessage = GUIIntercept.ApplyTranslation("Do you want to move the selected column to '{0}'?\r\n\r\n If you chose yes, all changes will be saved.");
                if (MessageBoxCS.Show(string.Format(strMessage, Table), "Confirm Move", MessageBoxButtons.YesNo, false) == DialogResult.No)
                {
                    return;
                }

                //get records from service, add selected field from here, call save method on service.
                SiteTableDetails selTable = ((ServiceWse)RISDataStore.getInstance()).getSiteTableDetailsObj(Table);
                // Accepting changes first leaves the appended column as the only pending change in
                // the target set.
                selTable.AcceptChanges();

                //check if name already exists if so give a popup and cancel
                DataRow[] exists = selTable.Tables[0].Select("ColumnName = '" + UtilsLib.EscapeChars(txtName.Text.Trim()) + "'");
                if (exists != null && exists.Length > 0)
                {
                    string strMessage2 = GUIIntercept.ApplyTranslation("The table '{0}' already contains the column '{1}'");
                    MessageBoxCS.Show(string.Format(strMessage2, Table, txtName.Text.Trim()), "Can not complete the move.", false);
                    return;
                }

                string xInt = numericUpDown1.Value.ToString();
                if (xInt.Equals("")) { xInt = "0"; }
                // if it doesn't then add the field.
                selTable.Tables[0].BeginLoadData();
                // The values are given by position, so they must follow the column order of the
                // target's first table: name, type, size, comment.
                selTable.Tables[0].LoadDataRow(new object[] { txtName.Text.Trim(), cbxType.Text.Trim(), 
                    xInt.Trim(), txtComment.Text.Trim()}, 
                                                false);
                selTable.Tables[0].EndLoadData();

                RISDataStore.getInstance().updateSiteTableDetails(Table, selTable);

                // A null sender makes the delete handler skip its confirmation prompt; Save then
                // writes the deletion for this table.
                btnDelete_Click(null, null);
                Save();
            }
            finally
            {
                // Runs on every exit, including the early returns, so the wait cursor never stays
                // on.
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Counts open tabs whose DisplayName equals the given control's; the count includes the
        /// control itself.
        /// </summary>
        private int GetNumberOfOpenTabs(ContentAreaBase cab)
        {
            List<ContentAreaBase> cabList = MainShell.FindInstance(this).GetTabCabs();

            int ctxt = 0;
            foreach (ContentAreaBase i in cabList)
            {
                if (cab.DisplayName.Equals(i.DisplayName))
                {
                    ctxt++;
                }
            }
            return ctxt;
        }

        void cm_PositionChanged(object sender, EventArgs e)
        {
            // Skipped while positions are being changed in code, so a forced reselection doesn't
            // overwrite the remembered previous row.
            if (!mBoolSuspendFire)
            {
                CurrencyManager cm = listBox1.BindingContext[listBox1.DataSource] as CurrencyManager;
                mPrevPos = mCurPos;
                mCurPos = cm.Position;
            }
        }

        /// <summary>
        /// Any edit to the bound metadata marks the area changed, except edits made while
        /// mBoolSuspendFire is set.
        /// </summary>
        void MetaData_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (!mBoolSuspendFire)
            {
                FireDataChange();
            }
            CurrencyManager cm = listBox1.BindingContext[listBox1.DataSource] as CurrencyManager;
            // Refreshes the list on every change, suspended or not, so an edited name shows in the
            // list at once.
            cm.Refresh();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Commits pending edits, removes virtual foreign keys whose source column is being
        /// deleted, writes the metadata, then rebuilds and rebinds the sorted table the same way
        /// the constructor does.
        /// </summary>
        public override bool Save()
        {
            Logger.Log(101493);

            // Focusing the list first makes the detail controls lose focus and push their values
            // into the bound row.
            listBox1.Focus();
            if (!IsValid())
                return false;

            CurrencyManager cm = listBox1.BindingContext[listBox1.DataSource] as CurrencyManager;
            int intOrigPostion = cm.Position;

            try
            {
                // Moving to -1 and back forces bound controls to end their edit; if the
                // CurrencyManager rejects -1 the message is shown and the save carries on.
                cm.Position = -1; //push focus off of combobox so it firest txtName LostFocus event
            }
            catch (Exception e)
            {
                MessageBoxCS.Show(e.Message, "Cannot add new column", false);
            }
            cm.Position = intOrigPostion;


            // Keeps the view's current filter so it can be put back after the Deleted rows are
            // read.
            DataViewRowState hasState = mStd.Tables[0].DefaultView.RowStateFilter;

            //get any columns that will be deleted on save
            mStd.Tables[0].DefaultView.RowStateFilter = DataViewRowState.Deleted;

            // ToTable on a Deleted-filtered view gives the rows' original values, so dr[0] is the
            // removed column's name even though the live row can no longer be read.
            DataRowCollection drcDeletedRows = mStd.Tables[0].DefaultView.ToTable().Rows;

            if (drcDeletedRows.Count > 0)
            {
                //delete any that are the source or destination of a virtual foreign key.
                bool blnNeedsUpdate = false;
                DataSet dsVft = RISDataStore.getInstance().getLookupTable("VirtualForeignKeys");
                foreach (DataRow dr in drcDeletedRows)
                {
                    // Virtual keys are stored under the SITE_ form: mName "PROT_EXAM" is matched
                    // as "SITE_PROT_EXAM", while "SITE_ORDERS" is used as is.
                    DataRow[] drDelete = dsVft.Tables["VIRTUAL_FOREIGN_KEYS"].Select(string.Format("SRC_TABLE='{0}' and SRC_COLUMN='{1}'", 
                        (mName.StartsWith("SITE_") ? mName : "SITE_" + mName), (string)dr[0]));
                    foreach (DataRow drVict in drDelete)
                    {
                        blnNeedsUpdate = true;
                        drVict.Delete();
                    }
                }
                // The lookup table is written back only if at least one key row was deleted.
                if(blnNeedsUpdate)
                    RISDataStore.getInstance().updateLookupTable(dsVft);
            }

            //return default view
            mStd.Tables[0].DefaultView.RowStateFilter = hasState;

            RISDataStore.getInstance().updateSiteTableDetails(mName, mStd);
            // After the store update the Deleted rows are dropped and the rest become Unchanged,
            // so the rebuild below starts clean.
            mStd.AcceptChanges();

            ClearChanges();
            // Closes the column browser tabs after the save.
            CloseDataBrosser();


            SiteTableDetails newdt = new SiteTableDetails();

            Hashtable dv = new Hashtable();
            foreach (SiteTableDetails.MetaDataRow row in mStd.MetaData.Rows)
            {
                dv[row.ColumnName] = row;
            }


            ArrayList keyList = new ArrayList(dv.Keys);
            keyList.Sort();


            newdt.MetaData.BeginLoadData();
            foreach (string key in keyList)
            {
                newdt.MetaData.LoadDataRow(((SiteTableDetails.MetaDataRow)dv[key]).ItemArray, true);
            }
            newdt.MetaData.EndLoadData();
            // From here to the end this repeats the constructor's sort and binding steps on the
            // saved data.
            mStd = newdt;
            
            //rebind datatable to listbox
            listBox1.DataSource = mStd.MetaData;
            listBox1.DisplayMember = mStd.MetaData.ColumnNameColumn.ColumnName;
            listBox1.ValueMember = mStd.MetaData.ColumnNameColumn.ColumnName;
            mStd.MetaData.ColumnChanged += new DataColumnChangeEventHandler(MetaData_ColumnChanged);

            listBox1_SelectedIndexChanged(listBox1, null);

            // Keeps IsValid active, as the constructor set it.
            mBlnUnSet = false;


            //this is to make sure that the deleted rows still show on the context menu on a right click.
            listBox1.MouseClick += new MouseEventHandler(listBox1_MouseClick);

            listBox1.Refresh();
            return true;
        }

        /// <summary>
        /// Closes the Column Browser tool window
        /// </summary>
        private void CloseDataBrosser()
        {
            Logger.Log(101494);

            // Looks through every open tab and closes each WSBrowser tab through its parent tab
            // page.
            List<ContentAreaBase> cabList = MainShell.FindInstance(null).GetTabCabs();

            foreach (ContentAreaBase i in cabList)
            {
                if (i is WSBrowser)
                {
                    Infragistics.Win.UltraWinTabControl.UltraTabPageControl p = i.Parent as Infragistics.Win.UltraWinTabControl.UltraTabPageControl;
                    MainShell.FindInstance(null).Close(p.Tab);
                }
            }
        }

        /// <summary>
        /// Returns true without checking while setup is unfinished or while the details group is
        /// disabled; otherwise it fails only on a duplicate name and marks txtName with the error.
        /// </summary>
        public bool IsValid()
        {
            if (mBlnUnSet || !gbxColumnDetails.Enabled)
            {
                return true;
            }


            if (isDuplicate(txtName.Text))
            {
                errorProvider1.SetError(txtName, "Column '" + txtName.Text + "' is a duplicate. Choose another name.");
                return false;
            }
            errorProvider1.SetError(txtName, "");

            bool isNameValid = true;
            return isNameValid;
        }

        /// <summary>
        /// Walks the list in order, skipping Deleted and Detached rows, and compares names trimmed
        /// and upper-cased. It returns true only when strName matches exactly a name that has
        /// already been seen, so for a list A, B, A and strName "A", the second A triggers it.
        /// </summary>
        private bool isDuplicate(string strName)
        {
            List<string> names = new List<string>();

            foreach (DataRowView o in this.listBox1.Items)
            {
                if (o.Row.RowState == DataRowState.Deleted || o.Row.RowState == DataRowState.Detached)
                {
                    continue;
                }

                string column = o.Row["ColumnName"].ToString().ToUpper().Trim();

                if (names.Contains(column) && column == strName)
                {
                    return true;
                }
                names.Add(column);
            }
            return false;
        }

        /// <summary>
        /// Renaming is not supported here; it always returns false.
        /// </summary>
        public override bool Rename(string prevText, string newText)
        {
            return false;
        }

        /// <summary>
        /// Deleting the whole area is not supported; it always returns false.
        /// </summary>
        public override bool Delete(string fileName)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Returns the site tables followed by the distinct protocol tables, sorted, each shown as
        /// "Protocol " plus TABLE_NAME after its first ten characters; e.g. a TABLE_NAME of
        /// "SITE_PROT_EXAM" gives "Protocol EXAM".
        /// </summary>
        public static List<string> GetTableList()
        {
            var names = TablesAndFields.GetSiteTables().ToList();

            // Get protocol table names; append to list
            ProtocolTable o = new ProtocolTable();
            RISDataStore.getInstance().loadLookupTable(o);
            List<string> sitenames = new List<string>();
            // The Where runs lazily during the loop, so each name is checked against the names
            // already added and duplicates are dropped.
            foreach (string item in o.PROTOCOL_TABLE.Rows.Cast<ProtocolTable.PROTOCOL_TABLERow>()
                .Select(r => "Protocol " + r.TABLE_NAME.Substring(10)).Where(r => !sitenames.Contains(r)))
                sitenames.Add(item);

            sitenames.Sort();
            names.AddRange(sitenames);

            return names;
        }

        #region ContentAreaBase Members

        /// <summary>
        /// Gets all of the objects that this content area uses
        /// </summary>
        /// <returns>A list of tree nodes that represent the objects</returns>
        public override List<TreeNode> GetExplorerItems()
        {
            // One node per table name; the constructor also uses these to fill the Move To
            // submenu.
            return GetTableList().Select(table => new TreeNode(table)).ToList();
        }

        /// <summary>
        /// Opens the specified File name
        /// </summary>
        /// <param name="fileName">The name of the file</param>
        /// <returns>The content area opened</returns>
        public override ContentAreaBase Open(string fileName)
        {
            Logger.Log(101495, "fileName: " + fileName);

            // Each open creates a fresh control bound to the named table.
            return new CustomFields(fileName);
        }
        #endregion

        #region Event Handlers


        /// <summary>
        /// Rebinds the detail controls to the selected row and sets which actions are allowed for
        /// it. If the current entry is invalid, it moves the selection back to the last valid row
        /// instead.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Logger.Log(101496);


            if (mBoolSuspendFire)
            {
                return;
            }

            if (!IsValid())
            {
                // Suspension stops this handler and the position handler from reacting to the
                // forced reselection below.
                mBoolSuspendFire = true;
                try
                {
                    // Jumps back only when the list isn't already on the previous row and that row
                    // index is still inside the table.
                    if (!(listBox1.SelectedIndex == mPrevPos || ((DataTable)listBox1.DataSource).Rows.Count < mPrevPos))
                    {
                        //this forces the listbox to refocus on the listitem that has the error.
                        mCurPos = mPrevPos;
                        listBox1.SelectedIndex = mPrevPos;
                        mCurPos = mPrevPos;

                    }
                }
                finally
                {
                    mBoolSuspendFire = false;
                }
                return;
            }

            CurrencyManager cm1 = listBox1.BindingContext[listBox1.DataSource] as CurrencyManager;
            DataView dv = (DataView)cm1.List;

            // -1 means no row is selected, so the controls keep their old bindings.
            if (cm1.Position == -1)
            {
                return;
            }

            DataRowView row = dv[cm1.Position];

            //set default range on size.
            numericUpDown1.Minimum = 0;

            //clear databinding from last time.
            txtName.DataBindings.Clear();
            // Bindings are cleared before re-adding, because WinForms throws if a second binding
            // targets the same control property.
            numericUpDown1.DataBindings.Clear();
            cbxType.DataBindings.Clear();
            txtComment.DataBindings.Clear();
            //databind our selected row to our user interface components.  
            txtName.DataBindings.Add("Text", row, "ColumnName");
            cbxType.DataBindings.Add("Text", row, "Type");

            // Protocol names gain the SITE_ prefix so the key column check below can match, e.g.
            // "PROT_EXAM" becomes "SITE_PROT_EXAM" and its key column "SITE_PROT_EXAM_KEY".
            string strTable = mName;
            if (mName.StartsWith("PROT"))
            {
                strTable = "SITE_" + mName;
            }

            string strItemText = listBox1.SelectedValue.ToString();

            // ValueMember is ColumnName, so SelectedValue is normally that string; when it is a
            // whole DataRowView the name is read from the row.
            if (listBox1.SelectedValue is DataRowView)
            {
                strItemText = ((DataRowView)listBox1.SelectedValue).Row["ColumnName"].ToString();
            }


            //short circuit here for 1 _ column since user interface is generic.
            //then the rest of the conditions are for protocol limitations.
            if (strItemText.StartsWith("_"))
            {
                // Columns with the "_" prefix come from the first metadata set and can't be edited
                // or removed here.
                gbxColumnDetails.Enabled = false;
                btnDelete.Enabled = false;
                listBox1.ContextMenuStrip = null;
            }
            else if (strTable.StartsWith("SITE_PROT_")
                && ((strItemText.Equals(strTable + "_KEY") ||
                    strItemText.Equals("SPS_ID") ||
                    strItemText.Equals("PPS_KEY") || 
                    strItemText.Equals("SEQUENCE_ID") ||
                    strItemText.Equals("PATIENT_PERSON_KEY") || 
                    strItemText.Equals("VISIT_KEY") || 
                    strItemText.Equals("ORDER_KEY") ||
                    strItemText.Equals("REQUESTED_PROCEDURE_ID")) ||
                    strItemText.Equals("FINDING_KEY"))
                )
            {
                gbxColumnDetails.Enabled = false;
                btnDelete.Enabled = false;
                listBox1.ContextMenuStrip = null;
            }
            else
            {
                // Other columns can be removed; in every branch the details group is left disabled
                // and the list's context menu is cleared.
                gbxColumnDetails.Enabled = false;
                btnDelete.Enabled = true;
                listBox1.ContextMenuStrip = null;
            }


            //if type is a char have them databind to numericUpDown and set its min to a 0 or what it was else set both to zero.
            if (row["Type"].ToString().ToLower().Contains("char"))
            {
                numericUpDown1.DataBindings.Add("Value", row, "Size");
                if (row.Row.RowState != DataRowState.Added)
                {
                    numericUpDown1.Minimum = decimal.Parse(row["Size"].ToString());
                }
                else
                {
                    numericUpDown1.Minimum = 1;
                }
            }
            else
            {
                numericUpDown1.Minimum = 0;
                // Resetting Size for non-character types is done under suspension so it doesn't
                // count as a user edit.
                mBoolSuspendFire = true;
                try
                {
                    row["Size"] = 0;
                }
                finally
                {
                    mBoolSuspendFire = false;
                }
                numericUpDown1.DataBindings.Add("Value", row, "Size");
                numericUpDown1.Value = 0;
                numericUpDown1.ResetText();
            }
            txtComment.DataBindings.Add("Text", row, "Comment");

        }

        /// <summary>
        /// on selection changed if the control contains char then it will reset text box by firing event.
        ///  else it will reset text in control so nothing is there if the columns type is changed
        ///  by the user.
        /// </summary>
        /// <param name="sender">change combobox</param>
        /// <param name="e">time selection changed</param>
        private void cbxType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Stepping the value up and back down raises the value change, so the bound Size picks
            // up the control's value again.
            if (cbxType.Text.Contains("char"))
            {
                numericUpDown1.Value++;
                numericUpDown1.Value--;
            }
            else
            {
                numericUpDown1.ResetText();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {

            // Opens the column dialog filled with the selected column's current values; its result
            // isn't read back here.
            ConfigureCustomField form = new ConfigureCustomField(txtName.Text, 
                                                                    txtComment.Text, 
                                                                    cbxType.Text, 
                                                                    numericUpDown1.Value.ToString(), mName);
            form.SetSuggestedTable(mName);

            form.ShowDialog();

        }

        /// <summary>
        /// Shows the column dialog and appends each chosen dictionary column to the bound table,
        /// skipping reserved words and names already present.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            Logger.Log(101497);


            ConfigureCustomField form = new ConfigureCustomField(mName);
            form.SetSuggestedTable(mName);

            form.ShowDialog();

            if (form.DialogResult != DialogResult.OK)
            {
                return;
            }
            //  this section is where we add our column.
            mPrevPos = mCurPos;
            CurrencyManager cm = listBox1.BindingContext[listBox1.DataSource] as CurrencyManager;

            foreach (DataDictionary.DATA_DICTIONARYRow row in form.SelectedDataDictionaryRows)
            {
                if (ConfigureCustomField.IsReservedKeyWord(row.COLUMN_NAME))
                {
                    MessageBoxCS.Show(string.Format(GUIIntercept.ApplyTranslation("Column name '{0}' is a reserved oracle keyword and cannot be added."), row.COLUMN_NAME),
                        "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Information, false);
                    continue;
                }

                //Make sure the table doesn't already have the column!
                if (mStd.MetaData.Select(string.Format("{0} = '{1}' OR {0} = '_{1}'",
                    mStd.MetaData.ColumnNameColumn.ColumnName, row.COLUMN_NAME)).Length == 0)
                {
                    // A null dictionary size is stored as 0.
                    mStd.MetaData.AddMetaDataRow(row.COLUMN_NAME, row.COLUMN_TYPE, row.IsCOLUMN_SIZENull() ? 0 : row.COLUMN_SIZE, row.DESCRIPTION);
                }
                else
                {
                    MessageBoxCS.Show(string.Format(GUIIntercept.ApplyTranslation("Column {0} already exists in table {1} and will not be added."),
                        row.COLUMN_NAME, mName), "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Information, false);
                }
            }

            if (cm != null)
            {
                // Moves to the last row in the list and then focuses the name box for editing.
                cm.Position = cm.Count - 1; //push focus off of combobox so it fires txtName LostFocus event
                listBox1.SelectedIndex = cm.Count - 1;
            }

            txtName.SelectAll();
            txtName.Focus();
        }

        
        /// <summary>
        /// Marks the selected column for deletion; "_" columns are never removed, and a null sender
        /// (the move path) skips the confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            Logger.Log(101498);

            if (txtName.Text.StartsWith("_"))
            {
                return;
            }


            string strMessage = GUIIntercept.ApplyTranslation("Are you sure you want to delete the field '{0}'?");
            if (sender != null)
            {
                if (MessageBoxCS.Show(string.Format(strMessage, txtName.Text),
                    "Delete Confirmation?", MessageBoxButtons.YesNo, false) == DialogResult.No)
                {
                    return;
                }
            }
            // this hack is to push focus off listItem so the nondatabound comment fires its validating event.
            if (txtName.Text.Trim().Length == 0)
            {
                txtName.Text = "-";
            }
            if (txtComment.Text.Trim().Length == 0)
            {
                txtComment.Text = "-";
            }

            CurrencyManager cm = listBox1.BindingContext[listBox1.DataSource] as CurrencyManager;
            DataView dv = (DataView)cm.List;
            DataRowView row = dv[cm.Position];

            // The area is flagged as changed before the delete, because no ColumnChanged event is
            // raised for a row deletion.
            FireDataChange();
            // A row added since the last save is removed entirely; a saved row is only marked
            // Deleted, which Save later finds through its Deleted filter.
            row.Row.Delete();
            if (txtName.Text == "")
            {
                txtName.Text = ".";
            }
            //push compare changes off this combo box causing it to grab txtName value and make it 
            //null. This is a hack since one of the data bound columns is not flagged as read only.
            //If this column is deleted the it takes whatever you were typing in txtname and puts it in the
            // cbxTYpe combox text instead of returning what is was bound to.  By default 
            // text is blank so it returns -
            txtComment.Text = ".";

            // Rebinds the detail controls to whatever row is current after the delete.
            listBox1_SelectedIndexChanged(listBox1, null);
        }

        /// <summary>
        /// Accepts only ASCII letters, digits, underscore and backspace (code 8), and rejects a
        /// digit or underscore in the first position; e.g. typing "1" into an empty box is dropped.
        /// Input is upper-cased by the box itself.
        /// </summary>
        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {

            if ((e.KeyChar < 'a' || e.KeyChar > 'z') && (e.KeyChar < 'A' || e.KeyChar > 'Z') &&
                (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '_' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else if ((e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == '_') && (txtName.SelectionStart == 0 || txtName.Text.Length == 0))
            {
                e.Handled = true;
                return;
            }
        }


        private void numericUpDown1_EnabledChanged(object sender, EventArgs e)
        {
            Logger.Log(101499);


            // Caps the value at 40 when the control becomes enabled with a minimum of 40 or less;
            // e.g. a value of 255 with minimum 1 becomes 40.
            if (numericUpDown1.Enabled && numericUpDown1.Minimum <= 40 && numericUpDown1.Value >= 40)
            {
                numericUpDown1.Value = 40;
            }
        }

        private void numericUpDown1_Leave(object sender, EventArgs e)
        {
            // Rounds a typed fraction to a whole size; decimal Math.Round rounds halves to even,
            // so 2.5 gives 2 and 3.5 gives 4.
            numericUpDown1.Value = Math.Round(numericUpDown1.Value);
        }

        private void cbxType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion


        /// <summary>
        /// Runs on every layout pass and translates each caption in place.
        /// </summary>
        private void CustomFields_Layout(object sender, LayoutEventArgs e)
        {
            btnDelete.Text = GUIIntercept.ApplyTranslation(btnDelete.Text, true);
            btnNew.Text = GUIIntercept.ApplyTranslation(btnNew.Text, true);
            gbxColumnDetails.Text = GUIIntercept.ApplyTranslation(gbxColumnDetails.Text, true);
            label2.Text = GUIIntercept.ApplyTranslation(label2.Text, true);
            label3.Text = GUIIntercept.ApplyTranslation(label3.Text, true);
            label4.Text = GUIIntercept.ApplyTranslation(label4.Text, true);
            nudSize.Text = GUIIntercept.ApplyTranslation(nudSize.Text, true);
            moveToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(moveToolStripMenuItem.Text, true);
        }



        #region Designer Code
        /// <summary>
        /// Custom list box bound to mStd.MetaData and given a back-reference in the constructor.
        /// </summary>
        private CustomFieldsListBox listBox1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private Combobox cbxType;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Label nudSize;
        /// <summary>
        /// Size editor, limited by the designer to 0–4000 and read-only until changed in code.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private ErrorProviderFixed errorProvider1;
        private Infragistics.Win.Misc.UltraGroupBox gbxColumns;
        private Infragistics.Win.Misc.UltraGroupBox gbxColumnDetails;
        private System.Windows.Forms.ContextMenuStrip cmsMove;
        private System.Windows.Forms.ToolStripMenuItem moveToolStripMenuItem;
        private TextBox txtName;


        /// <summary>
        /// Builds and places the controls and wires their events; only the named constructor binds
        /// them to data.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFields));
            this.listBox1 = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets.CustomFieldsListBox();
            this.cmsMove = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxType = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.nudSize = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.errorProvider1 = new Velneto.RISr2.r2Common.Controls.ErrorProviderFixed(this.components);
            this.gbxColumns = new Infragistics.Win.Misc.UltraGroupBox();
            this.gbxColumnDetails = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.cmsMove.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxColumns)).BeginInit();
            this.gbxColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxColumnDetails)).BeginInit();
            this.gbxColumnDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBox1.ContextMenuStrip = this.cmsMove;
            this.listBox1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 14;
            this.listBox1.Location = new System.Drawing.Point(8, 43);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(235, 354);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // cmsMove
            // 
            this.cmsMove.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveToolStripMenuItem});
            this.cmsMove.Name = "cmsMove";
            this.cmsMove.Size = new System.Drawing.Size(122, 26);
            // 
            // moveToolStripMenuItem
            // 
            this.moveToolStripMenuItem.Name = "moveToolStripMenuItem";
            this.moveToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.moveToolStripMenuItem.Text = "Move To";
            // 
            // btnEdit
            // 
            this.btnEdit.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnEdit.Location = new System.Drawing.Point(395, 244);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnNew.Location = new System.Drawing.Point(314, 244);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 2;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnDelete.Location = new System.Drawing.Point(476, 244);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "Remove";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label2.Location = new System.Drawing.Point(6, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 19);
            this.label2.TabIndex = 4;
            this.label2.Text = "Name";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label3.Location = new System.Drawing.Point(6, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 19);
            this.label3.TabIndex = 4;
            this.label3.Text = "Type";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label4.Location = new System.Drawing.Point(6, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 19);
            this.label4.TabIndex = 4;
            this.label4.Text = "Comment";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbxType
            // 
            this.cbxType.AllowDefaultsToAddInactiveItems = true;
            this.cbxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxType.Enabled = false;
            this.cbxType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxType.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cbxType.FormattingEnabled = true;
            this.cbxType.Items.AddRange(new object[] {
            "BLOB",
            "CHAR",
            "CLOB",
            "DATE",
            "NUMBER",
            "VARCHAR2"});
            this.cbxType.Location = new System.Drawing.Point(94, 49);
            this.cbxType.Name = "cbxType";
            this.cbxType.Size = new System.Drawing.Size(95, 22);
            this.cbxType.Sorted = true;
            this.cbxType.TabIndex = 5;
            this.cbxType.SelectedIndexChanged += new System.EventHandler(this.cbxType_SelectedIndexChanged);
            this.cbxType.SelectionChangeCommitted += new System.EventHandler(this.cbxType_SelectionChangeCommitted);
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComment.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtComment.Location = new System.Drawing.Point(94, 102);
            this.txtComment.MaxLength = 254;
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.ReadOnly = true;
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(247, 77);
            this.txtComment.TabIndex = 7;
            // 
            // nudSize
            // 
            this.nudSize.Font = new System.Drawing.Font("Tahoma", 9F);
            this.nudSize.Location = new System.Drawing.Point(6, 79);
            this.nudSize.Name = "nudSize";
            this.nudSize.Size = new System.Drawing.Size(80, 19);
            this.nudSize.TabIndex = 4;
            this.nudSize.Text = "Size";
            this.nudSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.numericUpDown1.Location = new System.Drawing.Point(94, 76);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.ReadOnly = true;
            this.numericUpDown1.Size = new System.Drawing.Size(95, 22);
            this.numericUpDown1.TabIndex = 6;
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.EnabledChanged += new System.EventHandler(this.numericUpDown1_EnabledChanged);
            this.numericUpDown1.Leave += new System.EventHandler(this.numericUpDown1_Leave);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // gbxColumns
            // 
            this.gbxColumns.Controls.Add(this.gbxColumnDetails);
            this.gbxColumns.Controls.Add(this.listBox1);
            this.gbxColumns.Controls.Add(this.btnDelete);
            this.gbxColumns.Controls.Add(this.btnNew);
            this.gbxColumns.Controls.Add(this.btnEdit);
            this.gbxColumns.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.gbxColumns.HeaderAppearance = appearance1;
            this.gbxColumns.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.gbxColumns.Location = new System.Drawing.Point(7, 7);
            this.gbxColumns.Name = "gbxColumns";
            this.gbxColumns.Size = new System.Drawing.Size(607, 404);
            this.gbxColumns.TabIndex = 1;
            this.gbxColumns.Tag = "Table: {0} - Columns";
            this.gbxColumns.Text = "Table: {0} - Columns";
            // 
            // gbxColumnDetails
            // 
            this.gbxColumnDetails.Controls.Add(this.txtName);
            this.gbxColumnDetails.Controls.Add(this.txtComment);
            this.gbxColumnDetails.Controls.Add(this.label2);
            this.gbxColumnDetails.Controls.Add(this.numericUpDown1);
            this.gbxColumnDetails.Controls.Add(this.label4);
            this.gbxColumnDetails.Controls.Add(this.cbxType);
            this.gbxColumnDetails.Controls.Add(this.label3);
            this.gbxColumnDetails.Controls.Add(this.nudSize);
            this.gbxColumnDetails.Enabled = false;
            this.gbxColumnDetails.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            appearance2.ForeColor = System.Drawing.Color.Black;
            this.gbxColumnDetails.HeaderAppearance = appearance2;
            this.gbxColumnDetails.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.gbxColumnDetails.Location = new System.Drawing.Point(249, 43);
            this.gbxColumnDetails.Name = "gbxColumnDetails";
            this.gbxColumnDetails.Size = new System.Drawing.Size(352, 195);
            this.gbxColumnDetails.TabIndex = 10;
            this.gbxColumnDetails.Text = "Column Details";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName.Location = new System.Drawing.Point(94, 24);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(247, 22);
            this.txtName.TabIndex = 4;
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtName_KeyPress);
            // 
            // CustomFields
            // 
            this.AccessibleName = "Studio.DataWindows.CustomFields";
            this.AllowNew = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.gbxColumns);
            this.DisplayIndex = 109;
            this.DisplayName = "Custom Fields";
            this.DisplayNameSingular = "Custom Fields";
            this.GroupName = "Data Windows";
            this.IconImage = ((System.Drawing.Image)(resources.GetObject("$this.IconImage")));
            this.Name = "CustomFields";
            this.ShowInSolutionExplorer = true;
            this.Size = new System.Drawing.Size(617, 418);
            this.Suffix = "Custom Fields";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.CustomFields_Layout);
            this.cmsMove.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxColumns)).EndInit();
            this.gbxColumns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxColumnDetails)).EndInit();
            this.gbxColumnDetails.ResumeLayout(false);
            this.gbxColumnDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the context menu and error provider so Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container-owned components before the base control.
            Logger.Log(101500);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Table name after the "Protocol " to "PROT_" mapping; it is used for reads and saves and
        /// for the SITE_ prefix logic.
        /// </summary>
        private string mName = "";
        /// <summary>
        /// The sorted metadata set bound to the list; the constructor and Save replace it with a
        /// new object, so any reference to an older one goes stale.
        /// </summary>
        SiteTableDetails mStd = null;

        /// <summary>
        /// List positions kept by the position handler; mPrevPos is where an invalid selection
        /// jumps back to.
        /// </summary>
        int mPrevPos = 0;
        int mCurPos = 0;
        /// <summary>
        /// Stays true until the named constructor has finished binding, which keeps IsValid from
        /// checking during setup.
        /// </summary>
        private bool mBlnUnSet = true;

        /// <summary>
        /// blocks the property changed event from firing.
        /// stacks on multiple events
        /// </summary>
        private bool mBoolSuspendFire = false;
    }
}
