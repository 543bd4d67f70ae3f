using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Velneto.RISr2.DataWindow.DataWindowBase.Base;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.Worklist.ColumnDefinitionContext;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.Datastore.DSDetails;
using Velneto.RISr2.Logging;
using PatientDetail = Velneto.RISr2.Datastore.DSDetails.PatientDetail;
using VisitDetail = Velneto.RISr2.Datastore.DSDetails.VisitDetail;
using OrderDetail = Velneto.RISr2.Datastore.DSDetails.OrderDetail;
using SPSDetail = Velneto.RISr2.Datastore.DSDetails.SPSDetail;
using PPSDetail = Velneto.RISr2.Datastore.DSDetails.PPSDetail;
using ReportDetail = Velneto.RISr2.Datastore.DSDetails.ReportDetail;
using DictationDetail = Velneto.RISr2.Datastore.WebReference.DictationDetail;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.Worklist
{
    /// <summary>
    /// Screen for viewing/editting an worklist column
    /// </summary>
    public partial class ColumnManager : ContentAreaBase
    {
        /// <summary>
        /// Static, so it is shared by every ColumnManager: it maps a table name to the names of the
        /// lookup datasets that contain a table of that name. getRelatedDataSets fills it only
        /// while it is empty.
        /// </summary>
        private static Dictionary<string, List<string>> LookupTableHash = new Dictionary<string, List<string>>();
        /// <summary>
        /// Static namespace prefix, ending in a dot, that is put before a dataset name so
        /// Assembly.CreateInstance can find the type; computed once from the full name of
        /// LookupTableControl.
        /// </summary>
        private static string asmPrefix = string.Empty;
        /// <summary>
        /// Set by Open when the screen is opened with the name "New Column"; ColumnManager_Load
        /// reads it to keep the backfill button disabled.
        /// </summary>
        private bool mIsNewColumn = false;
        /// <summary>
        /// The row being edited; either a row of colData.WORKLIST_COLUMN or a detached new row that
        /// Save adds to the table. Save replaces it with the matching reloaded row after each
        /// successful store.
        /// </summary>
        private WorklistSpec.WORKLIST_COLUMNRow mCurrentRow = null;  // working data

        /// <summary>
        /// Starts at -1 and rises by one for each row that loadColumnMetaData passes before the
        /// match, so a match in the third row of the view leaves it at 1; a new row resets it to
        /// -1.
        /// </summary>
        private int mPosition = -1;

        // original data
        WorklistSpec colData = new WorklistSpec();
        //filter lookup attributes
        private System.Data.DataSet mCurrFilterDS = null;
        // set when the column is persisted as a physical column
        bool IsSavedAsPhysical = false;

        /// <summary>
        /// Name of the physical column that the user agreed to drop in
        /// chkPhysicalColumn_CheckedChanged; RemovePhysicalColumnIfRequired acts on it after a save
        /// and then clears it.
        /// </summary>
        string PhysicalColumnToRemove = string.Empty;
        DataSetContainer mDSC = null;
        public ColumnManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fileName"></param>
        public override ContentAreaBase Open(string fileName)
        {
            // The requested name becomes the control name before the row lookup, whether or not a
            // matching column exists.
            Name = fileName;
            if (fileName == "New Column")
            {
                // The literal "New Column" marks a new column; any other name is looked up, and an
                // unknown name also ends in a fresh row, but without this flag.
                mIsNewColumn = true;

            }

            // load column metadata
            loadColumnMetaData(fileName);
            // Returns itself so the caller can show the loaded screen directly.
            return this;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fileName"></param>
        private void loadColumnMetaData(string fileName)
        {
            // Fills colData with all stored worklist column rows; the row search below and the
            // duplicate checks in the validators run against this copy.
            RISDataStore.getInstance().loadLookupTable(colData);

            // staff to traverse the dataview and get the rows in sync
            foreach (DataRowView dr in colData.WORKLIST_COLUMN.DefaultView)
            {
                // Rows are taken through the default view, so the search and mPosition follow the
                // view's order.
                WorklistSpec.WORKLIST_COLUMNRow aRow = (WorklistSpec.WORKLIST_COLUMNRow)dr.Row;
                // Exact, case-sensitive comparison; stored names are upper case because Save
                // uppercases them, so the caller must pass the stored form.
                if (aRow.GRID_DISPLAY_NAME == fileName)
                {
                    mCurrentRow = aRow;
                    break;
                }
                else
                {
                    mPosition++;
                }
            }

            // if not found, get a fresh rows
            if (mCurrentRow == null)
            {
                // The new row is detached from the table until Save adds it, which keeps an
                // abandoned edit out of the dataset.
                mCurrentRow = colData.WORKLIST_COLUMN.NewWORKLIST_COLUMNRow();
                // Defaults for a new column: not mandatory, enabled, not private, published;
                // ColumnManager_Load turns these into the checkbox states.
                mCurrentRow.MANDATORY = "N";
                mCurrentRow.ACTIVE = "Y";
                mCurrentRow.PRIVATE_PATIENT_DATA = "N";
                mCurrentRow.PUBLISHED = "Y";
                mPosition = -1;
            }
        }

        /// <summary>
        /// Puts a column definition control into the picker group box and adjusts the switch
        /// button, the help button and the group caption to its kind. The group box starts with
        /// btnSwitchMode as its only child, so more than one child means an earlier definition
        /// control is present.
        /// </summary>
        public void SetColumnDefinitionContext(UserControl usercontrol)
        {
            if (ugbColumnPickerContext.Controls.Count > 1)
            {
                // Removes the earlier definition control by its fixed name so only one is shown;
                // callers such as btnSwitchMode_Click may still hold a reference to it.
                ugbColumnPickerContext.Controls.Remove(ugbColumnPickerContext.Controls["ColumnDefinitionContext"]);
            }
            // Offset 20 places the control below the group box caption.
            usercontrol.Location = new Point(0, 20);
            // Every other method finds the current definition control through this name, so it
            // must stay the same for both control kinds.
            usercontrol.Name = "ColumnDefinitionContext";
            ugbColumnPickerContext.Controls.Add(usercontrol);
            // The button caption names the mode the user can switch to, so a table-path picker
            // shows "SQL" and the SQL editor shows "Navigator".
            if (usercontrol.GetType() == typeof(TablePathColumnPicker))
            {
                btnSwitchMode.Text = "SQL";
                // btnHelp has no parent after InitializeComponent, so it only becomes visible once
                // added here for the picker.
                ugbColumnPickerContext.Controls.Add(this.btnHelp);
            }
            else
            {
                btnSwitchMode.Text = "Navigator";
                // Any control that is not a TablePathColumnPicker is cast to
                // SQLFunctionUserControl here, so only these two kinds can be passed in.
                SQLFunctionUserControl sqlControl = (SQLFunctionUserControl)usercontrol;
                if (ugbColumnPickerContext.Controls.ContainsKey("btnHelp"))
                {
                    // In SQL mode the help button and a control keyed "lblGuide" are taken out of
                    // the group box if present.
                    ugbColumnPickerContext.Controls.RemoveByKey("btnHelp");
                }
                if (ugbColumnPickerContext.Controls.ContainsKey("lblGuide"))
                {
                    ugbColumnPickerContext.Controls.RemoveByKey("lblGuide");
                }
            }
            if (usercontrol.GetType() == typeof(SQLFunctionUserControl))
            {
                // The SQL caption goes through translation here; the other caption is translated
                // later by ColumnManager_Layout.
                ugbColumnPickerContext.Text = GUIIntercept.ApplyTranslation("SQL:");
            }
            else
            {
                ugbColumnPickerContext.Text = "Navigator";
            }
        }
        /// <summary>
        /// Cached worklist relations dataset used to build the picker tree; filled on first need by
        /// GetAllTablesDS or btnSwitchMode_Click.
        /// </summary>
        DataSet AllTablesDS = null;
        private string[] mMainTables = new string[] { "PERSON", "PATIENT", "VISIT", "ORDERS", "REQUESTED_PROCEDURE", "SPS", "PPS", "REPORT", "DICTATION" };
        /// <summary>
        /// Lazily fetches the relations dataset once per screen and returns the same instance on
        /// every later call.
        /// </summary>
        public DataSet GetAllTablesDS()
        {
            if (AllTablesDS == null)
            {
                AllTablesDS = RISDataStore.getInstance().Site_WorklistRelationsDS();
            }
            return AllTablesDS;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColumnManager_Load(object sender, EventArgs e)
        {
            // set the grid display name
            if (!mCurrentRow.IsNull(colData.WORKLIST_COLUMN.GRID_DISPLAY_NAMEColumn.ColumnName))
            {
                // The name is shown in upper case, matching the form Save writes back.
                txtGridDisplayName.Text = mCurrentRow.GRID_DISPLAY_NAME.ToUpper();
            }
            else
            {
                txtGridDisplayName.Text = String.Empty;
            }

            // sql function or tablepath
            if (!mCurrentRow.IsNull(colData.WORKLIST_COLUMN.SQL_FUNCTIONColumn.ColumnName))
            {
                // A stored SQL function takes priority: when SQL_FUNCTION is set the SQL editor is
                // used even if table-path fields are also filled.
                SQLFunctionUserControl sqlControl = new SQLFunctionUserControl(mCurrentRow.SQL_FUNCTION);
                SetColumnDefinitionContext(sqlControl);
            }
            else
            {
                TablePathColumnPicker controlToAdd;
                // Both the origin path and the column name must be present to preload the picker;
                // the path function is optional and passed as null when absent.
                if (!mCurrentRow.IsORIGIN_TABLE_PATHNull() && !mCurrentRow.IsTABLE_PATH_COLUMN_NAMENull())
                {
                    controlToAdd = new TablePathColumnPicker(
                        mCurrentRow.ORIGIN_TABLE_PATH.Trim(),
                        mCurrentRow.TABLE_PATH_COLUMN_NAME.Trim(),
                        (!mCurrentRow.IsTABLE_PATH_FUNCTIONNull()) ? mCurrentRow.TABLE_PATH_FUNCTION.Trim() : null);
                    // Building the picker from stored values counts as no change, so the screen
                    // starts clean.
                    HasChanges = false;
                }
                else
                {
                    controlToAdd = new TablePathColumnPicker();
                }
                // The picker must be placed in the group box before BuildTree runs, and large
                // binary and text columns are excluded from its choices.
                controlToAdd.ExcludeBlobsAndClobs = true;
                SetColumnDefinitionContext(controlToAdd);
                controlToAdd.BuildTree(GetAllTablesDS(), true);
            }
            // if the database column name is not null then it is a physical column
            if (!mCurrentRow.IsWORKLIST_COLUMN_NAMENull())
            {
                // A stored database column name means this column was already created physically;
                // IsSavedAsPhysical then locks the name and type fields when the physical checkbox
                // is ticked below.
                txtWorklistColumnName.Text = mCurrentRow.WORKLIST_COLUMN_NAME.ToUpper();
                IsSavedAsPhysical = true;
            }
            else
            {
                txtWorklistColumnName.Text = String.Empty;
            }

            //filter lookup attributes
            LookupTableControl allLookUpTables = new LookupTableControl();

            // Merges the store's lookup control rows into a local copy so that sorting its default
            // view does not touch the store's instance.
            allLookUpTables.Merge(RISDataStore.getInstance().getLookupTableControl());

            allLookUpTables.LOOKUPTABLE_CONTROL.DefaultView.Sort = allLookUpTables.LOOKUPTABLE_CONTROL.DATA_SET_NAMEColumn.ColumnName;

            // add the lookup table files to a combobox
            cmbFilterDS.Items.Clear();
            // An empty first entry lets the user choose no filter dataset; the selection handler
            // treats it as no dataset.
            cmbFilterDS.Items.Add(String.Empty);
            foreach (DataRowView drv in allLookUpTables.LOOKUPTABLE_CONTROL.DefaultView)
            {
                LookupTableControl.LOOKUPTABLE_CONTROLRow aRow = (LookupTableControl.LOOKUPTABLE_CONTROLRow)drv.Row;
                cmbFilterDS.Items.Add(aRow.DATA_SET_NAME);
            }

            // The cascade handlers are attached only after the dataset list is filled, so filling
            // it does not load any lookup dataset.
            cmbFilterDS.SelectedIndexChanged += new System.EventHandler(cmbFilterDS_SelectedIndexChanged);
            cmbFilterTable.SelectedIndexChanged += new System.EventHandler(cmbFilterTable_SelectedIndexChanged);

            //Clear the filter attribute drop downs
            cmbFilterTable.Items.Clear();
            cmbFilterColumn.Items.Clear();

            try
            {
                if (!mCurrentRow.IsNull("GRID_DISPLAY_NAME"))
                {
                    // The column's type comes from the store by display name; only a type
                    // containing "DATETIME" enables the time indication checkbox, otherwise it
                    // stays at its default.
                    string colType = RISDataStore.getInstance().GetTypeFromWLColumn(mCurrentRow.GRID_DISPLAY_NAME);
                    chkTimeInfo.Enabled = colType.ToUpper().Contains("DATETIME");

                    if (chkTimeInfo.Enabled)
                    {
                        if (!mCurrentRow.IsTIME_INFORMATIONNull() && mCurrentRow.TIME_INFORMATION == "Y")
                        {
                            chkTimeInfo.Checked = true;
                        }
                        else
                        {
                            chkTimeInfo.Checked = false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while getting the type, for example from an invalid SQL definition,
                // is reported and loading continues.
                MessageBox.Show("The SQL that will be presented is invalid. Worklists that contains this particular column might be damaged and not working.", "SQL invalid",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // hidden from the column selector?
            chkHideFromColumnSelector.Checked = (!mCurrentRow.IsHIDDEN_COLUMN_SELECTORNull() && mCurrentRow.HIDDEN_COLUMN_SELECTOR == "Y");

            // select lookup table info from db if any
            if (!mCurrentRow.IsLOOKUP_TABLE_DSNull())
            {
                // The stored dataset, table and column are selected in this order because each
                // selection fires a handler that fills the next combo box; setting a table before
                // its dataset is loaded would find no items.
                cmbFilterDS.SelectedItem = mCurrentRow.LOOKUP_TABLE_DS;
            }
            if (!mCurrentRow.IsLOOKUP_TABLENull())
            {
                cmbFilterTable.SelectedItem = mCurrentRow.LOOKUP_TABLE;
            }
            if (!mCurrentRow.IsLOOKUP_TABLE_COLNull())
            {
                cmbFilterColumn.SelectedItem = mCurrentRow.LOOKUP_TABLE_COL;
            }

            // set booleans on the form
            chkActive.Checked = mCurrentRow.ACTIVE == "Y" ? true : false;
            // Each flag is stored as "Y" or "N"; any other stored value, including an empty one,
            // shows as unchecked.
            chkPrivatePatientData.Checked = mCurrentRow.PRIVATE_PATIENT_DATA == "Y" ? true : false;
            chkPublished.Checked = mCurrentRow.PUBLISHED == "Y" ? true : false;
            chkMandatoryColumn.Checked = mCurrentRow.MANDATORY == "Y" ? true : false;
            // if physical column name was not null, then it's a physical column
            chkPhysicalColumn.Checked = (!mCurrentRow.IsWORKLIST_COLUMN_NAMENull() && mCurrentRow.WORKLIST_COLUMN_NAME != String.Empty) ? true : false;

            // Ticking the physical checkbox above has already fired
            // chkPhysicalColumn_CheckedChanged, which copies the stored name into the text box;
            // this line then shows that column's current database type.
            if (chkPhysicalColumn.Checked)
            {
                SetOracleType();
            }
            // Runs after the checkbox handler, which disables the backfill button, so an existing
            // column gets the button back while a new one keeps it disabled.
            if (mIsNewColumn)
            {
                btnBackFill.Enabled = false;
                btnBackFill.Enabled = false;
            }
            else
            {
                btnBackFill.Enabled = true;
            }

            if (chkMandatoryColumn.Checked)
            {
                // Disables every direct child of the screen; the designer adds only the outer
                // group box, so all inputs become read-only until a Ctrl+Shift click in
                // ColumnManager_Click.
                foreach (Control c in this.Controls)
                {
                    c.Enabled = false;
                }
                r2Common.Controls.MessageBoxCS.Show("Mandatory columns are readonly");
            }
            txtGridDisplayName.Focus();

            // Change tracking is wired last so that filling the controls during load does not mark
            // the screen as changed.
            SubscribeToChangeEvent();
        }

        /// <summary>
        /// Shows the current type of the physical column named in the text box, read from the site
        /// WORKLIST table details: for DATA_TYPE "VARCHAR2" with DATA_LENGTH 64 the box shows
        /// "VARCHAR2(64)", and without a length just the type. If no column matches, or the name is
        /// blank, the box is left as it was.
        /// </summary>
        private void SetOracleType()
        {
            if (txtWorklistColumnName.Text.Trim() != String.Empty)
            {
                DataRowView[] crRes = RISDataStore.getInstance().getSiteTableDetails("WORKLIST");
                foreach (DataRowView drv in crRes)
                {
                    TablesExtensionsMetaData.VWTABLES_EXTENSIONS_METADATARow colDataRow = (TablesExtensionsMetaData.VWTABLES_EXTENSIONS_METADATARow)drv.Row;
                    if (colDataRow.COLUMN_NAME.ToString() == txtWorklistColumnName.Text.ToUpper())
                    {
                        txtOracleType.Text = colDataRow.DATA_TYPE.ToString();
                        if (!colDataRow.IsDATA_LENGTHNull())
                        {
                            txtOracleType.Text += "(" + colDataRow.DATA_LENGTH.ToString() + ")";
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFilterTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clear any column items that have not been selected
            cmbFilterColumn.SelectedIndex = -1;
            // The previous table's columns are removed before refilling so columns of different
            // tables never mix.
            cmbFilterColumn.Items.Clear();


            // Column names come from mCurrFilterDS, which the dataset handler sets, so a dataset
            // must be selected before a table.
            if (cmbFilterTable.SelectedItem != null)
            {
                // Populate the filter attributes drop down once the lookup table has been selected
                foreach (System.Data.DataColumn dc in mCurrFilterDS.Tables[cmbFilterTable.SelectedItem.ToString()].Columns)
                {
                    cmbFilterColumn.Items.Add(dc.ColumnName);
                }
            }

            // Sorting is switched on after filling; the combo box then keeps its items in
            // alphabetical order.
            cmbFilterColumn.Sorted = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFilterDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clear any table/column items (either from the old lookup table or from a cleared attribute)
            cmbFilterTable.SelectedIndex = -1;
            // Resetting the table selection also fires the table handler, which clears the column
            // list.
            cmbFilterColumn.SelectedIndex = -1;
            cmbFilterTable.Items.Clear();
            cmbFilterColumn.Items.Clear();

            // An empty entry, or no selection, leaves both lists empty and keeps the previously
            // loaded dataset in mCurrFilterDS.
            if (cmbFilterDS.SelectedItem != null)
            {
                if (cmbFilterDS.SelectedItem.ToString() != string.Empty)
                {
                    // Each lookup table is the name of the dataset.  If the dataset isn't found try as site_*.xsd (in createLookupDataSet)
                    DataSet lookupTable = RISDataStore.getInstance().getLookupTable(cmbFilterDS.SelectedItem.ToString());
                    // Kept so cmbFilterTable_SelectedIndexChanged can list the columns of the
                    // chosen table without fetching the dataset again.
                    mCurrFilterDS = lookupTable;

                    // When we have the dataset add the tables to the table combo box
                    foreach (System.Data.DataTable dt in lookupTable.Tables)
                    {
                        cmbFilterTable.Items.Add(dt.TableName);
                    }

                    cmbFilterTable.Sorted = true;
                }
            }
            else
            {
                //Clear the filter attribute drop downs
                cmbFilterTable.Items.Clear();
                cmbFilterColumn.Items.Clear();

            }
        }
        /// <summary>
        /// Hooks every text box, checkbox and combo box returned by ControlHelper.GetControls to
        /// raise FireDataChange on any edit. Text boxes and combo boxes report through TextChanged
        /// and checkboxes through CheckedChanged.
        /// </summary>
        private void SubscribeToChangeEvent()
        {
            ArrayList controls = ControlHelper.GetControls(this);
            foreach (Control c in controls)
            {
                if (c is TextBox)
                {
                    ((TextBox)c).TextChanged += new EventHandler(ColumnManager_TextChanged);
                }
                else if (c is CheckBox)
                {
                    ((CheckBox)c).CheckedChanged += new EventHandler(ColumnManager_CheckedChanged);
                }
                else if (c is ComboBox)
                {
                    ((ComboBox)c).TextChanged += new EventHandler(ColumnManager_TextChanged);
                }
            }
        }

        private void ColumnManager_CheckedChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        private void ColumnManager_TextChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        private void SetEnabledControlsForExistingColumn()
        {
        }

        private void SetEnabledControlsForNewColumn()
        {
        }

        /// <summary>
        /// Writes the screen into the row, validates it, handles the physical column, stores the
        /// table definition and reloads the dataset, returning true when the column was stored.
        /// Returns false when a check fails or the user stops, and rethrows store failures. A row
        /// already marked Deleted skips all the edit steps and goes straight to the store call.
        /// </summary>
        public override bool Save()
        {
            // With no row there is nothing to store and the save counts as successful.
            if (mCurrentRow == null)
            {
                return true;
            }
            if (mCurrentRow.RowState != DataRowState.Deleted)
            {
                // displayname of column
                mCurrentRow.GRID_DISPLAY_NAME = txtGridDisplayName.Text.ToUpper();

                // The database column name is kept only while the physical checkbox is ticked;
                // otherwise it is cleared to null so the column is stored as non-physical.
                if (chkPhysicalColumn.Checked)
                {
                    mCurrentRow.WORKLIST_COLUMN_NAME = txtWorklistColumnName.Text.ToUpper();
                }
                else
                {
                    mCurrentRow["WORKLIST_COLUMN_NAME"] = System.DBNull.Value;
                }
                // Values are written into the row before validation because the validators for
                // existing rows search the table for the row's new values; a failed validation
                // leaves the edited values in the row.
                SaveCheckBoxes();
                SaveFilterComboBoxes();
                if (!validateGridDisplayName())
                {
                    r2Common.Controls.MessageBoxCS.Show("Invalid display name. Name must be unique, should start with letter and contain only numbers, letters, and/or an underscore.  Max 30 characters", "Bad FieldName", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtGridDisplayName.Focus();
                    return false;
                }
                // The column name is checked only for physical columns; its error moves focus to
                // the type box.
                if (chkPhysicalColumn.Checked && (!validatePhysicalColumnName()))
                {
                    r2Common.Controls.MessageBoxCS.Show("Invalid column name. Name must be unique, should start with letter and contain only numbers, letters, and/or an underscore.  Max 30 characters", "Bad FieldName", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtOracleType.Focus();
                    return false;
                }
                try
                {
                    // oracle column/type
                    if (chkPhysicalColumn.Checked && this.txtOracleType.Text.Trim() == String.Empty)
                    {
                        r2Common.Controls.MessageBoxCS.Show("Please enter a valid oracle type", "Bad Column Type", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtWorklistColumnName.Focus();
                        return false;

                    }
                    // False when the user declined creating the missing column or the store did
                    // not create it; the column is then saved as non-physical.
                    if (CreateNewPhysicalColumnIfRequired())
                    {
                        // Once the physical column exists its name and type can no longer be
                        // edited on this screen.
                        txtWorklistColumnName.Enabled = false;
                        txtOracleType.Enabled = false;
                        // clear the web cache, so that new column changes take affect.
                        RISDataStore.getInstance().getLookupTableControl();
                    }
                    else
                    {
                        // The column is kept as a definition without a physical column, and the
                        // checkbox is unticked to match.
                        mCurrentRow["WORKLIST_COLUMN_NAME"] = DBNull.Value;
                        chkPhysicalColumn.Checked = false;
                    }
                }
                catch (Exception exe)
                {
                    // Errors carrying an ExceptionMessage tag are shown to the user as the text
                    // between the tags and end the save; all other errors are rethrown unchanged.
                    if (exe.Message.Contains("<ExceptionMessage>"))
                    {
                        r2Common.Controls.MessageBoxCS.Show(GetExceptionMessage(exe));
                    }
                    else
                    {
                        throw;
                    }
                    return false;
                }
                if (ugbColumnPickerContext.Controls["ColumnDefinitionContext"] is TablePathColumnPicker)
                {
                    TablePathColumnPicker control = ((TablePathColumnPicker)ugbColumnPickerContext.Controls["ColumnDefinitionContext"]);
                    // The picker reports whether a table and column were chosen; any status not
                    // handled here leaves the row's definition fields as they were and the save
                    // continues.
                    switch (control.InitializeValuesToReturn())
                    {
                        case TablePathColumnPicker.PropertiesExtractionStatus.Success:
                            // A table-path definition clears any SQL function so the row holds
                            // only one kind of definition.
                            mCurrentRow.SetSQL_FUNCTIONNull();
                            mCurrentRow.TABLE_PATH_FUNCTION = control.Function;
                            mCurrentRow.TABLE_PATH_COLUMN_NAME = control.TablePathColumn;
                            mCurrentRow.ORIGIN_TABLE_PATH = control.Origin_TablePath;
                            // The one-to-many flag is stored as "Y" or "N".
                            mCurrentRow.ONE_TO_N_RELATION_EXISTS = (control.One2NRelation) ? "Y" : "N";
                            break;
                        case TablePathColumnPicker.PropertiesExtractionStatus.UserCancelled:
                            return false;
                        case TablePathColumnPicker.PropertiesExtractionStatus.NotSelectedProperty:
                            r2Common.Controls.MessageBoxCS.Show("Please select the desired table and column from the column picker", "No column was picked", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;


                    }

                }
                else
                {
                    SQLFunctionUserControl sql = ((SQLFunctionUserControl)ugbColumnPickerContext.Controls["ColumnDefinitionContext"]);
                    // An invalid SQL function ends the save with false; the row already holds the
                    // other edits made above.
                    if (!sql.validateSQL(sql.SQLFunction, false, true))
                        return false;
                    // A SQL definition clears all table-path fields, again keeping only one kind
                    // of definition in the row.
                    mCurrentRow.SetORIGIN_TABLE_PATHNull();
                    mCurrentRow.SetTABLE_PATH_FUNCTIONNull();
                    mCurrentRow.SetONE_TO_N_RELATION_EXISTSNull();
                    mCurrentRow.SetTABLE_PATH_COLUMN_NAMENull();

                    mCurrentRow.SQL_FUNCTION = sql.SQLFunction;
                }

                //Only add a new row if it has been detached, otherwise just update the changes
                if (mCurrentRow.RowState == DataRowState.Detached)
                {
                    // Adding a detached row inserts it into colData so the store call below
                    // includes it.
                    colData.WORKLIST_COLUMN.AddWORKLIST_COLUMNRow(mCurrentRow);
                }

            }
            try
            {
                // The whole WorklistSpec dataset is sent back to the store, so other changed rows
                // in colData are stored as well.
                RISDataStore.getInstance().updateLookupTable(colData);
                // Clearing and merging the stored copy drops the old row objects, so mCurrentRow
                // must be found again below by its upper-case display name.
                colData.Clear();

                // reload data and find the appropriate row
                colData.Merge(RISDataStore.getInstance().getLookupTable(colData.DataSetName));

                // cleanup the web site cache
                RISDataStore.getInstance().getLookupTableControl();

                foreach (WorklistSpec.WORKLIST_COLUMNRow aRow in colData.WORKLIST_COLUMN.Rows)
                {
                    if (aRow.GRID_DISPLAY_NAME == txtGridDisplayName.Text.ToUpper())
                    {
                        mCurrentRow = aRow;
                        break;
                    }
                }
            }
            catch
            {
                // Remove detaches the row, so the next Save adds it again at the
                // AddWORKLIST_COLUMNRow step instead of sending a half-saved row. The exception is
                // always rethrown.
                if (colData.WORKLIST_COLUMN.Rows.Contains(mCurrentRow))
                {
                    colData.WORKLIST_COLUMN.Rows.Remove(mCurrentRow);
                }
                throw;
            }

            // mark the persistence check box as true
            if (chkPhysicalColumn.Checked)
            {
                // After a physical save the column counts as physical, so a later untick asks to
                // drop it and backfill becomes available.
                btnBackFill.Enabled = true;
                IsSavedAsPhysical = true;
            }
            else
            {
                // After a non-physical save, a column the user chose to drop may now be removed
                // from the database.
                RemovePhysicalColumnIfRequired();
                RISDataStore.getInstance().getLookupTableControl();
            }
            // Re-enables the checkbox, which the removal path in chkPhysicalColumn_CheckedChanged
            // had disabled.
            chkPhysicalColumn.Enabled = true;
           
            r2Common.Controls.MessageBoxCS.Show("Column Saved", "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Marks the screen clean, which also allows btnBackFill_Click to run.
            HasChanges = false;
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        private void RemovePhysicalColumnIfRequired()
        {
            // check if the user wants to remove the physical column from site_worklist table as well.
            if (IsSavedAsPhysical && PhysicalColumnToRemove != String.Empty)
            {
                // Asks a second time before dropping, so the removal only happens with two
                // confirmations: one when unticking and one here.
                if (DialogResult.Yes == r2Common.Controls.MessageBoxCS.Show("Do you want to drop " + PhysicalColumnToRemove + " from the site_worklist table", "Confirm Site_Worklist DDL change",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question, true))
                {
                    RISDataStore.getInstance().removePhysicalSiteWorklistCol(PhysicalColumnToRemove);
                }
            }
            //reset the flags
            IsSavedAsPhysical = false;
            // The flags are reset whether or not the column was dropped, so a later save will not
            // ask again.
            PhysicalColumnToRemove = String.Empty;
        }

        /// <summary>
        /// This exception has a "bad coupling" with the ExtensionColumnEditor because
        /// it's very specifically looking for a column that exists. This was a quick fix
        /// for the Column Manager functionality, but it places the ExtensionColumnEditor
        /// as a subordinate code base, which is fallable. Eventually we need to give physical
        /// Worklist columns the same specific presence as Extension columns.
        /// </summary>
        /// <returns></returns>
        private bool CreateNewPhysicalColumnIfRequired()
        {
            // Create physical column in site_worklist table only if the persistence checkbox is checked and the column is not already present in site_worklist table
            if (chkPhysicalColumn.Checked)
            {

                // Looks for the name in the site WORKLIST table details; an existing column is
                // reused without asking, and the method returns true.
                DataRowView[] crRes = RISDataStore.getInstance().getSiteTableDetails("WORKLIST");
                bool found = false;
                foreach (DataRowView drv in crRes)
                {
                    TablesExtensionsMetaData.VWTABLES_EXTENSIONS_METADATARow colDataRow = (TablesExtensionsMetaData.VWTABLES_EXTENSIONS_METADATARow)drv.Row;
                    if (colDataRow.COLUMN_NAME.ToString() == txtWorklistColumnName.Text.ToUpper())
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    DialogResult dr = r2Common.Controls.MessageBoxCS.Show("This column does not exist in the site_worklist table. Would you like to create it?", "Create Column",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // A No answer returns false, and Save then stores the column as non-physical.
                    if (dr == DialogResult.No)
                        return false;
                    bool result = false;
                    try
                    {
                        // The name is passed in upper case with the type text exactly as typed; a
                        // false result from the store also makes the method return false.
                        result = RISDataStore.getInstance().createPhysicalSiteWorklistCol(txtWorklistColumnName.Text.ToUpper(), txtOracleType.Text);
                    }
                    catch
                    {
                        result = false;
                        throw;
                    }
                    if (!result)
                        return false;
                }
            }
            // An unticked checkbox also reaches here and returns true, so Save treats it as
            // nothing to create.
            return true;
        }

        /// <summary>
        /// save the properties of the filter lookup attbutes
        /// </summary>
        private void SaveFilterComboBoxes()
        {
            // Each combo box writes its selected item, or an empty string when nothing is
            // selected, never null; the empty first dataset entry is stored as an empty string
            // too.
            if (cmbFilterDS.SelectedIndex > -1)
            {
                mCurrentRow.LOOKUP_TABLE_DS = cmbFilterDS.Items[cmbFilterDS.SelectedIndex].ToString();
            }
            else
            {
                mCurrentRow.LOOKUP_TABLE_DS = string.Empty;
            }

            if (cmbFilterTable.SelectedIndex > -1)
            {
                mCurrentRow.LOOKUP_TABLE = cmbFilterTable.Items[cmbFilterTable.SelectedIndex].ToString();
            }
            else
            {
                mCurrentRow.LOOKUP_TABLE = string.Empty;
            }

            if (cmbFilterColumn.SelectedIndex > -1)
            {
                mCurrentRow.LOOKUP_TABLE_COL = cmbFilterColumn.Items[cmbFilterColumn.SelectedIndex].ToString();
            }
            else
            {
                mCurrentRow.LOOKUP_TABLE_COL = string.Empty;
            }
        }


        /// <summary>
        /// Copies every flag checkbox into its row field as "Y" or "N"; the enabled and hide flags
        /// are written even though their checkboxes start hidden.
        /// </summary>
        private void SaveCheckBoxes()
        {
            if (chkPublished.Checked)
            {
                mCurrentRow.PUBLISHED = "Y";
            }
            else
            {
                mCurrentRow.PUBLISHED = "N";
            }

            if (chkPrivatePatientData.Checked)
            {
                mCurrentRow.PRIVATE_PATIENT_DATA = "Y";
            }
            else
            {
                mCurrentRow.PRIVATE_PATIENT_DATA = "N";
            }

            if (chkMandatoryColumn.Checked)
            {
                mCurrentRow.MANDATORY = "Y";
            }
            else
            {
                mCurrentRow.MANDATORY = "N";
            }

            if (chkActive.Checked)
            {
                mCurrentRow.ACTIVE = "Y";
            }
            else
            {
                mCurrentRow.ACTIVE = "N";
            }

            if (chkTimeInfo.Checked)
            {
                mCurrentRow.TIME_INFORMATION = "Y";
            }
            else
            {
                mCurrentRow.TIME_INFORMATION = "N";
            }

            //Hide flag for the column selector on the mobile app
            if (chkHideFromColumnSelector.Checked)
            {
                mCurrentRow.HIDDEN_COLUMN_SELECTOR = "Y";
            }
            else
            {
                mCurrentRow.HIDDEN_COLUMN_SELECTOR = "N";
            }
        }

        private bool validatePhysicalColumnName()
        {
            // The pattern needs a letter followed by 1 to 29 letters, digits, underscores or
            // apostrophes, so names are 2 to 30 characters: "A" fails, "AB_1" passes and "1AB"
            // fails.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("^[a-zA-Z][a-zA-Z0-9'_']{1,29}$");

            if (!re.IsMatch(txtWorklistColumnName.Text))
            {
                return false;
            }

            // For a detached or newly added row, any row that already holds the same name,
            // compared case-insensitively, makes the name a duplicate; rows without a physical
            // name are skipped.
            if (mCurrentRow.RowState == DataRowState.Detached || mCurrentRow.RowState == DataRowState.Added)
            {
                foreach (WorklistSpec.WORKLIST_COLUMNRow aRow in colData.WORKLIST_COLUMN.Rows)
                {
                    if (aRow.IsWORKLIST_COLUMN_NAMENull())
                        continue;

                    if (aRow.WORKLIST_COLUMN_NAME.ToUpper() == txtWorklistColumnName.Text.ToUpper())
                    {
                        return false;
                    }
                }
            }
            else
            {
                // Used to check duplicate columns on existing rows
                DataRow[] dr = colData.WORKLIST_COLUMN.Select(colData.WORKLIST_COLUMN.WORKLIST_COLUMN_NAMEColumn.ColumnName + " = '" + mCurrentRow.WORKLIST_COLUMN_NAME.Replace("'", "''") + "'");
                if (dr.Length > 1)
                {
                    return false;
                }
            }

            return true;
        }

        private bool validateGridDisplayName()
        {
            // Same pattern as the physical name: a leading letter, then 1 to 29 letters, digits,
            // underscores or apostrophes.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("^[a-zA-Z][a-zA-Z0-9'_']{1,29}$");

            if (!re.IsMatch(this.txtGridDisplayName.Text))
            {
                return false;
            }

            if (mCurrentRow.RowState == DataRowState.Detached || mCurrentRow.RowState == DataRowState.Added)
            {
                foreach (WorklistSpec.WORKLIST_COLUMNRow aRow in colData.WORKLIST_COLUMN.Rows)
                {
                    // Rows in the Added state are skipped, so a new row that is already in the
                    // table is not compared with itself.
                    if (aRow.RowState != DataRowState.Added)
                    {
                        if (aRow.GRID_DISPLAY_NAME.ToUpper() == txtGridDisplayName.Text.ToUpper())
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Used to check duplicate columns on existing rows
                DataRow[] dr = colData.WORKLIST_COLUMN.Select(colData.WORKLIST_COLUMN.GRID_DISPLAY_NAMEColumn.ColumnName + " = '" + mCurrentRow.GRID_DISPLAY_NAME.Replace("'", "''") + "'");
                if (dr.Length > 1)
                {
                    return false;
                }
            }

            return true;
        }

        private void txtSQL_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void txtGridDisplayName_Leave(object sender, EventArgs e)
        {
        }

        private void chkMandatoryColumn_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ticking enables the name and type fields only for a column that is not yet physical,
        /// suggests the display name as the column name, and derives a type from the chosen filter
        /// column when all three filter combo boxes have a selection. Unticking a physical column
        /// asks for confirmation and, on Yes, remembers the column to drop at the next save. On No
        /// the checkbox stays unticked with nothing remembered, so Save clears the stored name
        /// without dropping anything.
        /// </summary>
        private void chkPhysicalColumn_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPhysicalColumn.Checked)
            {
                if (!IsSavedAsPhysical)
                {
                    lblWorklistColumnName.Enabled = true;
                    txtWorklistColumnName.Enabled = true;
                    lblOracleType.Enabled = true;
                    txtOracleType.Enabled = true;
                }
                // Backfill stays disabled until the column is saved as physical.
                btnBackFill.Enabled = false;
                // Ticking again cancels any drop that an earlier untick had requested.
                PhysicalColumnToRemove = String.Empty;
                if (mCurrentRow.IsWORKLIST_COLUMN_NAMENull())
                {
                    txtWorklistColumnName.Text = txtGridDisplayName.Text;
                }
                else
                {
                    txtWorklistColumnName.Text = mCurrentRow.WORKLIST_COLUMN_NAME;
                }
                txtWorklistColumnName.Select();
                if (cmbFilterDS.SelectedIndex >= 0
                    && cmbFilterTable.SelectedIndex >= 0
                    && cmbFilterColumn.SelectedIndex >= 0)
                {
                    // Builds a lookup dataset from its name only to read the chosen column's type
                    // and length; for a filter on table "X" and column "Y" the type box gets
                    // getOracleDataType's result for that column.
                    DataSet reflectionLookUpDs = createLookupDataSet(Convert.ToString(cmbFilterDS.SelectedItem));
                    string tableName = Convert.ToString(cmbFilterTable.SelectedItem);//this has been divided because of naming conventions of the site
                    // tables.in case of site tables will remove site_ and make the change.
                    string columnName = Convert.ToString(cmbFilterColumn.SelectedItem);
                    txtOracleType.Text = getOracleDataType(tableName, reflectionLookUpDs.Tables[tableName].Columns[columnName]);

                }
            }
            else
            {
                if (IsSavedAsPhysical)
                {
                    if (DialogResult.Yes == r2Common.Controls.MessageBoxCS.Show("This column is being persisted to the site_worklist table.  Are you sure you want to remove it?", "Confirm Physical Column Removal",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, true))
                    {
                        // The name is remembered before the text box is cleared, so the drop
                        // prompt in RemovePhysicalColumnIfRequired can still name the column.
                        PhysicalColumnToRemove = txtWorklistColumnName.Text;
                        txtWorklistColumnName.Text = String.Empty;
                        txtOracleType.Text = String.Empty;
                        lblWorklistColumnName.Enabled = false;
                        txtWorklistColumnName.Enabled = false;
                        // The checkbox is locked after a drop request until Save re-enables it, so
                        // the request cannot be undone on this screen.
                        chkPhysicalColumn.Enabled = false;
                        lblOracleType.Enabled = false;
                        txtOracleType.Enabled = false;
                        btnBackFill.Enabled = true;

                    }
                }

            }
        }

        /// <summary>
        /// Finds the stored row whose display name matches the text box in upper case and asks the
        /// store to refresh the physical column by that row's key; throws when no stored row
        /// matches, for example for a column never saved. Any failure of the refresh itself returns
        /// false.
        /// </summary>
        private bool BackFillPhysicalCol()
        {
            WorklistSpec.WORKLIST_COLUMNRow curRow = null;
            foreach (WorklistSpec.WORKLIST_COLUMNRow aRow in colData.WORKLIST_COLUMN.Rows)
            {
                if (aRow.GRID_DISPLAY_NAME == txtGridDisplayName.Text.ToUpper())
                {
                    curRow = aRow;
                    break;
                }
            }

            if (curRow == null)
                throw new Exception("could not find column");
            try
            {
                RISDataStore.getInstance().refreshPhysicalSiteWorklistCol(curRow.WORKLIST_COLUMN_KEY);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        private void btnBackFill_Click(object sender, EventArgs e)
        {

            // Backfill works from the stored row, so unsaved edits must be saved first.
            if (HasChanges)
            {
                r2Common.Controls.MessageBoxCS.Show("Please save your changes first.");
            }
            else
            {
                if (BackFillPhysicalCol())
                {
                    r2Common.Controls.MessageBoxCS.Show("Backfill/Refresh succeeded.");
                }
                else
                {

                    r2Common.Controls.MessageBoxCS.Show("Backfill/Refresh Failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        /// <summary>
        /// in c# if an exception is thrown from the server it appends the stuff given below and throws an exception.
        /// the relevant  message will come as an inner exception
        /// message
        //net::ERR_REM_THROW_ERROR[SQL Exception: Column size exceeds the maximum oracle column size]
        //.2021/05/29-15:58:19.116
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private string GetExceptionMessage(Exception ex)
        {
            // Returns the text between the ExceptionMessage tags: for the message
            // "x<ExceptionMessage>Too long</ExceptionMessage>y" the start is 1 + 18 = 19, the end
            // is 27, and the result is "Too long". Save calls it only when the opening tag is
            // present.
            string errorMsg = "<ExceptionMessage>";
            string errorMsgCloseString = "</ExceptionMessage>";
            int startIndex = ex.Message.IndexOf(errorMsg) + errorMsg.Length;
            int endIndex = ex.Message.IndexOf(errorMsgCloseString);
            return ex.Message.Substring(startIndex, endIndex - startIndex);

        }

        /// <summary>
        /// Returns the names of tables in the given datasets that have a column with the same name
        /// as col, and only where that column is marked Unique; tables can repeat when several
        /// datasets contain them.
        /// </summary>
        private static List<string> GetListOfFilteredTablesToShowFromLookupDS(System.Data.DataColumn col, System.Data.DataSet[] parents)
        {
            List<string> lstRelation = new List<string>();

            foreach (System.Data.DataSet ds in parents)
            {
                foreach (System.Data.DataTable dt in ds.Tables)
                {
                    if (dt.Columns.Contains(col.ColumnName) && dt.Columns[col.ColumnName].Unique)
                    {
                        lstRelation.Add(dt.TableName);
                    }
                }
            }
            return lstRelation;
        }

        private System.Data.DataSet[] getParentLookups(System.Data.DataTable dt, System.Data.DataColumn col)
        {
            // The foreign-key list for the table comes from RISDataStore.metaDataHash, keyed by
            // table name.
            List<FKMetaData> lstRelations = (List<FKMetaData>)RISDataStore.metaDataHash[dt.TableName];

            foreach (FKMetaData aFK in lstRelations)
            {
                // Uses the first foreign key from this column whose target table appears in some
                // lookup dataset, creating one instance of each such dataset; if none qualifies an
                // empty array is returned.
                if (aFK.SrcColumn == col.ColumnName)
                {
                    // it can come more than once.
                    List<string> relatedDataSets = getRelatedDataSets(aFK.DstTable);

                    if (relatedDataSets != null && relatedDataSets.Count > 0)
                    {
                        System.Data.DataSet[] parents = new System.Data.DataSet[relatedDataSets.Count];
                        System.Reflection.Assembly asm = typeof(RISDataStore).Assembly;
                        for (int i = 0; i < relatedDataSets.Count; i++)
                        {
                            parents[i] = (System.Data.DataSet)asm.CreateInstance(asmPrefix + relatedDataSets[i], true);
                        }
                        return parents;
                    }
                }
            }
            return new System.Data.DataSet[0];//nothin to offer!!        
        }

        /// <summary>
        /// Creates a lookup dataset from its type name by reflection, ignoring case, using the
        /// shared prefix. When no such type exists and the name starts with "SITE_", the dataset is
        /// fetched from the store instead; otherwise null is returned.
        /// </summary>
        private System.Data.DataSet createLookupDataSet(string dsName)
        {
            System.Reflection.Assembly asm = typeof(RISDataStore).Assembly;
            System.Data.DataSet ret;
            if (asmPrefix == string.Empty)
            {
                LookupTableControl aCtrl = RISDataStore.getInstance().getLookupTableControl();
                // The prefix is the full type name up to the simple name: for a full name
                // "A.B.LookupTableControl" it is "A.B.", so the dataset name is resolved in the
                // same namespace.
                asmPrefix = aCtrl.GetType().FullName.Substring(0, aCtrl.GetType().FullName.IndexOf(aCtrl.GetType().Name));
            }
            ret = (System.Data.DataSet)asm.CreateInstance(asmPrefix + dsName, true);

            if (ret == null && dsName.StartsWith("SITE_"))
            {
                ret = RISDataStore.getInstance().getLookupTable(dsName);
            }
            return ret;
        }

        /// <summary>
        /// find the datasets that might have a relationship to the particular tableName
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private List<string> getRelatedDataSets(string tableName)
        {
            // The map is built once, on the first call, from every lookup dataset whose name does
            // not start with "SITE_"; if nothing is added it stays empty and is rebuilt on the
            // next call.
            if (LookupTableHash.Count == 0)
            {
                // create the child list
                LookupTableControl lkTblCtrl = new LookupTableControl();
                //load the lookup controls to the control dataset
                RISDataStore.getInstance().loadLookupTable(lkTblCtrl);

                System.Reflection.Assembly asm = typeof(RISDataStore).Assembly;
                if (asmPrefix == string.Empty)
                {
                    asmPrefix = lkTblCtrl.GetType().FullName.Substring(0, lkTblCtrl.GetType().FullName.IndexOf(lkTblCtrl.GetType().Name));
                }

                for (int i = 0; i < lkTblCtrl.LOOKUPTABLE_CONTROL.Count; i++)
                {
                    if (!lkTblCtrl.LOOKUPTABLE_CONTROL[i].DATA_SET_NAME.StartsWith("SITE_"))
                    {
                        try
                        {
                            // A dataset that cannot be created, or that fails while its tables are
                            // read, is skipped by the empty catch below.
                            System.Data.DataSet ds = (System.Data.DataSet)asm.CreateInstance(asmPrefix + lkTblCtrl.LOOKUPTABLE_CONTROL[i].DATA_SET_NAME, true);
                            for (int x = 0; x < ds.Tables.Count; x++)
                            {
                                string key = ds.Tables[x].TableName;

                                // A table name found in several datasets collects each dataset
                                // name, so the list can hold more than one entry.
                                if (LookupTableHash.ContainsKey(key))
                                {
                                    LookupTableHash[key].Add(ds.DataSetName);
                                }
                                else
                                {
                                    List<string> allowedRelations = new List<string>();  // this is because you want to initalize and increment this
                                    allowedRelations.Add(ds.DataSetName);              // overtime, not create and destroy it everytime we loop.
                                    LookupTableHash.Add(key, allowedRelations);
                                }
                            }
                            ds = null;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // Returns null, not an empty list, for a table that no lookup dataset contains.
            if (LookupTableHash.ContainsKey(tableName))
            {
                return LookupTableHash[tableName];
            }
            return null;
        }

        /// <summary>
        /// find the col name in the lookup ds needed for table joins
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="dt"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        private string getColForJoin(System.Data.DataSet ds, System.Data.DataTable dt, System.Data.DataColumn col)
        {
            // For the nine core tables the join column is the first primary key column; for any
            // other table it is the target column of the first foreign key whose target table is
            // in ds, or an empty string when none is.
            if (dt.TableName == "PERSON" ||
                dt.TableName == "PATIENT" ||
                dt.TableName == "VISIT" ||
                dt.TableName == "ORDERS" ||
                dt.TableName == "REQUESTED_PROCEDURE" ||
                dt.TableName == "SPS" ||
                dt.TableName == "PPS" ||
                dt.TableName == "DICTATION" ||
                dt.TableName == "REPORT")
            {
                return dt.PrimaryKey[0].ColumnName;
            }
            else
            {
                List<FKMetaData> lstRelations = (List<FKMetaData>)RISDataStore.metaDataHash[dt.TableName];
                foreach (FKMetaData aFK in lstRelations)
                {
                    if (ds.Tables.Contains(aFK.DstTable))
                    {
                        return aFK.DstColumn;
                    }
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Turns a lookup column into a database type string. For a "SITE_" table the type and
        /// length come from the site table details with the prefix removed, so "SITE_ORDERS" is
        /// looked up as "ORDERS". For other string columns a MaxLength of 40 gives "varchar2(40
        /// char)" and a MaxLength of -1, 0 or 1 gives "char(1 char)"; DateTime gives "date",
        /// decimal and int give "number", and any other type gives an empty string.
        /// </summary>
        private string getOracleDataType(string TableName, System.Data.DataColumn col)
        {
            // get the data type from oracle
            string dataType = string.Empty;
            if (col.DataType == typeof(string))
            {
                if (TableName.StartsWith("SITE_"))
                {
                    TablesExtensionsMetaData.VWTABLES_EXTENSIONS_METADATARow row = RISDataStore.getInstance().getSiteTableDetails(TableName.Substring("SITE_".Length), col.ColumnName);
                    if (row == null)
                    {
                        // A site column missing from the table details stops with an
                        // ArgumentException instead of returning a partial type.
                        throw new ArgumentException("could not find column in site table");
                    }

                    dataType = Convert.ToString(row.DATA_TYPE) + "(" + Convert.ToString(row.DATA_LENGTH) + ")";
                }
                else
                {
                    if (Math.Max(col.MaxLength, 1) == 1)
                        dataType = "char(1 char)";
                    else
                        dataType = "varchar2(" + col.MaxLength + " char)";
                }
            }
            else
            {
                if (col.DataType == typeof(DateTime))
                    dataType = "date";
                else if (col.DataType == typeof(decimal) || col.DataType == typeof(int))
                    dataType = "number";
            }
            return dataType;
        }

        /// <summary>
        /// Returns the site variant of one of eight core table names (PERSON, PATIENT, VISIT,
        /// ORDERS, REQUESTED_PROCEDURE, SPS, PPS, REPORT) when the column is not part of the
        /// standard detail table: a column missing from the standard ORDERS table gives
        /// "SITE_ORDERS". Any other table name is returned unchanged.
        /// </summary>
        private string getTableName(System.Data.DataTable dt, System.Data.DataColumn col)
        {
            string tableName = dt.TableName;
            if (dt.TableName == "PERSON" && !PatientDetail.PERSON.Columns.Contains(col.ColumnName))
            {
                tableName = "SITE_PERSON";
            }
            else if (dt.TableName == "PATIENT" && !PatientDetail.PATIENT.Columns.Contains(col.ColumnName))
            {
                tableName = "SITE_PATIENT";
            }
            else if (dt.TableName == "VISIT" && !VisitDetail.VISIT.Columns.Contains(col.ColumnName))
            {
                tableName = "SITE_VISIT";
            }
            else if (dt.TableName == "ORDERS" && !OrderDetail.ORDERS.Columns.Contains(col.ColumnName))
            {
                tableName = "SITE_ORDERS";
            }
            else if (dt.TableName == "REQUESTED_PROCEDURE" && !SPSDetail.REQUESTED_PROCEDURE.Columns.Contains(col.ColumnName))
            {
                tableName = "SITE_REQUESTED_PROCEDURE";
            }
            else if (dt.TableName == "SPS" && !SPSDetail.SPS.Columns.Contains(col.ColumnName))
            {
                tableName = "SITE_SPS";
            }
            else if (dt.TableName == "PPS" && !PPSDetail.PPS.Columns.Contains(col.ColumnName))
            {
                tableName = "SITE_PPS";
            }
            else if (dt.TableName == "REPORT" && !ReportDetail.REPORT.Columns.Contains(col.ColumnName))
            {
                tableName = "SITE_REPORT";
            }
            return tableName;
        }

        /// <summary>
        /// Builds one container holding order, SPS, PPS and report details fetched with -1 keys,
        /// plus an empty dictation detail.
        /// </summary>
        private DataSetContainer getDSCWithSiteTables()
        {
            DataSetContainer dsc = RISDataStore.getInstance().getOrderDetail(-1);
            dsc.spsDetail = RISDataStore.getInstance().getSPSDetails(-1).spsDetail;
            dsc.ppsDetail = RISDataStore.getInstance().getPPSDetails(-1);
            dsc.reportDetail = RISDataStore.getInstance().getReportByVersion(-1, -1);

            dsc.dictationDetail = new DictationDetail();
            return dsc;
        }

        private void ColumnManager_Click(object sender, EventArgs e)
        {
            // Ctrl+Shift held while clicking the screen lifts the read-only state that
            // ColumnManager_Load set for mandatory columns; without both keys, or for a
            // non-mandatory column, nothing happens.
            if (r2Common.Utils.Keyboard.IsKeyPressed(r2Common.Utils.Keyboard.VirtualKeyStates.VK_CONTROL) &&
                    r2Common.Utils.Keyboard.IsKeyPressed(r2Common.Utils.Keyboard.VirtualKeyStates.VK_SHIFT))
            {
                // if control and shift is depressed we are offering to edit the PRIVATE_PATIENT_DATA, ACTIVE, and MANDATORY Columns.
                // some of them might be locked out for a reason. (like data integrity to patient)
                if (chkMandatoryColumn.Checked)
                {
                    foreach (Control c in this.Controls)
                    {
                        c.Enabled = true;
                    }
                    r2Common.Controls.MessageBoxCS.Show("This is a mandatory column that appears in all worklists.  It is typically readonly, but you may now edit its properties", "Elevated Permissions Obtained",
                                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Translates the visible captions on every layout pass of the screen, using the text each
        /// control holds at that moment.
        /// </summary>
        private void ColumnManager_Layout(object sender, LayoutEventArgs e)
        {
            this.btnBackFill.Text = GUIIntercept.ApplyTranslation(this.btnBackFill.Text, true);
            this.chkActive.Text = GUIIntercept.ApplyTranslation(this.chkActive.Text, true);
            this.chkMandatoryColumn.Text = GUIIntercept.ApplyTranslation(this.chkMandatoryColumn.Text, true);
            this.chkPhysicalColumn.Text = GUIIntercept.ApplyTranslation(this.chkPhysicalColumn.Text, true);
            this.chkPrivatePatientData.Text = GUIIntercept.ApplyTranslation(this.chkPrivatePatientData.Text, true);
            this.chkPublished.Text = GUIIntercept.ApplyTranslation(this.chkPublished.Text, true);
            this.label2.Text = GUIIntercept.ApplyTranslation(this.label2.Text, true);
            this.label3.Text = GUIIntercept.ApplyTranslation(this.label3.Text, true);
            this.lblFilterDS.Text = GUIIntercept.ApplyTranslation(this.lblFilterDS.Text, true);
            this.lblGridDisplayName.Text = GUIIntercept.ApplyTranslation(this.lblGridDisplayName.Text, true);
            this.lblOracleType.Text = GUIIntercept.ApplyTranslation(this.lblOracleType.Text, true);
            this.lblWorklistColumnName.Text = GUIIntercept.ApplyTranslation(this.lblWorklistColumnName.Text, true);

            this.ugbAdvanced.Text = GUIIntercept.ApplyTranslation(this.ugbAdvanced.Text, true);
            this.ultraGroupBox1.Text = GUIIntercept.ApplyTranslation(this.ultraGroupBox1.Text, true);
            this.ultraGroupBox2.Text = GUIIntercept.ApplyTranslation(this.ultraGroupBox2.Text, true);
            this.ultraGroupBox3.Text = GUIIntercept.ApplyTranslation(this.ultraGroupBox3.Text, true);
            this.ugbColumnPickerContext.Text = GUIIntercept.ApplyTranslation(this.ugbColumnPickerContext.Text, true);
        }
        UserControl PrevControl = null;
        /// <summary>
        /// Toggles the definition area between the table-path picker and the SQL editor. The first
        /// switch builds the other kind of control, converting the current SQL to a table path when
        /// possible. After that PrevControl holds the control that was replaced, so each later
        /// click swaps the two existing controls back and forth and keeps the edits made in each.
        /// </summary>
        private void btnSwitchMode_Click(object sender, EventArgs e)
        {
            UserControl newControl = null;
            if (PrevControl != null)
            {
                newControl = PrevControl;
                PrevControl = (UserControl)ugbColumnPickerContext.Controls["ColumnDefinitionContext"];

            }
            else
            {
                if (ugbColumnPickerContext.Controls["ColumnDefinitionContext"] is TablePathColumnPicker)
                {
                    // Going from the picker to SQL starts with an empty SQL editor.
                    SQLFunctionUserControl control = new SQLFunctionUserControl();

                    newControl = control;
                }
                else
                {
                    SQLFunctionUserControl control = (SQLFunctionUserControl)ugbColumnPickerContext.Controls["ColumnDefinitionContext"];
                    if (AllTablesDS == null)
                    {
                        AllTablesDS = RISDataStore.getInstance().Site_WorklistRelationsDS();
                    }
                    TablePathColumnPicker TblCtrl;
                    // The SQL is converted to a dotted table path when possible; the part after
                    // the last dot becomes the column and the rest the table path, so "A.B.COL"
                    // gives path "A.B" and column "COL".
                    string tblPath = control.ConvertSQLBasicFormatToTablePath(control.SQLFunction);
                    if (!string.IsNullOrEmpty(tblPath))
                    {
                        object wlColumnName = mCurrentRow["GRID_DISPLAY_NAME"];
                        if (!(wlColumnName is DBNull))
                        {
                            Logger.Log(new decimal(125655), string.Format("the column:{0} was converted in the menu", mCurrentRow.GRID_DISPLAY_NAME));
                        }
                        string Tblname = tblPath;
                        int pos = Tblname.LastIndexOf('.');
                        string colName = Tblname.Substring(pos + 1, Tblname.Length - pos - 1);
                        string tblRest = Tblname.Substring(0, pos);

                        TblCtrl = new TablePathColumnPicker(tblRest, colName, null);

                    }
                    else
                    {
                        // SQL that cannot be converted gives an empty picker.
                        TblCtrl = new TablePathColumnPicker();
                    }
                    TblCtrl.ExcludeBlobsAndClobs = true;
                    // Unlike the load path, the tree is built with false as its second argument.
                    TblCtrl.BuildTree(AllTablesDS, false);
                    newControl = TblCtrl;
                }
            }
            
            // The control being replaced is kept so the next click can bring it back.
            PrevControl =(UserControl) ugbColumnPickerContext.Controls["ColumnDefinitionContext"];
            SetColumnDefinitionContext(newControl);

        }

        private void btnHelpMode_Click(object sender, EventArgs e)
        {
            // Shows the column picker example as a modal dialog.
            frmColumnManagerExample frmHelp = new frmColumnManagerExample();
            frmHelp.Text = "Column picker example";
            frmHelp.ShowDialog();
        }
    }

}
