/*
 * Lets the user edit the procedure code lookup table in a grid, check each edit, and write the
 * table back through the shared RISDataStore. The Load handler fills five lookup tables, then
 * binds the procedure table to the grid and routes its ColumnChanging event into per-column
 * checks. Those checks store messages with SetColumnError and switch the Add button and menu item
 * on or off. The layout handler turns the key columns into drop-down lists fed by the RP, SPS,
 * billing and coding scheme tables, and adds a blank RP entry and a blank SPS entry on its first
 * run only. Save checks the grid, turns -1 default keys into nulls, writes the table, then reloads
 * and rebinds it, while the cell-change, cancel and grid-error handlers clear or rewrite the
 * active cell's message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Logging;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.CodeMaintenance
{
    public partial class ProcedureCodesMaint : CodeMaintenanceBase
    {
        #region Class Globals

        /// <summary>
        /// The table being edited; Save empties and reloads it after every write.
        /// </summary>
        private ProcedureCodes mProcCodes = new ProcedureCodes();
        /// <summary>
        /// Lookup tables that feed the drop-down columns; they are loaded once in the Load handler
        /// and are not reloaded by Save.
        /// </summary>
        private SPSCodes mSPSCodes = new SPSCodes();
        private RPCodes mRPCodes = new RPCodes();
        private BillingCode mBillingCodes = new BillingCode();
        private CodingScheme mCodingScheme = new CodingScheme();
        // Set once the blank RP and SPS lookup rows have been added, so a later layout run reuses them.
        private bool mBlankLookupRowsAdded = false;
        #endregion Class Globals

        #region Constructor and Factory

        /// <summary>
        /// Writes a start entry to the log, builds the designer controls, then sets the group box
        /// caption through the translation helper.
        /// </summary>
        public ProcedureCodesMaint()
        {
            Velneto.RISr2.Logging.Logger.Log(101263, "Load Start: " + DateTime.Today.TimeOfDay);

            InitializeComponent();
            ultraGroupBox1.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Procedure Codes", true);
        }

        /// <summary>
        /// Ignores fileName and always returns a fresh instance with its own empty tables.
        /// </summary>
        public override Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ContentAreaBase Open(string fileName)
        {
            return new ProcedureCodesMaint();
        }

        #endregion Constructor and Factory

        #region Customized UI Methods

        #region Form Events

        /// <summary>
        /// Every lookup table is loaded before the grid is bound, because binding runs the grid's
        /// layout initialization, which builds its value lists from the RP, SPS, billing and coding
        /// scheme tables.
        /// </summary>
        private void ProcedureCodesMaint_Load(object sender, EventArgs e)
        {
            RISDataStore.getInstance().loadLookupTable(mProcCodes);
            RISDataStore.getInstance().loadLookupTable(mSPSCodes);
            RISDataStore.getInstance().loadLookupTable(mRPCodes);
            RISDataStore.getInstance().loadLookupTable(mCodingScheme);
            RISDataStore.getInstance().loadLookupTable(mBillingCodes);

            LoadProcedureCodes();

            Logger.Log(101264, "Load End: " + DateTime.Today.TimeOfDay);
        }
        #endregion Form Events

        #region Grid Events

        private void LoadProcedureCodes()
        {
            // ColumnChanging fires with the proposed value before it is stored, so a bad value is
            // flagged on the row as soon as it is entered.
            mProcCodes.PROCEDURE_CODE.ColumnChanging += new System.Data.DataColumnChangeEventHandler(this.PROCEDURE_CODE_ColumnChanging);

            // Binding here makes the grid run ultraGrid1_InitializeLayout, so all the drop-down
            // and caption setup happens at this point.
            ultraGrid1.DataSource = mProcCodes.PROCEDURE_CODE;
            // With an empty table there is no first row, so the sort and the first-row selection
            // are skipped.
            if (ultraGrid1.Rows.Count > 0)
            {
                // Set the sort on load 
                ultraGrid1.DisplayLayout.Bands[0].Columns[3].SortIndicator = SortIndicator.Ascending;
                // Selects the first row and puts the cursor in its VERSION cell.
                ultraGrid1.Rows[0].Selected = true;
                ultraGrid1.Rows[0].Cells[mProcCodes.PROCEDURE_CODE.VERSIONColumn.ColumnName].Activate();
            }
        }

        /// <summary>
        /// While mAdding is true, a change gets no validation, so no column error is set or cleared
        /// for it.
        /// </summary>
        void PROCEDURE_CODE_ColumnChanging(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            if (!mAdding)
            {
                ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
            }
        }

        /// <summary>
        /// Applies the rule for the changed column, records the result with SetColumnError (an
        /// empty message clears it), and always ends with FireDataChange. A DBNull proposal turns
        /// into "" through ToString, so clearing a required cell lands in its "Is required."
        /// branch.
        /// </summary>
        private void ValidateDataRowCell(DataRow row, DataColumn column, object value)
        {
            // Convert the value to a string for validation testing
            string sValue = value.ToString();
            // Becomes true as soon as any grid row still has errors; Add is re-enabled only when
            // it stays false.
            bool alldataRowsValid = false;

            // VERSION must parse as a decimal above zero. For example, "abc" gives "Must be a
            // valid number.", "0" gives "Must be greater than 0.", and "2.5" clears the error and
            // re-enables Add.
            if (column.ColumnName == mProcCodes.PROCEDURE_CODE.VERSIONColumn.ColumnName)
            {
                decimal dDesValue = 0;

                if (sValue.Length == 0)
                    row.SetColumnError(column, "Is required.");
                else if (!decimal.TryParse(sValue, out dDesValue))
                    row.SetColumnError(column, "Must be a valid number.");
                else if (decimal.TryParse(sValue, out dDesValue))
                {
                    if (dDesValue <= 0)
                        row.SetColumnError(column, "Must be greater than 0.");
                    else
                    {
                        // Only a valid version clears the error here and turns Add back on.
                        row.SetColumnError(column, "");
                        AddButton.Enabled = true;
                        addToolStripMenuItem.Enabled = true;
                    }
                }
            }
            else if (column.ColumnName == mProcCodes.PROCEDURE_CODE.CODEColumn.ColumnName)
            {
                // CODE is required and holds at most 40 characters; a 41-character value is
                // rejected before the duplicate check runs.
                if (sValue.Length == 0)
                    row.SetColumnError(column, "Is required.");
                else if (sValue.Length > 40)
                    row.SetColumnError(column, "Must be 40 or less characters in length.");
                else
                {
                    // Both CODE and CODING_SCHEME_KEY errors are cleared first, because an earlier
                    // duplicate message may sit on either column. The pair is then checked again,
                    // using the proposed code and the scheme key already stored on the row.
                    row.SetColumnError(column, "");
                    row.SetColumnError(mProcCodes.PROCEDURE_CODE.CODING_SCHEME_KEYColumn.ColumnName, "");

                    // If your Code was changed then we must check the key constraints with Coding Scheme
                    if (CheckForUniqueKeyConstraintViolations(mProcCodes, sValue, row[mProcCodes.PROCEDURE_CODE.CODING_SCHEME_KEYColumn.ColumnName].ToString()))
                    {
                        // The duplicate message goes on the CODE column only; the scheme column
                        // was just cleared.
                        row.SetColumnError(column, "This Code and Coding Scheme combination already exists.");
                    }
                    else
                    {
                        // Checks every bound row, this one included, so another column's error on
                        // the current row still keeps Add disabled.
                        for (int i = 0; i < ultraGrid1.Rows.Count; i++)
                        {
                            DataRowView RowView = (DataRowView)ultraGrid1.Rows[i].ListObject;
                            DataRow dr = RowView.Row;
                            if (dr.HasErrors)
                            {
                                alldataRowsValid = true;
                                break;
                            }
                        }
                        if (!alldataRowsValid)
                        {
                            // Turns Add on only when it is off.
                            if (AddButton.Enabled.Equals(false))
                            {
                                AddButton.Enabled = true;
                                addToolStripMenuItem.Enabled = true;
                            }   // end of Add if
                        }   // end of else
                    }    // end of else for column is CODE
                }
            }
            else if (column.ColumnName == mProcCodes.PROCEDURE_CODE.DESCRIPTIONColumn.ColumnName)
            {
                // DESCRIPTION is required and holds at most 200 characters.
                if (sValue.Length == 0)
                    row.SetColumnError(column, "Is required.");
                else if (sValue.Length > 200)
                    row.SetColumnError(column, "Must be 200 or less characters in length.");
                else
                    row.SetColumnError(column, "");
            }
            else if (column.ColumnName == mProcCodes.PROCEDURE_CODE.CODING_SCHEME_KEYColumn.ColumnName)
            {
                // The mirror of the CODE branch: this pairs the proposed scheme key with the code
                // stored on the row and puts any duplicate message on the scheme column.
                row.SetColumnError(column, "");
                row.SetColumnError(mProcCodes.PROCEDURE_CODE.CODEColumn.ColumnName, "");

                if (CheckForUniqueKeyConstraintViolations(mProcCodes, row[mProcCodes.PROCEDURE_CODE.CODEColumn.ColumnName].ToString(), sValue))
                {
                    row.SetColumnError(column, "This Code and Coding Scheme combination already exists.");
                }
            }
            else if (column.ColumnName == mProcCodes.PROCEDURE_CODE.BILLING_CODE_KEYColumn.ColumnName)
            {
                // A non-empty billing key clears the error; an empty one leaves any earlier
                // message as it was.
                if (sValue.Length > 0)
                    row.SetColumnError(column, "");
            }
            else if (column.ColumnName == mProcCodes.PROCEDURE_CODE.CHARGE_AMOUNTColumn.ColumnName)
            {
                // Same rule as the billing key: only a non-empty amount clears its error.
                if (sValue.Length > 0)
                {
                    row.SetColumnError(column, "");
                }
            }
            // Runs for every column, including those without a rule.
            FireDataChange();
        }

        /// <summary>
        /// Runs when the grid binds. It sets captions, hides key columns, and attaches a value list
        /// to each key or Y/N column before the base layout runs.
        /// </summary>
        public override void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // The shared helper sets resizing to ExtendLastColumn, in place of the
            // ResizeAllColumns style the designer set.
            Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util.StandardUltraGridLayout.ApplyGridColumnResizeProperties(ultraGrid1, AutoFitStyle.ExtendLastColumn);

            // The surrogate key is hidden but stays bound, because the duplicate check reads it
            // from the active row.
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.PROCEDURE_CODE_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.VERSIONColumn.ColumnName].Header.Caption = "Version";
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.CODEColumn.ColumnName].Header.Caption = "Code";
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.DESCRIPTIONColumn.ColumnName].Header.Caption = "Description";
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.DEFAULT_RP_CODE_KEYColumn.ColumnName].Header.Caption = "Default RP";
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.DEFAULT_SPS_CODE_KEYColumn.ColumnName].Header.Caption = "Default SPS";
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.ACTIVEColumn.ColumnName].Header.Caption = "Active";
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.REQUIRED_LATERALITYColumn.ColumnName].Header.Caption = "Req Laterality";

            // RP_CODE
            // Add blank lookup item, the case for when RP_CODE is lookup is NULLABLE. 
            Infragistics.Win.BindableValueList rp_code_blank_list = new Infragistics.Win.BindableValueList();
            // The views sort by description and show only current rows, so deleted lookup rows do
            // not appear in the drop-down.
            DataView rp_code_view = new DataView(mRPCodes.RP_CODE, "", mRPCodes.RP_CODE.DESCRIPTIONColumn.ColumnName, DataViewRowState.CurrentRows);
            // AddNew plus EndEdit puts a real row into the RP lookup table, so the blank entry is
            // added only on the first layout run; later runs find it already in the table.
            if (!mBlankLookupRowsAdded)
            {
            DataRowView rp_code_blankrow = rp_code_view.AddNew();
            rp_code_blankrow[mRPCodes.RP_CODE.CODEColumn.ColumnName] = "";
            // The description is a single space rather than empty, so the blank entry still has
            // display text in the list.
            rp_code_blankrow[mRPCodes.RP_CODE.DESCRIPTIONColumn.ColumnName] = " ";
            rp_code_blankrow[mRPCodes.RP_CODE.VIEW_ONLYColumn.ColumnName] = "";
            rp_code_blankrow.EndEdit();
            }
            // The value list reads its rows through the form's BindingContext and shows
            // descriptions, while the cell keeps the key.
            rp_code_blank_list.DataSource = rp_code_view;
            rp_code_blank_list.DisplayMember = mRPCodes.RP_CODE.DESCRIPTIONColumn.ColumnName;
            rp_code_blank_list.BindingContext = this.BindingContext;
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.DEFAULT_RP_CODE_KEYColumn.ColumnName].ValueList = rp_code_blank_list;
            // DropDownList limits the cell to entries in the list, so free text cannot be typed.
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.DEFAULT_RP_CODE_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList;

            // BILLING_CODE
            Infragistics.Win.BindableValueList billing_code_list = new Infragistics.Win.BindableValueList();
            // The billing list is sorted by description but shows the billing CODE text.
            DataView billing_code_view = new DataView(mBillingCodes.BILLING_CODE, "", mBillingCodes.BILLING_CODE.DESCRIPTIONColumn.ColumnName, DataViewRowState.CurrentRows);
            billing_code_list.DataSource = billing_code_view;
            billing_code_list.DisplayMember = mBillingCodes.BILLING_CODE.CODEColumn.ColumnName;
            billing_code_list.BindingContext = this.BindingContext;
            e.Layout.Bands[0].Columns[mBillingCodes.BILLING_CODE.BILLING_CODE_KEYColumn.ColumnName].ValueList = billing_code_list;
            e.Layout.Bands[0].Columns[mBillingCodes.BILLING_CODE.BILLING_CODE_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList;

            // SPS_CODE
            // Add blank lookup item, the case for when SPS_CODE is lookup is NULLABLE. 
            Infragistics.Win.BindableValueList sps_code_blank_list = new Infragistics.Win.BindableValueList();
            // Same blank-entry pattern as the RP list, applied to the SPS lookup table.
            DataView sps_code_view = new DataView(mSPSCodes.SPS_CODE, "", mSPSCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName, DataViewRowState.CurrentRows);
            if (!mBlankLookupRowsAdded)
            {
            DataRowView sps_code_blankrow = sps_code_view.AddNew();
            sps_code_blankrow[mSPSCodes.SPS_CODE.CODEColumn.ColumnName] = "";
            sps_code_blankrow[mSPSCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName] = " ";
            sps_code_blankrow.EndEdit();
            // Set only after both blank rows exist, so the RP and SPS tables each get exactly one
            // blank entry.
            mBlankLookupRowsAdded = true;
            }
            sps_code_blank_list.DataSource = sps_code_view;
            sps_code_blank_list.DisplayMember = mSPSCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName;
            sps_code_blank_list.BindingContext = this.BindingContext;
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.DEFAULT_SPS_CODE_KEYColumn.ColumnName].ValueList = sps_code_blank_list;
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.DEFAULT_SPS_CODE_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList;

            // CODING_SCHEME
            Infragistics.Win.BindableValueList coding_scheme_list = new Infragistics.Win.BindableValueList();
            // The coding scheme list has no blank entry, so a coding scheme is always picked from
            // real rows.
            DataView coding_scheme_view = new DataView(mCodingScheme.CODING_SCHEME, "", mCodingScheme.CODING_SCHEME.DESCRIPTIONColumn.ColumnName, DataViewRowState.CurrentRows);
            coding_scheme_list.DataSource = coding_scheme_view;
            coding_scheme_list.DisplayMember = mCodingScheme.CODING_SCHEME.DESCRIPTIONColumn.ColumnName;
            coding_scheme_list.BindingContext = this.BindingContext;
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.CODING_SCHEME_KEYColumn.ColumnName].ValueList = coding_scheme_list;
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.CODING_SCHEME_KEYColumn.ColumnName].Header.Caption = "Coding Scheme";
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.CODING_SCHEME_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList;

            // Gets the first CS key from lookup table "CODING_SCHEME"
            e.Layout.Bands[0].Columns[mSPSCodes.SPS_CODE.CODING_SCHEME_KEYColumn.ColumnName].DefaultCellValue = mCodingScheme.CODING_SCHEME[0].CODING_SCHEME_KEY;
            // YES-No Lookup
            string uniqueKeyForYesNoLookup = "YesNoValueList";
            // The list is looked up by key, so a repeated layout run reuses the existing Y/N list
            // instead of adding a second one.
            if (!e.Layout.ValueLists.Exists(uniqueKeyForYesNoLookup))
            {
                Infragistics.Win.ValueList yesno_list;
                yesno_list = e.Layout.ValueLists.Add(uniqueKeyForYesNoLookup);
                yesno_list.ValueListItems.Add("Y", "Y");
                yesno_list.ValueListItems.Add("N", "N");
            }
            // Set the YES-No lookup
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.ACTIVEColumn.ColumnName].ValueList = e.Layout.ValueLists[uniqueKeyForYesNoLookup];
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.ACTIVEColumn.ColumnName].Style = ColumnStyle.DropDownList;
            // The default is the first character of the key string "YesNoValueList", the char 'Y'.
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.ACTIVEColumn.ColumnName].DefaultCellValue = uniqueKeyForYesNoLookup[0]; //Default Value, Y

            // Required laterality shares the same Y/N list and the same 'Y' default.
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.REQUIRED_LATERALITYColumn.ColumnName].ValueList = e.Layout.ValueLists[uniqueKeyForYesNoLookup];
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.REQUIRED_LATERALITYColumn.ColumnName].Style = ColumnStyle.DropDownList;
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.REQUIRED_LATERALITYColumn.ColumnName].DefaultCellValue = uniqueKeyForYesNoLookup[0]; //Default Value, Y

            // Auto-resize runs after captions and lists are set, so widths are based on the final
            // header text.
            Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util.StandardUltraGridLayout.PerformColumnAutoResize(ultraGrid1);
            // Data Fields
            e.Layout.Bands[0].Columns[mProcCodes.PROCEDURE_CODE.LAST_UPDATEDColumn.ColumnName].Hidden = true;

            // The base layout runs last, after this class's settings.
            base.ultraGrid1_InitializeLayout(sender, e);
        }

        #endregion Grid Events

        /// <summary>
        /// Save runs its steps in order: check the cell being left, validate the whole grid, clean,
        /// write, then reload and rebind. On failure it returns false before anything is written.
        /// </summary>
        public override bool Save()
        {
            Velneto.RISr2.Logging.Logger.Log(101266);
            // Null arguments are fine here because the override reads neither, and the method
            // returns early when no row or cell is active.
            ultraGrid1_BeforeCellDeactivate(null, null);

            // A failed check returns false and leaves every unsaved edit in place for the user to
            // fix.
            if (!Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets.LookupDatasets.IsValid(ultraGrid1))
            {
                return false;
            }

            // Blank lookup keys must become nulls before the write, so that -1 is never sent as a
            // key.
            CleanDataSet(mProcCodes);

            RISDataStore.getInstance().updateLookupTable(mProcCodes);
            // Emptying the dataset first means the grid then shows only the rows that
            // loadLookupTable returns.
            mProcCodes.Clear();
            RISDataStore.getInstance().loadLookupTable(mProcCodes); // refresh the local copy after the save
            // Rebinding runs the layout again and re-selects the first row.
            LoadProcedureCodes(); // Refresh
            // Clean-up
            AddButton.Enabled = true;
            addToolStripMenuItem.Enabled = true;
            return true;
        }

        /// <summary>
        /// Changes the rows in place and returns the same dataset. For example, a row with RP key
        /// -1 and SPS key 7 leaves with a null RP key and SPS key 7.
        /// </summary>
        private ProcedureCodes CleanDataSet(ProcedureCodes dsProcCodes)
        {
            // Fix the default blank value fields: a selected blank lookup entry
            // carries the key -1, which is stored as null.
            foreach (ProcedureCodes.PROCEDURE_CODERow procRow in dsProcCodes.PROCEDURE_CODE)
            {
                // Deleted rows are skipped, because reading fields of a deleted DataRow throws.
                if (procRow.RowState != DataRowState.Deleted)
                {
                    // The null test comes first, because a typed dataset accessor throws when the
                    // column holds DBNull.
                    if (!procRow.IsDEFAULT_RP_CODE_KEYNull() && procRow.DEFAULT_RP_CODE_KEY == -1)
                        procRow.SetDEFAULT_RP_CODE_KEYNull();
                    if (!procRow.IsDEFAULT_SPS_CODE_KEYNull() && procRow.DEFAULT_SPS_CODE_KEY == -1)
                        procRow.SetDEFAULT_SPS_CODE_KEYNull();
                }
            }
            return dsProcCodes;
        }

        /// <summary>
        /// Returns true when another non-deleted row has the same CODE, ignoring case, and the same
        /// scheme key compared as text. For example, an active row with key 5 and the pair ("ct01",
        /// "2") matches a row with key 9 holding ("CT01", 2).
        /// </summary>
        private bool CheckForUniqueKeyConstraintViolations(ProcedureCodes dsProcCodes, string sCode, string sCodeScheme)
        {
            //columns (CODE, CODING_SCHEME_KEY) must be distinct.
            int found = -1;
            foreach (ProcedureCodes.PROCEDURE_CODERow procRow in dsProcCodes.PROCEDURE_CODE)
            {
                if (procRow.RowState != DataRowState.Deleted)
                {
                    // Skips the row whose key equals the active grid row's key, so the row being
                    // edited is not counted as its own duplicate.
                    if (procRow.PROCEDURE_CODE_KEY.ToString() != ultraGrid1.ActiveRow.Cells[mProcCodes.PROCEDURE_CODE.PROCEDURE_CODE_KEYColumn.ColumnName].Value.ToString())
                    {
                        // ToUpper on both sides makes the code match case-insensitive; the scheme
                        // key is compared as a string on both sides.
                        if (sCode.ToUpper() == procRow.CODE.ToString().ToUpper() && sCodeScheme == procRow.CODING_SCHEME_KEY.ToString())
                        {
                            found = ultraGrid1.ActiveRow.Index;
                            break;
                        }
                    }
                }
            }

            // found only marks that a match was seen; the index it holds is not used further.
            if (found >= 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Column or Row cell validation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ultraGrid1_Error(object sender, ErrorEventArgs e)
        {
            // Cast the dataset on the grid to retrieve the row.
            DataRowView dataRowView = (DataRowView)ultraGrid1.ActiveRow.ListObject;
            // Messages are written to the bound DataRow, and the grid shows row and cell data
            // errors because SupportDataErrorInfo is set to RowsAndCells.
            DataRow dataRow = dataRowView.Row;

            // Return a user friendly value to the data row, to obfuscate the message
            // below from the user.
            if (e.ErrorText.Contains("System.Decimal"))
            {
                // A conversion failure that names System.Decimal becomes the short message "Must
                // be a number".
                dataRow.SetColumnError(ultraGrid1.ActiveCell.Column.Index, "Must be a number");
            }
            else if (e.ErrorText.Contains("Value in the editor is not valid."))
            {
                // The column's DataType decides the message: decimal columns get "Must be a
                // number" and every other type gets "Value is not valid."
                if (dataRow.Table.Columns[ultraGrid1.ActiveCell.Column.Key].DataType == typeof(decimal))
                {
                    dataRow.SetColumnError(ultraGrid1.ActiveCell.Column.Index, "Must be a number");
                }
                else
                {
                    dataRow.SetColumnError(ultraGrid1.ActiveCell.Column.Index, "Value is not valid.");
                }
            }
            else if (e.ErrorText.Contains("Unable to update the data value"))
            {
                // A failed write into the data source gets the same generic message.
                dataRow.SetColumnError(ultraGrid1.ActiveCell.Column.Index, "Value is not valid.");
            }

            //fire the base clas's event here to allow post processing
            base.ultraGrid1_Error(sender, e);
        }

        /// <summary>
        /// Checks only the cell being left. An empty VERSION, CODE or DESCRIPTION sets "Is
        /// Required" and disables Add; billing and charge clear their errors; any other cell, or a
        /// filled required cell, re-enables Add. For example, leaving CODE empty disables Add, and
        /// leaving it as "CT01" enables it.
        /// </summary>
        public override void ultraGrid1_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When a new row has been added via the IG grid +, there is no active row, so exit the method if that is the case
            if (ultraGrid1.ActiveRow == null)
                return;

            // Retrieve the active IG grid row as a DataRow
            DataRowView dataRowView = (DataRowView)ultraGrid1.ActiveRow.ListObject;
            if (dataRowView != null)
            {
                DataRow dataRow = dataRowView.Row;

                // With a row but no active cell there is nothing to check.
                if (ultraGrid1.ActiveCell == null) return;
                // The column's ToString text is compared with the table's column names.
                string sColumnName = ultraGrid1.ActiveCell.Column.ToString();

                if (sColumnName == mProcCodes.PROCEDURE_CODE.VERSIONColumn.ColumnName && dataRow[sColumnName].ToString().Equals(""))
                {
                    dataRow.SetColumnError(mProcCodes.PROCEDURE_CODE.VERSIONColumn.ColumnName, "Is Required");
                    AddButton.Enabled = false;
                    addToolStripMenuItem.Enabled = false;
                }
                else if (sColumnName == mProcCodes.PROCEDURE_CODE.CODEColumn.ColumnName && dataRow[sColumnName].ToString().Equals(""))
                {
                    dataRow.SetColumnError(mProcCodes.PROCEDURE_CODE.CODEColumn.ColumnName, "Is Required");
                    AddButton.Enabled = false;
                    addToolStripMenuItem.Enabled = false;
                }
                else if (sColumnName == mProcCodes.PROCEDURE_CODE.DESCRIPTIONColumn.ColumnName && dataRow[sColumnName].ToString().Equals(""))
                {
                    dataRow.SetColumnError(mProcCodes.PROCEDURE_CODE.DESCRIPTIONColumn.ColumnName, "Is Required");
                    AddButton.Enabled = false;
                    addToolStripMenuItem.Enabled = false;
                }
                else if (sColumnName == mProcCodes.PROCEDURE_CODE.BILLING_CODE_KEYColumn.ColumnName)
                {
                    dataRow.SetColumnError(mProcCodes.PROCEDURE_CODE.BILLING_CODE_KEYColumn.ColumnName, "");
                }
                else if (sColumnName == mProcCodes.PROCEDURE_CODE.CHARGE_AMOUNTColumn.ColumnName)
                {
                    dataRow.SetColumnError(mProcCodes.PROCEDURE_CODE.CHARGE_AMOUNTColumn.ColumnName, "");
                }
                else
                {
                    AddButton.Enabled = true;
                    addToolStripMenuItem.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Runs on every layout pass and sends the current Add and Delete button and menu texts
        /// through the translation helper.
        /// </summary>
        private void ProcedureCodesMaint_Layout(object sender, LayoutEventArgs e)
        {
            AddButton.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(AddButton.Text, true);
            addToolStripMenuItem.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(addToolStripMenuItem.Text, true);
            DeleteButton.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(DeleteButton.Text, true);
            deleteToolStripMenuItem.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(deleteToolStripMenuItem.Text, true);
        }

        #endregion Customized UI Methods

        #region Stuff I added

        /// <summary>
        /// Fires while the user edits. It clears the active cell's error so an old message goes
        /// away during typing, then marks the tab as changed.
        /// </summary>
        private void ultraGrid1_CellChange(object sender, CellEventArgs e)
        {
            DataRowView dataRowView = (DataRowView)ultraGrid1.ActiveRow.ListObject;
            if (dataRowView != null)
            {
                DataRow dataRow = dataRowView.Row;
                dataRow.SetColumnError(ultraGrid1.ActiveCell.Column.Index, "");
            }

            // GetChanges returns null when the table has no pending changes, so the tab is marked
            // only once something is actually modified; the cast holds because the grid is bound
            // to the DataTable.
            if (((DataTable)ultraGrid1.DataSource).GetChanges() != null)
            {
                Velneto.RISr2.DataWindow.FormDesigner.Forms.MainShell.FindInstance(this).MarkChangeOnSelectedTab();
            }
        }

        /// <summary>
        /// When the user cancels a cell edit, the active cell's error message is cleared as well.
        /// </summary>
        private void ultraGrid1_AfterCellCancelUpdate(object sender, CellEventArgs e)
        {
            DataRowView dataRowView = (DataRowView)ultraGrid1.ActiveRow.ListObject;
            if (dataRowView != null)
            {
                DataRow dataRow = dataRowView.Row;
                dataRow.SetColumnError(ultraGrid1.ActiveCell.Column.Index, "");
            }

        }
        #endregion


        #region Dispose

        /// <summary>
        /// Logs the disposal, disposes the designer components when called from Dispose, then lets
        /// the base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Velneto.RISr2.Logging.Logger.Log(101275);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose
    }
}
