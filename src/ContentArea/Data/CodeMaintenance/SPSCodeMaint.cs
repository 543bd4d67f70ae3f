/*
 * Lets a user edit the study code lookup table in a grid. Load fills the codes and coding schemes
 * from the data store and binds the grid, and the layout hides key columns and adds drop-down
 * lists. Every cell change goes through ColumnChanging to ValidateDataRowCell, which writes error
 * texts onto the row's columns; the grid shows them, and Add stays off while the row has any. Save
 * commits the active row, refuses to write while the grid is invalid, then stores the table and
 * reloads it.
 */
using System;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.CodeMaintenance
{
    /// <summary>
    /// Study (SPS) codes with their normal and minimum durations in minutes, which scheduling books
    /// the studies for.
    /// </summary>
    public class SPSCodeMaint : CodeMaintenanceBase
    {
        /// <summary>
        /// Longest duration of a study: one day less a minute.
        /// </summary>
        private const decimal cMaxDuration = 1439m;

        private SPSCodes mSPSCodes = new SPSCodes();
        private CodingScheme mCodingScheme = new CodingScheme();

        public SPSCodeMaint()
        {
            InitializeComponent();
            ultraGroupBox1.Text = GUIIntercept.ApplyTranslation("Study (SPS) codes", true);
        }

        public override ContentAreaBase Open(string fileName)
        {
            return new SPSCodeMaint();
        }

        public override void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            SPSCodes.SPS_CODEDataTable table = mSPSCodes.SPS_CODE;
            UltraGridBand band = e.Layout.Bands[0];
            StandardUltraGridLayout.ApplyGridColumnResizeProperties(ultraGrid1, AutoFitStyle.ExtendLastColumn);
            band.SortedColumns.Clear();
            band.SortedColumns.Add(table.DESCRIPTIONColumn.ColumnName, false);

            foreach (DataColumn column in new DataColumn[] { table.SPS_CODE_KEYColumn, table.CODING_SCHEME_DESCRIPTIONColumn, table.BODY_PART_KEYColumn,
                table.LATERALITY_KEYColumn, table.DOCUMENT_TOGETHER_GROUP_KEYColumn, table.LAST_UPDATEDColumn })
            {
                band.Columns[column.ColumnName].Hidden = true;
            }
            band.Columns[table.CODEColumn.ColumnName].Header.Caption = "Code";
            band.Columns[table.DESCRIPTIONColumn.ColumnName].Header.Caption = "Description";
            band.Columns[table.DURATIONColumn.ColumnName].Header.Caption = "Duration (min)";
            band.Columns[table.MINIMUM_STUDY_DURATIONColumn.ColumnName].Header.Caption = "Minimum Duration (min)";
            band.Columns[table.CONTRA_INDICATION_WARNING_TEXTColumn.ColumnName].Header.Caption = "Contraindication Warning";
            band.Columns[table.ACTIVEColumn.ColumnName].Header.Caption = "Active";

            Infragistics.Win.BindableValueList codingSchemes = new Infragistics.Win.BindableValueList();
            // The choices are the coding schemes in their current rows, sorted by description, and
            // the list shows the description text.
            codingSchemes.DataSource = new DataView(mCodingScheme.CODING_SCHEME, "", mCodingScheme.CODING_SCHEME.DESCRIPTIONColumn.ColumnName, DataViewRowState.CurrentRows);
            codingSchemes.DisplayMember = mCodingScheme.CODING_SCHEME.DESCRIPTIONColumn.ColumnName;
            codingSchemes.BindingContext = BindingContext;
            UltraGridColumn codingScheme = band.Columns[table.CODING_SCHEME_KEYColumn.ColumnName];
            codingScheme.ValueList = codingSchemes;
            codingScheme.Header.Caption = "Coding Scheme";
            codingScheme.Style = ColumnStyle.DropDownList;
            // New rows default to the first coding scheme in table order, not the first one shown
            // in the sorted list. With no schemes, there is no default.
            if (mCodingScheme.CODING_SCHEME.Count > 0)
            {
                codingScheme.DefaultCellValue = mCodingScheme.CODING_SCHEME[0].CODING_SCHEME_KEY;
            }

            string key = "YesNoValueList";
            // The Y/N list is kept in the layout's shared value lists under one key, so it is made
            // on the first layout and reused afterward.
            if (!e.Layout.ValueLists.Exists(key))
            {
                Infragistics.Win.ValueList yesNo = e.Layout.ValueLists.Add(key);
                yesNo.ValueListItems.Add("Y", "Y");
                yesNo.ValueListItems.Add("N", "N");
            }
            band.Columns[table.ACTIVEColumn.ColumnName].ValueList = e.Layout.ValueLists[key];
            band.Columns[table.ACTIVEColumn.ColumnName].Style = ColumnStyle.DropDownList;
            band.Columns[table.ACTIVEColumn.ColumnName].DefaultCellValue = "Y";

            StandardUltraGridLayout.PerformColumnAutoResize(ultraGrid1);
            base.ultraGrid1_InitializeLayout(sender, e);
        }

        private void SPSCodeMaint_Load(object sender, EventArgs e)
        {
            RISDataStore.getInstance().loadLookupTable(mSPSCodes);
            RISDataStore.getInstance().loadLookupTable(mCodingScheme);
            // The validation handler is hooked before the grid is bound, so every later cell edit
            // is checked.
            mSPSCodes.SPS_CODE.ColumnChanging += SPS_CODE_ColumnChanging;
            LoadSPSCodes();
        }

        private void LoadSPSCodes()
        {
            ultraGrid1.DataSource = mSPSCodes.SPS_CODE;
            if (ultraGrid1.Rows.Count > 0)
            {
                ultraGrid1.Rows[0].Selected = true;
                ultraGrid1.Rows[0].Activate();
            }
        }

        private void SPS_CODE_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // While mAdding is set, proposed values are not checked, so rows being added get no
            // errors until a later edit.
            if (!mAdding)
            {
                ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
            }
        }

        private void ValidateDataRowCell(DataRow row, DataColumn column, object value)
        {
            SPSCodes.SPS_CODEDataTable table = mSPSCodes.SPS_CODE;
            string proposed = value.ToString();
            if (column == table.CODEColumn || column == table.CODING_SCHEME_KEYColumn)
            {
                // ColumnChanging fires before the value is stored, so the edited column uses the
                // proposed value and its partner column uses the row's current one. A DBNull value
                // gives an empty string here, which counts as missing.
                string code = column == table.CODEColumn ? proposed : row[table.CODEColumn].ToString();
                string scheme = column == table.CODING_SCHEME_KEYColumn ? proposed : row[table.CODING_SCHEME_KEYColumn].ToString();
                // Both errors are cleared first, so a corrected pair loses a stale error on the
                // other column.
                row.SetColumnError(table.CODEColumn, "");
                row.SetColumnError(table.CODING_SCHEME_KEYColumn, "");
                if (code.Length == 0)
                {
                    row.SetColumnError(table.CODEColumn, GUIIntercept.ApplyTranslation("Is Required", true));
                }
                else if (code.Length > 40)
                {
                    row.SetColumnError(table.CODEColumn, GUIIntercept.ApplyTranslation("Must be 40 or less characters in length.", true));
                }
                else if (IsDuplicate(row, code, scheme))
                {
                    // Code and scheme together must be unique, and the error goes on the column
                    // being edited. For example, with a row holding CT1 under scheme 5, setting
                    // another row under scheme 5 to ct1 is flagged, because codes compare without
                    // case.
                    row.SetColumnError(column, GUIIntercept.ApplyTranslation("This Code and Coding Scheme combination already exists.", true));
                }
            }
            else if (column == table.DESCRIPTIONColumn)
            {
                // A description is required and may have at most 200 characters; an empty error
                // string clears the error.
                row.SetColumnError(column, proposed.Length == 0 ? GUIIntercept.ApplyTranslation("Is Required", true)
                    : proposed.Length > 200 ? GUIIntercept.ApplyTranslation("Must be 200 or less characters in length.", true) : "");
            }
            else if (column == table.DURATIONColumn || column == table.MINIMUM_STUDY_DURATIONColumn)
            {
                string duration = column == table.DURATIONColumn ? proposed : row[table.DURATIONColumn].ToString();
                string minimum = column == table.MINIMUM_STUDY_DURATIONColumn ? proposed : row[table.MINIMUM_STUDY_DURATIONColumn].ToString();
                // Each duration is first checked alone, and the two are compared only when both
                // are valid numbers. A duration of 30 with a minimum of 45 puts an error on
                // whichever of the two was being edited. An empty duration passes DurationError
                // but fails the parse, so nothing is compared.
                row.SetColumnError(table.DURATIONColumn, DurationError(duration));
                row.SetColumnError(table.MINIMUM_STUDY_DURATIONColumn, DurationError(minimum));
                decimal normal;
                decimal least;
                if (DurationError(duration).Length == 0 && DurationError(minimum).Length == 0
                    && decimal.TryParse(duration, out normal) && decimal.TryParse(minimum, out least) && least > normal)
                {
                    row.SetColumnError(column, GUIIntercept.ApplyTranslation("The minimum duration cannot be longer than the duration.", true));
                }
            }
            // An error on any column of the row, not just this one, keeps Add disabled.
            AddButton.Enabled = !row.HasErrors;
            addToolStripMenuItem.Enabled = AddButton.Enabled;
            FireDataChange();
        }

        /// <summary>
        /// Error text for a duration in minutes: empty, or a whole number from 1 to one day.
        /// </summary>
        private static string DurationError(string duration)
        {
            decimal minutes;
            // An empty value is allowed, so both durations are optional.
            if (duration.Length == 0)
            {
                return "";
            }
            // "15.5" fails as not whole, while "15.0" passes because truncating leaves it equal.
            // Parsing follows the current culture.
            if (!decimal.TryParse(duration, out minutes) || minutes != decimal.Truncate(minutes))
            {
                return GUIIntercept.ApplyTranslation("Must be a whole number of minutes.", true);
            }
            // "0" and "1440" are out of range, while "1" and "1439" are in range.
            if (minutes < 1 || minutes > cMaxDuration)
            {
                return string.Format(GUIIntercept.ApplyTranslation("Must be from 1 to {0}.", true), cMaxDuration);
            }
            return "";
        }

        private bool IsDuplicate(DataRow current, string code, string scheme)
        {
            foreach (SPSCodes.SPS_CODERow row in mSPSCodes.SPS_CODE)
            {
                // The row being edited, deleted rows (whose fields would throw if read) and rows
                // without a code are skipped. Scheme keys compare as exact strings.
                if (row != current && row.RowState != DataRowState.Deleted && !row.IsCODENull()
                    && string.Equals(row.CODE, code, StringComparison.OrdinalIgnoreCase) && row[mSPSCodes.SPS_CODE.CODING_SCHEME_KEYColumn].ToString() == scheme)
                {
                    return true;
                }
            }
            return false;
        }

        public override bool Save()
        {
            if (ultraGrid1.ActiveRow != null)
            {
                // Ending the active row's edit first pushes its pending cell values into the table
                // before validity is checked.
                ultraGrid1.ActiveRow.Update();
            }
            if (!LookupDatasets.IsValid(ultraGrid1))
            {
                return false;
            }
            RISDataStore.getInstance().updateLookupTable(mSPSCodes);
            // After the write, the table is emptied and reloaded from the store, then rebound with
            // its first row selected.
            mSPSCodes.Clear();
            RISDataStore.getInstance().loadLookupTable(mSPSCodes);
            LoadSPSCodes();
            AddButton.Enabled = true;
            addToolStripMenuItem.Enabled = true;
            return true;
        }

        public override void ultraGrid1_Error(object sender, ErrorEventArgs e)
        {
            // A grid error whose text names System.Decimal is taken as typed text that could not
            // become a number. The grid's message is cancelled, and a column error is set on the
            // active cell's column instead. The base handler still runs either way.
            if (ultraGrid1.ActiveRow != null && ultraGrid1.ActiveCell != null && e.ErrorText.Contains("System.Decimal"))
            {
                e.Cancel = true;
                ((DataRowView)ultraGrid1.ActiveRow.ListObject).Row.SetColumnError(ultraGrid1.ActiveCell.Column.Key, GUIIntercept.ApplyTranslation("Must be a valid number.", true));
            }
            base.ultraGrid1_Error(sender, e);
        }

        private void SPSCodeMaint_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            // Runs on every layout pass, translating the button and menu texts in place.
            AddButton.Text = GUIIntercept.ApplyTranslation(AddButton.Text, true);
            addToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(addToolStripMenuItem.Text, true);
            DeleteButton.Text = GUIIntercept.ApplyTranslation(DeleteButton.Text, true);
            deleteToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(deleteToolStripMenuItem.Text, true);
        }

        /// <summary>
        /// Sets the grid to edit on click, filter through a filter row, sort on several headers and
        /// show data errors on rows and cells, which is where the column errors set in validation
        /// appear. It also registers the Load and Layout handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ultraGrid1.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            ultraGrid1.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
            ultraGrid1.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            ultraGrid1.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            ultraGrid1.DisplayLayout.Override.SupportDataErrorInfo = SupportDataErrorInfo.RowsAndCells;

            AccessibleName = "Studio.ProcedureStudyMap.SPSCodes";
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            DisplayIndex = 320;
            DisplayName = "Study (SPS) codes";
            DisplayNameSingular = "Study (SPS) code";
            GroupName = "Procedure/Study map";
            IconImage = Properties.Resources.SPSEdit;
            Name = "SPSCodeMaint";
            Load += SPSCodeMaint_Load;
            Layout += SPSCodeMaint_Layout;
        }
    }
}
