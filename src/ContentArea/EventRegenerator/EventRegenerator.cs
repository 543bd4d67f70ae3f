/*
 * Lets the user search worklist rows by a date criterion, a date range and optional column
 * filters, then post a chosen event and transaction for each checked row. Load fills two drop-down
 * value lists with sorted event and transaction types from the service, builds the column-filter
 * combo from the columns of a worklist query, and lists the date criteria that pass a name check.
 * Search turns the filter grid into a WorklistFilter, fetches rows, adds Checked, Suggested Event,
 * Suggested Transaction and Regeneration Status columns with defaults chosen by which key a row
 * carries, binds the grid, and maps SITE_WORKLIST_KEY to grid rows. Regenerate runs the checked
 * rows through Parallel.ForEach on a background task; each outcome is marshalled to the UI through
 * that map, and the same button cancels the run through a token. Excel export swaps a temporary
 * layout into the grid for the duration of the export and then restores the old one.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Documents.Excel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Velneto.RISr2.Configuration;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.Utils;
using Utils.MessageBoxExLib;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

#endregion

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.EventRegenerator
{
    public partial class EventRegenerator : ContentAreaBase
    {
        /// <summary>
        /// Event type names from the service, sorted in Load and copied into the table behind udd.
        /// </summary>
        private string[] eventTypes;
        /// <summary>
        /// Transaction type names from the service; Load assigns this array twice, and only the
        /// second, sorted result feeds udd2.
        /// </summary>
        private string[] transactionTypes;
        /// <summary>
        /// Result of the last successful search; its first table is the grid's data source and the
        /// source of rows to regenerate. It stays null until a search succeeds, which is why Check
        /// All, Uncheck All and Regenerate test it first.
        /// </summary>
        private WorklistContainer wlContainer = null;

        /// <summary>
        /// Value list for the Suggested Event column, bound in Load and attached to the column in
        /// gridQueueEvents_InitializeLayout.
        /// </summary>
        private UltraDropDown udd = new UltraDropDown();
        /// <summary>
        /// Value list for the Suggested Transaction column, set up and attached the same way as
        /// udd.
        /// </summary>
        private UltraDropDown udd2 = new UltraDropDown();

        /// <summary>
        /// True from the start of a regeneration run until the background task's finally block; it
        /// decides whether a click on the Regenerate button starts a run or stops one. It is
        /// cleared on the worker thread, not the UI thread.
        /// </summary>
        private bool mbInProgress = false;

        /// <summary>
        /// Rebuilt for every run in btnRegenerate_Click, carrying the cancellation token of cts and
        /// the configured degree of parallelism.
        /// </summary>
        private System.Threading.Tasks.ParallelOptions po;

        /// <summary>
        /// New source for each run; cancelled by the second click on the Regenerate button (shown
        /// as Stop).
        /// </summary>
        private System.Threading.CancellationTokenSource cts;

        /// <summary>
        /// Reset at the start of each run and set by any row whose post throws; the finally block
        /// reads it to choose which message to show.
        /// </summary>
        private bool atLeastOneFailed = false;
        /// <summary>
        /// Set only by the Stop path; it suppresses the all-succeeded message when a run was
        /// cancelled without failures.
        /// </summary>
        private bool operationStopped = false;

        /// <summary>
        /// Maps the decimal SITE_WORKLIST_KEY of each bound row to its UltraGridRow, so worker
        /// threads, which hold only DataRows, can find the grid row to colour. Rebuilt after every
        /// search; Hashtable.Add throws if two rows share a key.
        /// </summary>
        private Hashtable siteWLKeyToRow = new Hashtable();

        /// <summary>
        /// Name of the bool column added to the search result; the Select expression "Checked=true"
        /// in btnRegenerate_Click repeats the literal, so a rename must change both.
        /// </summary>
        private string checkedColName = "Checked";
        private string suggestedEventColName = "Suggested Event";
        private string suggestedTransactionColName = "Suggested Transaction";

        /// <summary>
        /// Layout built by SetupLayout and loaded into the grid only while an export runs.
        /// </summary>
        UltraGridLayout tmpLayoutForExcelExport = null;
        public EventRegenerator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ignores fileName and returns a new, empty instance.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            return new EventRegenerator();
        }

        /// <summary>
        /// Runs the one-time setup: default dates, drop-down lists, filter grid editing,
        /// column-filter choices and date criteria, then sets the initial Search button state.
        /// </summary>
        private void EventRegenerator_Load(object sender, EventArgs e)
        {
            int recordCapInput = 7;

            // In the designer no service or configuration calls are made.
            if (DesignMode) return;
            // Both dates start at today, so the range is zero days: it passes the to-before-from
            // check here and the maximum-range check in searchBtn_Click.
            fromDate.Value = DateTime.Today;
            toDate.Value = DateTime.Today;

            // Single string column named Event; udd shows this table as a plain list.
            System.Data.DataTable eventsDt = new System.Data.DataTable();
            eventsDt.Columns.Add();
            eventsDt.Columns[0].DataType = typeof(string);
            eventsDt.Columns[0].ColumnName = "Event";
            // The data store instance is cast to ServiceWse to reach the type lists; sorting puts
            // the drop-down in alphabetical order.
            eventTypes = ((Velneto.RISr2.Datastore.WebReference.ServiceWse)Velneto.RISr2.Datastore.RISDataStore.getInstance()).GetEventTypes();
            Array.Sort(eventTypes);
            transactionTypes = ((Velneto.RISr2.Datastore.WebReference.ServiceWse)Velneto.RISr2.Datastore.RISDataStore.getInstance()).GetTransactionTypes();
            foreach (string item in eventTypes)
            {
                eventsDt.Rows.Add(new object[] { item });
            }

            System.Data.DataTable transactionDt = new System.Data.DataTable();
            transactionDt.Columns.Add();
            transactionDt.Columns[0].DataType = typeof(string);
            transactionDt.Columns[0].ColumnName = "Transaction";
            // Sorted before the rows are copied, so udd2 lists transactions alphabetically.
            transactionTypes = ((Velneto.RISr2.Datastore.WebReference.ServiceWse)Velneto.RISr2.Datastore.RISDataStore.getInstance()).GetTransactionTypes();
            Array.Sort(transactionTypes);
            foreach (string item in transactionTypes)
            {
                transactionDt.Rows.Add(new object[] { item });
            }

            // Marks the added rows unchanged before the tables are bound to the drop-downs.
            eventsDt.AcceptChanges();
            transactionDt.AcceptChanges();

            // Column headers are hidden so each drop-down shows a bare list of names.
            udd.DisplayLayout.Bands[0].ColHeadersVisible = false;
            udd.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
            udd.SetDataBinding(eventsDt, null);
            udd.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            udd.DropDownWidth = 0;


            udd2.SetDataBinding(transactionDt, null);
            udd2.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            udd2.DisplayLayout.Bands[0].ColHeadersVisible = false;
            udd2.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;

            udd.DropDownWidth = 0;

            // Filter holding one decimal condition, SITE_WORKLIST_KEY equal to -1; the query below
            // is used only for its column list, and its rows are never read.
            WorklistFilter emptyFilter = new WorklistFilter();
            WorklistFilter.FILTER_VALUERow filterRow = emptyFilter.FILTER_VALUE.NewFILTER_VALUERow();
            filterRow.COLUMN_NAME = "SITE_WORKLIST_KEY";
            filterRow.DECIMAL_VALUE = -1;
            filterRow.DATATYPE = "Decimal";
            emptyFilter.FILTER_VALUE.AddFILTER_VALUERow(filterRow);
            // The designer made the filter grid read-only; it becomes editable here so values can
            // be changed in place, and the Column cell is pinned read-only again so a row's column
            // name cannot be edited.
            grdFilterValues.ReadOnly = false;

            grdFilterValues.Columns["Column"].ReadOnly = true;

            // Turns a value cleared during editing into the literal "null", which
            // checkFilterValidity understands.
            grdFilterValues.CellEndEdit += grdFilterValues_CellEndEdit;


            #region Add Column pickers
            String EventRegenerationWLName = GUIConfiguration.getInstance().EventRegenerationWLName;
            // The worklist name comes from configuration, the same name that searchBtn_Click
            // queries, so the offered columns match the searched table.
            WorklistContainer row = RISDataStore.getInstance().getSiteWorklist(EventRegenerationWLName,
                recordCapInput, emptyFilter, 1);

            foreach (System.Data.DataColumn col in row.Worklist.Tables[0].Columns)
            {
                // Only decimal and string columns are offered, matching the two branches that
                // checkFilterValidity converts into filter rows; a column of any other type would
                // produce no filter.
                if (col.DataType == typeof(decimal) || col.DataType == typeof(string))
                {
                    // The item keeps the column's CLR type, which addFilterBtn_Click stores in the
                    // hidden Type cell of the filter grid.
                    ComboboxItem item = new ComboboxItem();
                    item.Text = col.ColumnName;
                    item.type = col.DataType;
                    cbxColumnFilter.Items.Add(item);

                }
            }
            #endregion


            // A criterion is listed only if its names are usable: a criterion without a table
            // needs a non-empty FieldName with no space, and one with a table also needs a
            // non-empty ConnectorFieldName, with no space in any of the names or in
            // DateManipulation.
            DateCriterion[] datecriteria = DateCriterionFactory.GetAllDateCriteria();
            foreach (DateCriterion criterion in datecriteria)
            {
                // A null or all-space TableName becomes empty here, so it takes the table-less
                // branch; for example, TableName "  " with FieldName "STUDY_DATE" is listed.
                string tableName = criterion.TableName != null ? criterion.TableName.Trim().ToUpper() : string.Empty;
                if (tableName.Equals(string.Empty))
                {
                    if (criterion.FieldName == null || criterion.FieldName.Equals(string.Empty) || criterion.FieldName.Contains(" ") ||
                        (criterion.DateManipulation != null && criterion.DateManipulation.Contains(" ")))
                    {
                        continue;
                    }
                }
                else if (criterion.TableName.Contains(" ") ||
                         criterion.FieldName == null || criterion.FieldName.Equals(string.Empty) || criterion.FieldName.Contains(" ") ||
                         criterion.ConnectorFieldName == null || criterion.ConnectorFieldName.Equals(string.Empty) || criterion.ConnectorFieldName.Contains(" ") ||
                         (criterion.DateManipulation != null && criterion.DateManipulation.Contains(" ")))
                {
                    continue;
                }
                // The display name is the only thing stored; searchBtn_Click passes it back to
                // DateCriterionFactory.GetValidator to get the criterion.
                this.cbxDateCriteria.Items.Add(criterion.DisplayName);
            }
            // With no usable criteria nothing is selected, and checkQueryValidity keeps Search
            // disabled.
            if (cbxDateCriteria.Items.Count > 0) cbxDateCriteria.SelectedIndex = 0;

            checkQueryValidity();
        }

        /// <summary>
        /// Any cell left null or empty after an edit gets the text "null", so the filter's Value
        /// cell never holds null when checkFilterValidity reads it.
        /// </summary>
        private void grdFilterValues_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell currentCell = ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (currentCell.Value == null || currentCell.Value.ToString() == string.Empty)
                currentCell.Value = "null";
        }

        #region CONTENT AREA OVERRIDES
        /// <summary>
        /// Makes every column activate-only, then re-enables editing on the checkbox and the two
        /// suggestion columns; the suggestion columns use the DropDownList style, so only values
        /// from udd and udd2 can be picked.
        /// </summary>
        void formatGrid()
        {
            for (int i = 0; i < gridEvents.DisplayLayout.Bands[0].Columns.Count; i++)
            {
                gridEvents.DisplayLayout.Bands[0].Columns[i].CellActivation = Activation.ActivateOnly;
            }
            gridEvents.DisplayLayout.Bands[0].Columns[checkedColName].CellActivation = Activation.AllowEdit;
            gridEvents.DisplayLayout.Bands[0].Columns[suggestedEventColName].CellActivation = Activation.AllowEdit;
            gridEvents.DisplayLayout.Bands[0].Columns[suggestedEventColName].Style = ColumnStyle.DropDownList;
            gridEvents.DisplayLayout.Bands[0].Columns[suggestedTransactionColName].CellActivation = Activation.AllowEdit;
            gridEvents.DisplayLayout.Bands[0].Columns[suggestedTransactionColName].Style = ColumnStyle.DropDownList;

        }

        /// <summary>
        /// Fires when a data source is bound in searchBtn_Click, after the extra columns have been
        /// added to the table; indexing them by name here would throw if they were missing.
        /// </summary>
        private void gridQueueEvents_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util.StandardUltraGridLayout.ApplyGridColumnResizeProperties(gridEvents);
            Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util.StandardUltraGridLayout.PerformColumnAutoResize(gridEvents);


            // The checkbox and the two suggestion columns are fixed headers at positions 0, 1 and
            // 2, so they stay visible when the grid scrolls sideways.
            e.Layout.UseFixedHeaders = true;
            e.Layout.Bands[0].Columns[checkedColName].Header.Fixed = true;
            e.Layout.Bands[0].Columns[checkedColName].Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            gridEvents.DisplayLayout.Bands[0].Columns[checkedColName].Header.SetVisiblePosition(0, false);
            // The empty caption also makes ultraGridExcelExporter1_CellExporting hide this column
            // in the exported sheet.
            gridEvents.DisplayLayout.Bands[0].Columns[checkedColName].Header.Caption = string.Empty;
            gridEvents.DisplayLayout.Bands[0].Columns[checkedColName].CellActivation = Activation.AllowEdit;


            // Reapplies the edit permissions each time the layout is initialized, with a single
            // click putting a cell into edit mode.
            gridEvents.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
            gridEvents.DisplayLayout.Override.AllowAddNew = AllowAddNew.Yes;
            gridEvents.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            gridEvents.DisplayLayout.Override.CellClickAction = CellClickAction.Edit;

            gridEvents.DisplayLayout.Bands[0].Columns[suggestedEventColName].ValueList = udd;
            gridEvents.DisplayLayout.Bands[0].Columns[suggestedTransactionColName].ValueList = udd2;

            gridEvents.DisplayLayout.Bands[0].Columns[suggestedEventColName].Header.Fixed = true;
            gridEvents.DisplayLayout.Bands[0].Columns[suggestedTransactionColName].Header.Fixed = true;
            gridEvents.DisplayLayout.Bands[0].Columns[suggestedEventColName].Header.SetVisiblePosition(1, false);
            gridEvents.DisplayLayout.Bands[0].Columns[suggestedTransactionColName].Header.SetVisiblePosition(2, false);

            e.Layout.Bands[0].Columns[suggestedEventColName].Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            e.Layout.Bands[0].Columns[suggestedTransactionColName].Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            foreach (UltraGridColumn col in gridEvents.DisplayLayout.Bands[0].Columns)
            {
                // Hides the RNUM column and every column whose key ends in _KEY or _FLAGSET, plus
                // LAST_UPDATE_DATE and PERMISSION_LEVEL; these columns stay in the table and are
                // still read during regeneration.
                if (col.Key.Equals("RNUM"))
                {
                    e.Layout.Bands[0].Columns["RNUM"].Hidden = true;
                }

                if (col.Key.EndsWith("_KEY") || col.Key.EndsWith("_FLAGSET") || col.Key.Equals("LAST_UPDATE_DATE") || col.Key.Equals("PERMISSION_LEVEL"))
                {
                    e.Layout.Bands[0].Columns[col.Key].Hidden = true;
                }
                // Row filtering is turned off for date columns, leaving the date range as the only
                // date filter.
                if (col.DataType.Name == "DateTime")
                {
                    col.AllowRowFiltering = DefaultableBoolean.False;
                }
                // Types are compared by full name: numeric columns get Equals, GreaterThan and
                // LessThan with Equals as default, and string columns get StartsWith and Contains
                // with StartsWith as default.
                if (col.DataType.ToString() == "System.Int32" || col.DataType.ToString() == "System.Decimal")
                {
                    col.FilterOperatorDropDownItems = (FilterOperatorDropDownItems.Equals | FilterOperatorDropDownItems.GreaterThan | FilterOperatorDropDownItems.LessThan);
                    col.FilterOperatorDefaultValue = FilterOperatorDefaultValue.Equals;
                }
                else if (col.DataType.ToString() == "System.String")
                {
                    col.FilterOperatorDropDownItems = (FilterOperatorDropDownItems.StartsWith | FilterOperatorDropDownItems.Contains);
                    col.FilterOperatorDefaultValue = FilterOperatorDefaultValue.StartsWith;
                }
            }

        }



        /// <summary>
        /// Opens the column picker menu only for a right-click whose hit element sits inside a
        /// column header.
        /// </summary>
        private void gridQueueEvents_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                UIElement clickedElement = gridEvents.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
                if (clickedElement.Parent is HeaderUIElement)
                {
                    cmsColumnPicker.Show(gridEvents, e.Location);
                }

            }
        }


        /// <summary>
        /// Shows a chooser listing hidden columns of band 0 and shows it again, after a warning,
        /// for as long as every column is hidden. For example, if the user hides the last visible
        /// column and closes the dialog, the loop finds no visible column, warns, and reopens the
        /// chooser.
        /// </summary>
        private void columnPickerMenuItem_Click(object sender, EventArgs e)
        {
            ColumnChooserDialog diag = new ColumnChooserDialog(1);
            UltraGridColumnChooser chooser = diag.ColumnChooserControl;
            bool hidden = false;

            diag.Size = new Size(150, 260);
            diag.Text = "Column Picker";
            chooser.Style = ColumnChooserStyle.HiddenColumnsOnly;
            chooser.MultipleBandSupport = MultipleBandSupport.SingleBandOnly;
            do
            {
                if (hidden)
                    MessageBoxCS.Show("Must choose at least one column to display.", "Column Picker",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                chooser.SourceGrid = gridEvents;
                chooser.CurrentBand = gridEvents.DisplayLayout.Bands[0];
                diag.StartPosition = FormStartPosition.CenterParent;
                diag.ShowDialog();
                hidden = true;
                foreach (UltraGridColumn col in gridEvents.DisplayLayout.Bands[0].Columns)
                {
                    if (!col.Hidden)
                    {
                        hidden = false;
                        break;
                    }

                }
            } while (hidden);
        }
        #endregion

        /// <summary>
        /// Loads the whole chosen file into the value box unchanged; splitting on commas happens
        /// later in checkFilterValidity, so a file containing "12,34" becomes two filter values
        /// once added and searched.
        /// </summary>
        private void fromCSVFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();

            // Set filter options and filter index.
            open.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            open.FilterIndex = 2;
            open.RestoreDirectory = true;

            if (open.ShowDialog() == DialogResult.OK)
            {
                //Create an instance of StreamReader to read from a file.
                using (StreamReader sr = new StreamReader(open.FileName, Encoding.GetEncoding("windows-1255")))
                {
                    try
                    {
                        // Read the stream to a string.
                        String line = sr.ReadToEnd();
                        extraFilterValue.Text = line;
                    }
                    catch (Exception)
                    {
                        MessageBoxCS.Show("Error in parsing csv file", DisplayName);
                    }
                }
            }
        }

        #region Search Events

        /// <summary>
        /// Adds a filter row only when a column is chosen; an empty value is stored as "null". The
        /// value text keeps any commas, and the hidden Type cell gets the column's System.Type.
        /// </summary>
        private void addFilterBtn_Click(object sender, EventArgs e)
        {
            if (cbxColumnFilter.SelectedIndex < 0)
                return;
            if (extraFilterValue.Text == string.Empty)
                grdFilterValues.Rows.Add(new object[] { cbxColumnFilter.Text, "null", ((ComboboxItem)cbxColumnFilter.SelectedItem).type });
            else
                grdFilterValues.Rows.Add(new object[] { cbxColumnFilter.Text, extraFilterValue.Text, ((ComboboxItem)cbxColumnFilter.SelectedItem).type });

            // Clearing the box lets the next value be typed without leftover text.
            extraFilterValue.Text = string.Empty;
        }

        private void date_ValueChanged(object sender, EventArgs e)
        {
            checkQueryValidity();
        }
        /// <summary>
        /// Search is enabled only when the to date is not before the from date and a date criterion
        /// is selected; for example, from the 5th to the 3rd disables it. The maximum range is
        /// checked later, in searchBtn_Click.
        /// </summary>
        void checkQueryValidity()
        {
            bool valid = true;

            if ((DateTime)toDate.Value < (DateTime)fromDate.Value)
            {
                valid = false;
            }
            if (cbxDateCriteria.SelectedIndex < 0)
            {
                valid = false;
            }
            searchBtn.Enabled = valid;
        }

        /// <summary>
        /// Builds one FILTER_VALUE row per non-blank comma-separated piece of each filter grid
        /// value, and returns null after a message at the first decimal that fails to parse. For
        /// example, column ORDER_KEY with value "12, null, ,abc" yields ORDER_KEY=12, then a row
        /// named *ORDER_KEY, skips the blank piece, and fails on "abc", so the whole filter is
        /// discarded.
        /// </summary>
        private WorklistFilter checkFilterValidity()
        {

            //array of filters
            WorklistFilter worklistFilter = new WorklistFilter();
            #region Check Filter Validity
            foreach (DataGridViewRow row in grdFilterValues.Rows)
            {
                string[] values = row.Cells["Value"].Value.ToString().Split(',');
                // The Type cell holds the System.Type stored by addFilterBtn_Click, so a direct
                // cast and reference comparison pick the branch.
                if ((Type)row.Cells["Type"].Value == typeof(decimal))
                {
                    foreach (string val in values)
                    {
                        if (val.Trim() != string.Empty)
                        {
                            try
                            {
                                WorklistFilter.FILTER_VALUERow filterRow = worklistFilter.FILTER_VALUE.NewFILTER_VALUERow();

                                // The literal "null" becomes a row whose column name is prefixed
                                // with "*" and which carries no value.
                                if (val.Trim() == "null")
                                {
                                    filterRow.COLUMN_NAME = "*" + row.Cells["Column"].Value.ToString();
                                }
                                else
                                {
                                    // The first Parse only validates; any exception jumps to the
                                    // catch before the row is added, so a bad value leaves no
                                    // partial row.
                                    decimal.Parse(val.Trim());
                                    filterRow.COLUMN_NAME = row.Cells["Column"].Value.ToString();
                                    filterRow.DECIMAL_VALUE = decimal.Parse(val.Trim());
                                }
                                filterRow.DATATYPE = typeof(decimal).ToString();
                                worklistFilter.FILTER_VALUE.AddFILTER_VALUERow(filterRow);
                            }
                            catch (Exception)
                            {
                                MessageBoxCS.Show(
                                    string.Format(GUIIntercept.ApplyTranslation("Failed to parse filter value of column {0}. Make sure values entered match the column type."), row.Cells["Column"].Value.ToString()), DisplayName,
                                    MessageBoxButtons.OK, MessageBoxExIcon.Exclamation, false);
                                return null;
                            }
                        }
                    }
                }
                else if ((Type)row.Cells["Type"].Value == typeof(string))
                {
                    foreach (string val in values)
                    {
                        if (val.Trim() != string.Empty)
                        {
                            WorklistFilter.FILTER_VALUERow filterRow = worklistFilter.FILTER_VALUE.NewFILTER_VALUERow();

                            if (val.Trim() == "null")
                            {
                                filterRow.COLUMN_NAME = "*" + row.Cells["Column"].Value.ToString();
                            }
                            else
                            {
                                filterRow.COLUMN_NAME = row.Cells["Column"].Value.ToString();
                                // String values are uppercased and get "%" appended; for example,
                                // "smi" becomes "SMI%".
                                filterRow.STRING_VALUE = val.Trim().ToUpper() + "%";
                            }
                            filterRow.DATATYPE = typeof(string).ToString();
                            worklistFilter.FILTER_VALUE.AddFILTER_VALUERow(filterRow);
                        }
                    }
                }
            }
            #endregion

            return worklistFilter;
        }

        /// <summary>
        /// Builds the filter, checks the date range, queries the worklist, adds the working columns
        /// with suggested defaults, binds the grid and rebuilds the key-to-row map.
        /// </summary>
        private void searchBtn_Click(object sender, EventArgs e)
        {
            WorklistFilter newFilter = checkFilterValidity();
            if (newFilter == null)
            {
                return;
            }

            string workListName = GUIConfiguration.getInstance().EventRegenerationWLName;
            int maxDateRange = GUIConfiguration.getInstance().EventRegenerationMaxDateRange;

            // Equal to the maximum is allowed: with a maximum of 7, day 1 to day 8 (7.0 days)
            // passes and day 1 to day 9 (8.0 days) is rejected; time parts of the picker values
            // count as fractional days.
            if (((DateTime)toDate.Value).Subtract((DateTime)fromDate.Value).TotalDays > maxDateRange)
            {
                MessageBoxCS.Show(
                    string.Format(GUIIntercept.ApplyTranslation("The date criterion range is limited to {0} days. Please change the date range and then try again."), maxDateRange), DisplayName, MessageBoxButtons.OK, MessageBoxExIcon.Information, false);
                return;
            }


            // Looks the criterion up by the display name that Load added to the combo.
            DateCriterion dateCriterion = DateCriterionFactory.GetValidator(cbxDateCriteria.SelectedItem.ToString());

            try
            {
                wlContainer = WorklistContainer.getWorklistContainer(
                    ((ServiceWse)RISDataStore.getInstance()).BinaryWLC_RetrieveEventListForRegeneration(workListName, dateCriterion, (DateTime)fromDate.Value, (DateTime)toDate.Value, newFilter));
            }
            catch (Exception exc)
            {
                // A row-count overflow from the server is recognised by reading the text between
                // these tags in the exception message; if either tag is missing or out of order,
                // the exception is rethrown unchanged.
                string startTag = "<ExceptionMessage>";
                string endTag = "</ExceptionMessage>";
                int start = exc.Message.IndexOf(startTag);
                int end = exc.Message.IndexOf(endTag);
                if (start < 0 || end < start + startTag.Length)
                    throw;
                start += startTag.Length;
                string serverExceptionMessage = exc.Message.Substring(start, end - start);

                if (serverExceptionMessage.Contains("Maximum number of rows exceeded:"))
                {
                    // Takes the text after the first colon of the server message as the row count;
                    // for example, "Maximum number of rows exceeded:5200" gives 5200. The message
                    // shows the configured maximum, not a figure from the server.
                    int rows = int.Parse(serverExceptionMessage.Substring(serverExceptionMessage.IndexOf(':') + 1));

                    MessageBoxCS.Show(
                        String.Format(GUIIntercept.ApplyTranslation("Maximum rows for event regeneration is {0}. Query returned {1} rows. Please refine your query and try again."),
                        GUIConfiguration.getInstance().EventRegenerationMaxQueriedRows,
                        rows), DisplayName, MessageBoxButtons.OK, MessageBoxExIcon.Information, false);
                    return;
                }
                else
                    throw;
            }
            //genrate the checkbox column
            DataColumn checkedColumn = new DataColumn(checkedColName, typeof(bool));
            // New rows start unchecked; all four columns are added before the table is bound,
            // because binding raises InitializeLayout, which indexes them by name.
            checkedColumn.DefaultValue = false;
            wlContainer.Worklist.Tables[0].Columns.Add(checkedColumn);

            //generate the column for suggestion
            DataColumn suggestedEventCol = new DataColumn(suggestedEventColName, typeof(string));
            wlContainer.Worklist.Tables[0].Columns.Add(suggestedEventCol);
            DataColumn suggestedTransactionCol = new DataColumn(suggestedTransactionColName, typeof(string));
            wlContainer.Worklist.Tables[0].Columns.Add(suggestedTransactionCol);

            // Filled with Success or Failure by the regeneration workers through the grid row.
            DataColumn regenerationStatusCol = new DataColumn("Regeneration Status", typeof(string));
            wlContainer.Worklist.Tables[0].Columns.Add(regenerationStatusCol);


            gridEvents.DisplayLayout.Override.AllowAddNew = AllowAddNew.Yes;
            gridEvents.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            gridEvents.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;


            // A configured default is used only if it names a member of EventType or
            // TransactionType; otherwise a fixed name is used. For example, a configured report
            // event that is not an EventType member falls back to ReportUpdated.
            bool succeeded1 = Enum.IsDefined(typeof(EventType), GUIConfiguration.getInstance().EventRegenerationReportDefaultEvent);
            string reportEventDefault = succeeded1 ? GUIConfiguration.getInstance().EventRegenerationReportDefaultEvent : "ReportUpdated";

            bool succeeded2 = Enum.IsDefined(typeof(TransactionType), GUIConfiguration.getInstance().EventRegenerationReportDefaultTransaction);
            string reportTransactionDefault = succeeded2 ? GUIConfiguration.getInstance().EventRegenerationReportDefaultTransaction : "ReportUpdated";

            bool succeeded3 = Enum.IsDefined(typeof(EventType), GUIConfiguration.getInstance().EventRegenerationPPSDefaultEvent);
            string ppsEventDefault = succeeded3 ? GUIConfiguration.getInstance().EventRegenerationPPSDefaultEvent : "PPSUpdated";

            bool succeeded4 = Enum.IsDefined(typeof(TransactionType), GUIConfiguration.getInstance().EventRegenerationPPSDefaultTransaction);
            string ppsTransactionDefault = succeeded4 ? GUIConfiguration.getInstance().EventRegenerationPPSDefaultTransaction : "PPSUpdated";

            bool succeeded5 = Enum.IsDefined(typeof(EventType), GUIConfiguration.getInstance().EventRegenerationSPSDefaultEvent);
            string spsEventDefault = succeeded5 ? GUIConfiguration.getInstance().EventRegenerationSPSDefaultEvent : "StudyUpdated";

            bool succeeded6 = Enum.IsDefined(typeof(TransactionType), GUIConfiguration.getInstance().EventRegenerationSPSDefaultTransaction);
            string spsTransactionDefault = succeeded6 ? GUIConfiguration.getInstance().EventRegenerationSPSDefaultTransaction : "SPSUpdated";

            bool succeeded7 = Enum.IsDefined(typeof(EventType), GUIConfiguration.getInstance().EventRegenerationOrderDefaultEvent);
            string orderEventDefault = succeeded7 ? GUIConfiguration.getInstance().EventRegenerationOrderDefaultEvent : "OrderUpdated";

            bool succeeded8 = Enum.IsDefined(typeof(TransactionType), GUIConfiguration.getInstance().EventRegenerationOrderDefaultTransaction);
            string orderTransactionDefault = succeeded8 ? GUIConfiguration.getInstance().EventRegenerationOrderDefaultTransaction : "OrderUpdated";

            // Picks defaults by the first non-empty key in the order REPORT_KEY, PPS_KEY, SPS_ID;
            // otherwise order defaults apply. A row with both a report and a PPS key gets the
            // report pair; DBNull prints as empty, so it counts as absent.
            foreach (DataRow row in wlContainer.Worklist.Tables[0].Rows)
            {
                if (!row["REPORT_KEY"].ToString().Trim().Equals(string.Empty))
                {
                    row[suggestedEventColName] = reportEventDefault;
                    row[suggestedTransactionColName] = reportTransactionDefault;
                }
                else if (!row["PPS_KEY"].ToString().Trim().Equals(string.Empty))
                {
                    row[suggestedEventColName] = ppsEventDefault;
                    row[suggestedTransactionColName] = ppsTransactionDefault;
                }
                else if (!row["SPS_ID"].ToString().Trim().Equals(string.Empty))
                {
                    row[suggestedEventColName] = spsEventDefault;
                    row[suggestedTransactionColName] = spsTransactionDefault;
                }
                else
                {
                    row[suggestedEventColName] = orderEventDefault;
                    row[suggestedTransactionColName] = orderTransactionDefault;
                }
            }

            // Binding raises gridQueueEvents_InitializeLayout for the new table.
            gridEvents.DataSource = wlContainer.Worklist;
            lblRowCount.Text = string.Format(GUIIntercept.ApplyTranslation("{0} rows", true), gridEvents.Rows.Count);
            siteWLKeyToRow.Clear();
            foreach (UltraGridRow row in gridEvents.Rows)
            {
                // The cast to decimal throws if SITE_WORKLIST_KEY is DBNull or not decimal, and a
                // repeated key makes Add throw.
                siteWLKeyToRow.Add((decimal)row.Cells["SITE_WORKLIST_KEY"].Value, row);
            }
            // Runs after binding so the activation rules apply to the new columns.
            formatGrid();
        }
        #endregion

        #region Control Events

        private void cbxDateCriteria_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkQueryValidity();
        }

        private void btnResetFilter_Click(object sender, EventArgs e)
        {
            if (grdFilterValues.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in grdFilterValues.SelectedRows)
                {
                    grdFilterValues.Rows.Remove(row);
                }
            }
        }

        /// <summary>
        /// Sets the flag on the DataTable rows, which the bound grid then shows; rows hidden by the
        /// grid's row filter are checked too, and all of them are regenerated.
        /// </summary>
        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            if (wlContainer != null && wlContainer.Worklist != null)
            {
                foreach (System.Data.DataRow row in wlContainer.Worklist.Tables[0].Rows)
                {
                    row[checkedColName] = true;
                }

            }
        }

        private void btnUncheckAll_Click(object sender, EventArgs e)
        {
            if (wlContainer != null && wlContainer.Worklist != null)
            {
                foreach (System.Data.DataRow row in wlContainer.Worklist.Tables[0].Rows)
                {
                    row[checkedColName] = false;
                }

            }
        }

        /// <summary>
        /// Whenever a drop-down cell opens, the Suggested Transaction column is resized to its
        /// content, whichever of the two list columns was clicked.
        /// </summary>
        private void gridEvents_BeforeCellListDropDown(object sender, CancelableCellEventArgs e)
        {
            UltraDropDown dd = e.Cell.ValueListResolved as UltraDropDown;

            if (dd != null)
            {
                gridEvents.DisplayLayout.Bands[0].Columns[suggestedTransactionColName].PerformAutoResize();
            }
        }

        /// <summary>
        /// After a list closes, both suggestion columns are resized to fit the value just picked.
        /// </summary>
        private void gridEvents_AfterCellListCloseUp(object sender, CellEventArgs e)
        {
            UltraDropDown dd = e.Cell.ValueListResolved as UltraDropDown;

            if (dd != null)
            {
                gridEvents.DisplayLayout.Bands[0].Columns[suggestedTransactionColName].PerformAutoResize();
                gridEvents.DisplayLayout.Bands[0].Columns[suggestedEventColName].PerformAutoResize();
            }
        }

        /// <summary>
        /// The same button starts a run when none is in progress and requests a stop otherwise.
        /// </summary>
        private void btnRegenerate_Click(object sender, EventArgs e)
        {
            // Nothing to do until a search has returned at least one row.
            if (wlContainer == null || wlContainer.Worklist == null || wlContainer.Worklist.Tables.Count == 0 || wlContainer.Worklist.Tables[0].Rows.Count == 0)
                return;
            if (!mbInProgress)
            {
                // The checked rows are captured on the UI thread before the task starts; because
                // the editable columns are disabled below, later changes cannot alter the running
                // set.
                DataRow[] rows = wlContainer.Worklist.Tables[0].Select("Checked=true");
                if (rows.Length == 0) return;

                atLeastOneFailed = false;
                operationStopped = false;

                mbInProgress = true;

                // Search inputs, bulk check buttons and the editable columns are locked so the
                // table cannot change under the workers.
                ugbItemsSearch.Enabled = false;
                btnCheckAll.Enabled = false;
                btnUncheckAll.Enabled = false;

                gridEvents.DisplayLayout.Bands[0].Columns[checkedColName].CellActivation = Activation.Disabled;
                gridEvents.DisplayLayout.Bands[0].Columns[suggestedEventColName].CellActivation = Activation.Disabled;
                gridEvents.DisplayLayout.Bands[0].Columns[suggestedTransactionColName].CellActivation = Activation.Disabled;

                btnRegenerate.Text = GUIIntercept.ApplyTranslation("Stop");

                cts = new System.Threading.CancellationTokenSource();
                po = new System.Threading.Tasks.ParallelOptions();
                po.CancellationToken = cts.Token;
                // The configured value becomes the cap on concurrent posts; ParallelOptions
                // accepts -1 for no limit and throws on 0 or values below -1.
                po.MaxDegreeOfParallelism = GUIConfiguration.getInstance().EventRegenerationMaxParallelOperations;

                // The task is created unstarted and started only after all shared state is set, so
                // the UI thread stays free while the posts run on the thread pool.
                System.Threading.Tasks.Task t = new System.Threading.Tasks.Task(() =>
                {
                    try
                    {
                        System.Threading.Tasks.Parallel.ForEach(rows, po, (row) =>
                        {
                            #region Regenerate
                            // Each iteration checks the token first; after Cancel,
                            // Parallel.ForEach starts no new rows and ends with
                            // OperationCanceledException, while posts already running still finish
                            // and report.
                            po.CancellationToken.ThrowIfCancellationRequested();

                            string eventName = row[suggestedEventColName].ToString();
                            string transactionName = row[suggestedTransactionColName].ToString();
                            // Patient and order keys are unboxed directly and must be non-null
                            // decimals; an empty SPS_ID, PPS_KEY or REPORT_KEY is sent as -1.
                            decimal personKey = (decimal)row["PATIENT_PERSON_KEY"];
                            decimal orderKey = (decimal)row["ORDER_KEY"];
                            decimal spsNumber = row["SPS_ID"].ToString().Trim() != string.Empty ? (decimal)row["SPS_ID"] : -1;
                            decimal ppsKey = row["PPS_KEY"].ToString().Trim() != string.Empty ? (decimal)row["PPS_KEY"] : -1;
                            decimal reportKey = row["REPORT_KEY"].ToString().Trim() != string.Empty ? (decimal)row["REPORT_KEY"] : -1;
                            decimal siteWLKey = (decimal)(row["SITE_WORKLIST_KEY"]);
                            try
                            {
                                ((ServiceWse)RISDataStore.getInstance()).PostTransaction(eventName, transactionName, personKey, orderKey, spsNumber, ppsKey, reportKey);
                                // Grid rows may only be touched on the UI thread, so the colour
                                // and status are posted with BeginInvoke and found through
                                // siteWLKeyToRow by the captured key.
                                gridEvents.BeginInvoke(new MethodInvoker(() =>
                                {
                                    ((UltraGridRow)siteWLKeyToRow[siteWLKey]).Appearance.BackColor = Color.LightGreen;
                                    ((UltraGridRow)siteWLKeyToRow[siteWLKey]).Cells["Regeneration Status"].Value = "Success";
                                }));

                            }
                            catch
                            {
                                gridEvents.BeginInvoke(new MethodInvoker(() =>
                                {
                                    ((UltraGridRow)siteWLKeyToRow[siteWLKey]).Appearance.BackColor = Color.Red;
                                    ((UltraGridRow)siteWLKeyToRow[siteWLKey]).Cells["Regeneration Status"].Value = "Failure";
                                }));
                                atLeastOneFailed = true;
                            }
                            #endregion Regenerate
                        });
                    }
                    catch (OperationCanceledException)
                    { 
                        // do nothing here
                    }
                    finally
                    {
                        // Runs after a complete, cancelled or failed loop, so the button always
                        // returns to Regenerate mode.
                        mbInProgress = false;

                        // Posted after every row update this run queued, so the row colours are in
                        // place before the summary message appears.
                        gridEvents.BeginInvoke(new MethodInvoker(() =>
                        {
                            ugbItemsSearch.Enabled = true;
                            btnCheckAll.Enabled = true;
                            btnUncheckAll.Enabled = true;
                            // Re-enables the button that the Stop path disabled.
                            btnRegenerate.Enabled = true;


                            gridEvents.DisplayLayout.Bands[0].Columns[checkedColName].CellActivation = Activation.AllowEdit;
                            gridEvents.DisplayLayout.Bands[0].Columns[suggestedEventColName].CellActivation = Activation.AllowEdit;
                            gridEvents.DisplayLayout.Bands[0].Columns[suggestedTransactionColName].CellActivation = Activation.AllowEdit;
                            btnRegenerate.Text = GUIIntercept.ApplyTranslation("Regenerate");

                            // Failures take priority; a stopped run without failures shows no
                            // message.
                            if (atLeastOneFailed)
                            {
                                MessageBoxCS.Show("At least one of the events failed to regenerate. For further details, please see log viewer.", DisplayName, MessageBoxButtons.OK, MessageBoxExIcon.Information);
                            }
                            else if (!operationStopped)
                            {
                                MessageBoxCS.Show("All selected events regenerated successfully.", DisplayName, MessageBoxButtons.OK, MessageBoxExIcon.Success);
                            }
                        }));
                    }
                });
                t.Start();
            }
            else
            {
                // The button stays disabled until the finally block re-enables it, and the stop
                // flag is set before Cancel so the finally block sees it.
                btnRegenerate.Enabled = false;
                operationStopped = true;
                cts.Cancel();
            }
        }
        #endregion

        #region exportToExcel
        /// <summary>
        /// Asks for a file and whether to open it, loads an export layout into the grid, exports,
        /// and restores the previous layout even if the export throws.
        /// </summary>
        private void exportToExcelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter UltraGridExcelExporter1 = new UltraGridExcelExporter();
            UltraGridExcelExporter1.BeginExport += new BeginExportEventHandler(ultraGridExcelExporter1_BeginExport);
            UltraGridExcelExporter1.CellExporting += new CellExportingEventHandler(ultraGridExcelExporter1_CellExporting);

            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "XLS|*.xls";
            if (save.ShowDialog() == DialogResult.OK)
            {
                // Copy of the current layout, loaded back after the export.
                Infragistics.Win.UltraWinGrid.UltraGridLayout oldLayout = gridEvents.DisplayLayout.Bands[0].Layout.Clone();

                string outputPath = save.FileName;

                bool viewFile = false;

                if (MessageBoxCS.Show(string.Format(GUIIntercept.ApplyTranslation("Would you like to view the Excel file?"), outputPath),
                    "Vue RIS", MessageBoxButtons.YesNo, false) == DialogResult.Yes)
                {
                    viewFile = true;
                }

                //create a layout that can be modified without modifing the base layout of the grid
                tmpLayoutForExcelExport = SetupLayout();
                //export the data using the modified layout
                gridEvents.DisplayLayout.Bands[0].Layout.Load(tmpLayoutForExcelExport, PropertyCategories.All);
                try
                {
                    // BeginExport and CellExporting are attached above so they format the sheet
                    // during this call.
                    UltraGridExcelExporter1.Export(gridEvents, outputPath);
                }
                finally
                {
                    //clean up
                    gridEvents.DisplayLayout.Bands[0].Layout.Load(oldLayout, PropertyCategories.All);
                    // SetupLayout turned app styling off for the export; it is turned back on
                    // here.
                    gridEvents.UseAppStyling = true;
                    UltraGridExcelExporter1.BeginExport -= new BeginExportEventHandler(ultraGridExcelExporter1_BeginExport);
                    UltraGridExcelExporter1.CellExporting -= new CellExportingEventHandler(ultraGridExcelExporter1_CellExporting);
                    UltraGridExcelExporter1.Dispose();
                }
                if (viewFile)
                {
                    // Opens the saved file with the program associated with its extension.
                    Process p = Process.Start(outputPath);
                }
            }
        }

        /// <summary>
        /// Clones the grid layout, copies the sort order and group-by state and the visible column
        /// widths from the live grid, and gives hidden columns zero width and zero maximum width.
        /// </summary>
        private UltraGridLayout SetupLayout()
        {
            try
            {
                UltraGridLayout layout = new UltraGridLayout();
                layout = gridEvents.DisplayLayout.Bands[0].Layout.Clone();
                IEnumerator ie = gridEvents.DisplayLayout.Bands[0].SortedColumns.GetEnumerator();
                UltraGridColumn ugCol;
                //Check the sortType for each column and apply it to the layout object so it can be applied to the grid layout
                while (ie.MoveNext())
                {

                    ugCol = (UltraGridColumn)ie.Current;
                    bool isGroupByColumn = false;
                    if (ugCol.IsGroupByColumn)
                    {
                        isGroupByColumn = true;
                    }

                    // Ascending columns are added with descending false; any other indicator is
                    // added as descending.
                    if (ugCol.SortIndicator == SortIndicator.Ascending)
                    {
                        layout.Bands[0].SortedColumns.Add(layout.Bands[0].Columns[ugCol.Index], false, isGroupByColumn);
                    }
                    else
                    {
                        layout.Bands[0].SortedColumns.Add(layout.Bands[0].Columns[ugCol.Index], true, isGroupByColumn);
                    }
                }

                //save hidden columns to be removed after the width for the non-hidden columns has been copied from the display grid
                List<UltraGridColumn> hiddenColumns = new List<UltraGridColumn>();
                // Hidden columns are only collected during the width copy and zeroed afterwards,
                // leaving the visible columns' widths in place.
                foreach (UltraGridColumn col in layout.Bands[0].Columns)
                {
                    if (col.Hidden)
                    {
                        hiddenColumns.Add(col);
                        continue;
                    }
                    // Columns are matched by Index, relying on the clone keeping the live grid's
                    // column order.
                    layout.Bands[0].Columns[col.Index].Width = gridEvents.DisplayLayout.Bands[0].Columns[col.Index].Width;
                }
                //Hide the hidden columns
                foreach (UltraGridColumn col in hiddenColumns)
                {
                    layout.Bands[0].Columns[col.Index].Width = 0;
                    layout.Bands[0].Columns[col.Index].MaxWidth = 0;
                }
                layout.Bands[0].HeaderVisible = true;
                // App styling is turned off on the live grid during export and restored in the
                // caller's finally block.
                gridEvents.UseAppStyling = false;

                return layout;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void ultraGridExcelExporter1_BeginExport(object sender, BeginExportEventArgs e)
        {
            // Makes the worksheet row at index 1 bold; worksheet rows are zero-based, so this is
            // the second row.
            e.CurrentWorksheet.Rows[1].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
        }

        /// <summary>
        /// Hides sheet columns whose grid caption is empty, which is the checkbox column. For other
        /// columns except the first, the sheet width becomes 50 times the grid width, for example
        /// 80 becomes 4000, once a cell with a value longer than one character arrives; decimal
        /// columns also get the format "0".
        /// </summary>
        private void ultraGridExcelExporter1_CellExporting(object sender, CellExportingEventArgs e)
        {
            //show or hide the header as appropriate
            if (e.GridColumn.Header.Caption == "")
            {
                e.CurrentWorksheet.Columns[e.CurrentColumnIndex].Hidden = true;
            }
            else
            {
                //Scale up the column widths from pixels to something fittable
                if (e.CurrentColumnIndex != 0)
                {
                    int newColumnWidth = e.GridColumn.Width * 50;
                    if (e.GridColumn.Width > 20)
                    {
                        if (e.Value != null)
                        {
                            if (e.Value.ToString().Length > 1)
                            {
                                // The first qualifying cell sets the width, and later cells in the
                                // same column find it equal and skip the work.
                                if (e.CurrentWorksheet.Columns[e.CurrentColumnIndex].Width != newColumnWidth)
                                {
                                    // Check if the column type is a decimal
                                    if (e.GridColumn.DataType.Equals(typeof(decimal)))
                                    {
                                        // Remove extra decimals
                                        IWorksheetCellFormat tempCellFormat = e.CurrentWorksheet.Columns[e.CurrentColumnIndex].CellFormat;
                                        tempCellFormat.FormatString = "0";
                                    }
                                    e.CurrentWorksheet.Columns[e.CurrentColumnIndex].Width = newColumnWidth;
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

    }



}
