/*
 * A modal Windows Forms dialog that shows the data dictionary table in an Infragistics grid. It
 * lets the user add, edit, delete and save column definitions, and hands chosen rows back to the
 * caller through SelectedRowsDS. The constructor calls RefreshData, which loads the dataset from
 * the RISDataStore singleton, sets column defaults, styles the grid through InitializeGrid and
 * binds it, and binding runs ultraGrid1_InitializeLayout to set up the editors. Cell edits are
 * tracked in _columnsChanged to switch Save and Select. BeforeExitEditMode adjusts related cells
 * and calls ValidateDataRowCell, whose column errors IsValid checks before any save or select.
 * Closing the form goes through the same unsaved-changes prompt as the Cancel button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.Controls.Grids;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.UI.Utils;
using DataRow = System.Data.DataRow;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets
{
    /// <summary>
    /// The dialog ends with DialogResult.OK after rows are picked, or after a save that added
    /// exactly one new row; callers then read SelectedRowsDS.
    /// </summary>
    public class DataDictionaryLookupFields : Form
    {
        /// <summary>
        /// Keys of edited cells in the form "columnIndex-rowIndex", for example "2-5" for column 2
        /// of row 5; the list is non-empty while any cell text differs from its original value.
        /// </summary>
        List<string> _columnsChanged = new List<string>();
        /// <summary>
        /// The dataset bound to the grid; RefreshData reloads this same instance, so its
        /// DATA_DICTIONARY table stays the same object across saves.
        /// </summary>
        DataDictionary dsDataDictionary = new DataDictionary();
        /// <summary>
        /// Set true by ultraGrid_Error and at the start of ValidateDataRowCell, and back to false
        /// only when a validated cell passes every check.
        /// </summary>
        private bool mDataError = false;
        /// <summary>
        /// Set by btnCancel_Click when the user answers Cancel to the save prompt; the FormClosing
        /// handler reads it to stop the close.
        /// </summary>
        private bool mCloseAborted = false;
        /// <summary>
        /// Output of the dialog: SelectActiveRows clears it and refills it, and btnSave_Click adds
        /// the single new row of a one-row save.
        /// </summary>
        private DataDictionary mSelectedRowsDS = new DataDictionary();
        /// <summary>
        /// Supplies the local lookup table name that AddBlank compares against.
        /// </summary>
        LocalLookupTable dsLLT = new LocalLookupTable();
        /// <summary>
        /// Comma-joined lists filled by ultraGrid1_InitializeLayout in the same order, so the nth
        /// entries of mParentTable, mFKColumnName and mParentTableCol describe the same foreign-key
        /// column.
        /// </summary>
        private string mParentTable = "";
        private string mFKColumnName = "";
        private string mParentTableCol = "";
        /// <summary>
        /// True once any grid column matched a foreign-key entry during the last layout
        /// initialization.
        /// </summary>
        private bool mMatch = false;
        /// <summary>
        /// Location of the last mouse press inside the grid, in grid client coordinates.
        /// </summary>
        private Point mPoint = new Point(0, 0);
        /// <summary>
        /// The data row under the mouse pointer; null when the pointer is off a row or over the
        /// template add-row.
        /// </summary>
        UltraGridRow curRow = null;

        /// <summary>
        /// default constructor for the fields dataset
        /// </summary>
        public DataDictionaryLookupFields()
        {
            // InitializeComponent has to run first because RefreshData uses btnSave, btnSelect,
            // myGrid and contextMenuStrip1.
            InitializeComponent();
            // RefreshData sets the grid's DataSource, which raises InitializeLayout, so the bound
            // columns exist by the time the lines below look them up by key.
            RefreshData();
            StandardUltraGridLayout.ApplyGridColumnResizeProperties(myGrid);
            StandardUltraGridLayout.PerformColumnAutoResize(myGrid);
            myGrid.DisplayLayout.Bands[0].Columns["DESCRIPTION"].Width = 280;
            myGrid.DisplayLayout.Bands[0].Columns["COLUMN_TYPE"].Header.Caption = "TYPE";
            myGrid.DisplayLayout.Bands[0].Columns["COLUMN_SIZE"].Header.Caption = "SIZE";
            // Adds COLUMN_NAME as a sort column; the false argument means ascending, not
            // descending.
            myGrid.DisplayLayout.Bands[0].SortedColumns.Add(myGrid.DisplayLayout.Bands[0].Columns["COLUMN_NAME"], false);
            // Runs after the TYPE and SIZE renames, so only the remaining captions change, for
            // example "DATE_ADDED" becomes "DATE ADDED"; column keys are not touched.
            foreach (UltraGridColumn c in myGrid.DisplayLayout.Bands[0].Columns)
            {
                c.Header.Caption = c.Header.Caption.Replace('_', ' ');
            }
            myGrid.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            btnSave.Enabled = false;
            // Subscribed after the first binding, so edit tracking starts only once the data is
            // loaded and shown.
            myGrid.CellChange += myGrid_CellChange;
        }

        /// <summary>
        /// Adds or removes this cell's key depending on whether its current text equals its
        /// original value, then makes Save and Select mutually exclusive from the resulting count.
        /// </summary>
        void myGrid_CellChange(object sender, CellEventArgs e)
        {
            // A row index of -1 cannot form a cell key, so such rows are not tracked.
            if (e.Cell.Row.Index == -1) return;
            string item = e.Cell.Column.Index + "-" + e.Cell.Row.Index;

            // Typing a value back to its original text forgets the cell: for example "AGE" edited
            // to "AGEX" adds the key, and editing it back to "AGE" removes it.
            if (e.Cell.OriginalValue.ToString() == e.Cell.Text)
            {
                if (_columnsChanged.Contains(item))
                    _columnsChanged.Remove(item);
            }
            else
            {
                // The Contains checks keep each key at most once, so one Remove is enough to
                // forget a cell.
                if (!_columnsChanged.Contains(item))
                    _columnsChanged.Add(item);
            }

            if (SaveRequired())
            {
                btnSave.Enabled = true;
                btnSelect.Enabled = false;
            }
            else
            {
                btnSave.Enabled = false;
                btnSelect.Enabled = true;
            }
        }

        //this is a class level method. Use this instead of references to _columnChanged.Count in the code.
        bool SaveRequired()
        {
            // Counts only cell edits tracked by myGrid_CellChange, not dataset state such as
            // deleted or added rows.
            return _columnsChanged.Count > 0;
        }

        /// <summary>
        /// Returns the same dataset instance on every call; its rows are replaced each time rows
        /// are selected.
        /// </summary>
        public DataDictionary SelectedRowsDS
        {
            get
            {
                return mSelectedRowsDS;
            }
        }

        private void ultraGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            mPoint = e.Location;
        }

        private void ultraGrid1_MouseLeaveElement(
                    object sender,
                    Infragistics.Win.UIElementEventArgs e)
        {
            // See if it was a row before clearing the current row.
            if (e.Element is RowUIElement)
            {
                // Leaving a row element clears the tracked row; leaving any other element keeps
                // it.
                curRow = null;
            }
        }

        private void ultraGrid1_MouseEnterElement(
        object sender,
        Infragistics.Win.UIElementEventArgs e)
        {
            // See if it was a row being entered.
            if (e.Element is RowUIElement)
            {
                RowUIElement rowUIElem = (RowUIElement)e.Element;

                curRow = rowUIElem.Row;
                // The template add-row is excluded so curRow refers only to real data rows.
                if (curRow.IsTemplateAddRow)
                {
                    curRow = null;
                }
            }
        }

        //This adds blank rows to temporary tables that register unusued relationship
        private void AddBlank(DataTable dt)
        {
            // Acts only for the local lookup table; any other table is left unchanged.
            if (dt.TableName == dsLLT.LOCAL_LOOKUPTABLE.TableName)
            {
                // Values go into the columns by position: this form's name, two empty strings, "Y"
                // and -1; false leaves the row as a pending change rather than accepted.
                dt.LoadDataRow(new object[] { this.Name, string.Empty, string.Empty, "Y", -1 }, false); 
                
            }
        }

        /// <summary>
        /// Happens when a grid error occurs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraGrid_Error(object sender, ErrorEventArgs e)
        {
            Logger.Log(101504);

            // Set cancel to true so that the grid does not generate it's own message.
            mDataError = true;
            // Cancelling stops the grid's own message; the error is instead attached to the data
            // row and shown through the grid's SupportDataErrorInfo setting from InitializeGrid.
            e.Cancel = true;

            // Set an error on the column
            DataTable dt = myGrid.DataSource as DataTable;

            // Get the row
            if (myGrid.ActiveRow != null)
            {
                // Determine whether the error is a null error or not.
                DataRowView rowView = (DataRowView)myGrid.ActiveRow.ListObject;
                // Assumes the grid is bound to a DataTable, so each row's ListObject is a
                // DataRowView.
                DataRow row = rowView.Row;

                // ADO.NET null-constraint messages quote the column name, so the name is cut out
                // between the first pair of single quotes.
                if (e.ErrorText.Contains("does not allow nulls"))
                {
                    string error = e.ErrorText;
                    int iNameStart = error.IndexOf("'");
                    int iNameEnd = error.IndexOf("'", iNameStart + 1);
                    // For "Column 'COLUMN_NAME' does not allow nulls." the two quote positions
                    // bracket COLUMN_NAME, and the substring length is iNameEnd - iNameStart - 1,
                    // which excludes both quotes.
                    error = error.Substring(iNameStart + 1, iNameEnd - iNameStart - 1);
                    row.SetColumnError(error, "Is Required.");
                }
                else
                {
                    // Any other grid error is stored as a row-level error with its full text.
                    row.RowError = e.ErrorText;
                }
            }
        }

        /// <summary>
        /// Editors for the columns in grids
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Fetches foreign-key metadata fresh from the data store and resets the four fields,
            // so a repeated layout initialization starts the comma-joined lists empty instead of
            // appending to old ones.
            FKMetaData[] FkMeta = RISDataStore.getInstance().FKMetaData;
            mParentTable = "";
            mParentTableCol = "";
            mFKColumnName = "";
            mMatch = false;

            foreach (UltraGridColumn column in e.Layout.Bands[0].Columns)
            {
                // Single-character columns are shown as checkboxes, the same columns
                // dt_TableNewRow fills with "Y" on a new row.
                if (column.MaxLength == 1)
                {
                    column.Style = ColumnStyle.CheckBox;
                    column.Editor.DataFilter = new CheckEditorDataFilter();
                }

                // Only editable columns are checked against the foreign-key metadata.
                if (!column.IsReadOnly)
                {
                    foreach (FKMetaData fkItem in FkMeta)
                    {
                        // The first metadata entry whose source column equals the column key wins,
                        // and the break stops the search for that column; a second matching column
                        // extends the lists, for example mParentTable becomes "A,B".
                        if (fkItem.SrcColumn == column.Key)
                        { 
                            //turn it into a dbCombo
                            column.Style = ColumnStyle.DropDownList;

                            if (mParentTable == "")
                            {
                                mParentTable = fkItem.DstTable;
                                mFKColumnName = column.Key;
                                mParentTableCol = fkItem.DstColumn;
                            }
                            else
                            {
                                mParentTable = mParentTable + "," + fkItem.DstTable;
                                mFKColumnName = mFKColumnName + "," + column.Key;
                                mParentTableCol = mParentTableCol + "," + fkItem.DstColumn;
                            }
                            mMatch = true;
                            break;
                        }
                    }                   
                }

                if (column.Key == "LAST_UPDATED")
                {
                    column.Hidden = true;
                }

                // Binary columns get a text editor with a "..." button; the cell itself cannot be
                // typed into, and the button loads a file through
                // wUltraTexEditor_EditorButtonClick.
                if (column.DataType == typeof(byte[]))
                {
                    UltraTextEditor editor = new UltraTextEditor();
                    EditorButton button = new EditorButton();
                    button.Text = "...";
                    editor.ButtonsRight.Add(button);
                    editor.Text = "UltraTextEditor";
                    editor.EditorButtonClick += wUltraTexEditor_EditorButtonClick;
                    column.CellActivation = Activation.NoEdit;
                    column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                    column.EditorControl = editor;
                }

                // This block sits inside the column loop, so it runs once per column; the Exists
                // checks create each value list only once, while the assignments to COLUMN_TYPE
                // and SUGGESTED_TABLE repeat on every pass.
                if (!e.Layout.ValueLists.Exists("DataTypeValueList"))
                {
                    ValueList VL = e.Layout.ValueLists.Add("DataTypeValueList");
                    VL.ValueListItems.Add("VARCHAR2", "VARCHAR2");
                    VL.ValueListItems.Add("NUMBER", "NUMBER");
                    VL.ValueListItems.Add("DATE", "DATE");
                    VL.ValueListItems.Add("BLOB", "BLOB");
                    VL.ValueListItems.Add("CLOB", "CLOB");
                    VL.ValueListItems.Add("CHAR", "CHAR");
                }

                // COLUMN_TYPE is limited to the six names above; VARCHAR2 and CHAR are the only
                // ones containing "CHAR", which is what the size rules in ValidateCharLengthRule
                // and myGrid_BeforeExitEditMode test for.
                e.Layout.Bands[0].Columns[dsDataDictionary.DATA_DICTIONARY.COLUMN_TYPEColumn.ColumnName].ValueList = e.Layout.ValueLists["DataTypeValueList"];
                e.Layout.Bands[0].Columns[dsDataDictionary.DATA_DICTIONARY.COLUMN_TYPEColumn.ColumnName].Style = ColumnStyle.DropDownList;

                if (!e.Layout.ValueLists.Exists("TableNameValueList"))
                {
                    ValueList VL = e.Layout.ValueLists.Add("TableNameValueList");
                    // The empty first entry lets a suggested table be cleared.
                    VL.ValueListItems.Add("");
                    VL.ValueListItems.Add("LOAN");
                    VL.ValueListItems.Add("ORDERS");
                    VL.ValueListItems.Add("PATIENT");
                    VL.ValueListItems.Add("PERSON");
                    VL.ValueListItems.Add("PPS");
                    VL.ValueListItems.Add("REPORT");
                    VL.ValueListItems.Add("REQUESTED_PROCEDURE");
                    VL.ValueListItems.Add("SPS");
                    VL.ValueListItems.Add("VISIT");
                    ProtocolTable tmpProtocolTable = new ProtocolTable();
                    // Merges the PROTOCOL_TABLE lookup, fetched by dataset name, into an empty
                    // typed dataset so its rows can be read as typed rows.
                    tmpProtocolTable.Merge(RISDataStore.getInstance().getLookupTable(tmpProtocolTable.DataSetName));
                    string[] list = new string[tmpProtocolTable.PROTOCOL_TABLE.Rows.Count];
                    int index = 0;
                    foreach (ProtocolTable.PROTOCOL_TABLERow row in tmpProtocolTable.PROTOCOL_TABLE.Rows)
                    {
                        list[index++] = row.TABLE_NAME;
                    }
                    // Only the protocol table names are sorted, with the default string
                    // comparison, and they are appended after the fixed names; there is no
                    // duplicate check, so a name in both groups appears twice.
                    Array.Sort(list);
                    foreach (string line in list)
                    {
                        VL.ValueListItems.Add(line);
                    }
                }
                e.Layout.Bands[0].Columns["SUGGESTED_TABLE"].ValueList = e.Layout.ValueLists["TableNameValueList"];
                e.Layout.Bands[0].Columns["SUGGESTED_TABLE"].Style = ColumnStyle.DropDownList;
            }
        }

        void wUltraTexEditor_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            Logger.Log(101505); // Attach File

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.CheckFileExists = false;
            // CheckFileExists is false, so the user can type a name that does not exist; that case
            // takes the else branch below.
            DialogResult result = dialog.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                if (System.IO.File.Exists(dialog.FileName))
                {
                    // The whole file is read into memory and stored as the cell's byte array.
                    byte[] wFile = System.IO.File.ReadAllBytes(dialog.FileName);
                    myGrid.ActiveCell.Value = wFile;
                }
                else
                {
                    // For a file name that does not exist the cell is cleared, edit mode is left
                    // and the cell is repainted.
                    myGrid.ActiveCell.Value = DBNull.Value;
                    myGrid.ActiveCell.Value = "";
                    myGrid.PerformAction(UltraGridAction.ExitEditMode);
                    myGrid.ActiveCell.Refresh();
                }
            }
        }

        /// <summary>
        /// Sets any default values.
        /// </summary>
        /// <param name="dt">The table that the default values are being applied.</param>
        private void SetDefaults(DataTable dt)
        {
            LocalLookupTable dsLookup = new LocalLookupTable();
            // Acts only for the local lookup table: new rows there default TABLE_NAME to this
            // form's Name and ACTIVE to "Y".
            if (dt.TableName == dsLookup.LOCAL_LOOKUPTABLE.TableName)
            {
                dt.Columns[dsLookup.LOCAL_LOOKUPTABLE.TABLE_NAMEColumn.ColumnName].DefaultValue = this.Name;
                dt.Columns[dsLookup.LOCAL_LOOKUPTABLE.ACTIVEColumn.ColumnName].DefaultValue = "Y";
            }
        }        

        /// <summary>
        /// Get all the data
        /// </summary>
        private void RefreshData()
        {
            // Fills dsDataDictionary from the data store; runs on construction and again after
            // every save.
            RISDataStore.getInstance().loadLookupTable(dsDataDictionary);

            btnSave.Enabled = false;
            btnSelect.Enabled = true;
            // Removing before adding keeps exactly one RowChanged subscription across repeated
            // refreshes.
            dsDataDictionary.DATA_DICTIONARY.RowChanged -= DATA_DICTIONARY_RowChanged;
            dsDataDictionary.DATA_DICTIONARY.RowChanged += DATA_DICTIONARY_RowChanged;
            DataTable dt = dsDataDictionary.DATA_DICTIONARY;
            // Defaults apply to rows created after this point: ADDED_BY is the current user's full
            // name, DATE_ADDED is today at midnight, and COLUMN_TYPE and COLUMN_SIZE start as
            // VARCHAR2 and 40.
            dsDataDictionary.DATA_DICTIONARY.ADDED_BYColumn.DefaultValue = (UserContext.getInstance().FullName);
            dsDataDictionary.DATA_DICTIONARY.ADDED_BYColumn.ReadOnly = true;
            dsDataDictionary.DATA_DICTIONARY.SYSTEM_ELEMENTColumn.ReadOnly = true;
            dsDataDictionary.DATA_DICTIONARY.DATE_ADDEDColumn.DefaultValue = DateTime.Today;
            dsDataDictionary.DATA_DICTIONARY.DATE_ADDEDColumn.ReadOnly = true;
            dsDataDictionary.DATA_DICTIONARY.COLUMN_TYPEColumn.DefaultValue = "VARCHAR2";
            dsDataDictionary.DATA_DICTIONARY.COLUMN_SIZEColumn.DefaultValue = "40";
            
            // Restyles the grid and attaches its event handlers; this runs on every refresh.
            InitializeGrid(myGrid);

            // On a reload DataSource is still this same table, so unhooking first leaves one
            // TableNewRow subscription after the next line.
            if (myGrid.DataSource != null)
            {
                DataTable t = myGrid.DataSource as DataTable;
                t.TableNewRow -= dt_TableNewRow;
            }
            dt.TableNewRow += dt_TableNewRow;
            dt.ColumnChanging += LOCAL_LOOKUPTABLE_ColumnChanging;

            // With relations cleared the grid binds a single flat band and shows no child rows.
            dt.DataSet.Relations.Clear();            
            myGrid.DataSource = dt;
            // The key column is hidden, new rows default SYSTEM_ELEMENT to "N", and the three
            // audit columns stay visible but cannot be edited.
            myGrid.DisplayLayout.Bands[0].Columns["DATA_DICTIONARY_KEY"].Hidden = true;
            myGrid.DisplayLayout.Bands[0].Columns["SYSTEM_ELEMENT"].DefaultCellValue = "N";
            myGrid.DisplayLayout.Bands[0].Columns["DATE_ADDED"].CellActivation = Activation.Disabled;
            myGrid.DisplayLayout.Bands[0].Columns["SYSTEM_ELEMENT"].CellActivation = Activation.Disabled;
            myGrid.DisplayLayout.Bands[0].Columns["ADDED_BY"].CellActivation = Activation.Disabled;
        }

        void LOCAL_LOOKUPTABLE_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
        }

        /// <summary>
        /// Removes alert if error is fixed.
        /// </summary>
        /// <param name="row">The data row under validation.</param>
        /// <param name="column">The data column under validation.</param>
        /// <param name="value">The column's value.</param>
        private void ValidateDataRowCell(DataRow row, DataColumn column, object value)
        {
            // The flag is raised first and cleared only in the final else, so it ends true
            // whenever any check fails.
            mDataError = true;
            string cellText = value.ToString();

            //set row error
            row.SetColumnError(column, "");

            //Validate nullable columns
            if (!column.AllowDBNull && cellText.Length == 0)
            {
                row.SetColumnError(column, "Is required.");
            }
            else if (cellText.Length > column.MaxLength && !(column.MaxLength == -1))
            {
                row.SetColumnError(column, "Must be " + column.MaxLength + " or less characters in length.");
            }
            else if (!ValidateCharLengthRule(row, column, value))
            {
                // This error is put on COLUMN_SIZE even when COLUMN_TYPE was the column being
                // edited, since the size is what needs correcting.
                row.SetColumnError(row.Table.Columns["COLUMN_SIZE"], "length must be a # greater than 0");
            }
            else if (column.ColumnName == "COLUMN_NAME" && !ValidateFieldName(value.ToString()))
            {
                row.SetColumnError(column, "field name must start with a letter, be 30 chars max and include only letters, #s, and _");
            }
            else if (column.ColumnName == "COLUMN_NAME" && (row.Table.Select("COLUMN_NAME = '" + UtilsLib.EscapeChars(value.ToString()) + "'").Length == 1) && (!row.Table.Select("COLUMN_NAME = '" + UtilsLib.EscapeChars(value.ToString()) + "'")[0].Equals(row)))
            {
                row.SetColumnError(column, "field name must be unique");
            }
            else
            {
                mDataError = false;
            }

        }

        /// <summary>
        /// Validates we have valid names. They need to start with an alpha character and they can only be letters numbers and underscore
        /// </summary>
        private bool ValidateFieldName(string fieldName)
        {
            // Returns false for null or empty input before the pattern is applied.
            if (string.IsNullOrEmpty(fieldName))
            {
                return false;
            }
            //make sure it's the correct length and only uses characters we allow.
            Regex validFieldName = new Regex("^[a-zA-Z0-9'_']{1,30}$");

            //make sure the name doesn't have any invalid characters in it.
            if (!validFieldName.IsMatch(fieldName))
            {
                return false;
            }
            //make sure it starts with a letter not an underscore or number
            char firstChar = fieldName.ToUpper().ToCharArray()[0];
            if (firstChar < 'A' || firstChar > 'Z')
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false when a CHAR-family type would end up with a size below 1, or when the size
        /// text is not an integer; every other case passes.
        /// </summary>
        private bool ValidateCharLengthRule(DataRow row, DataColumn column, object value)
        {
            string cellText = value.ToString();
            string colToCheck = column.ColumnName;
            int colLength = 0;

            // When another column is validated, the size comes from the stored row value, or stays
            // 0 if null; when COLUMN_SIZE itself is validated, it comes from the new text.
            if (colToCheck != "COLUMN_SIZE")
            {
                if (!row.IsNull("COLUMN_SIZE"))
                {
                    colLength = Convert.ToInt32(row["COLUMN_SIZE"]);
                }
            }
            else if (value != DBNull.Value && !string.IsNullOrEmpty(cellText))
            {
                int columnSize = 0;
                // Non-integer size text such as "abc" or "2.5" fails at once; empty text leaves
                // the size at 0.
                if (int.TryParse(cellText, out columnSize))
                {
                    colLength = Convert.ToInt32(value);
                }
                else
                {
                    return false;
                }
            }

            // Checked when the type is edited: choosing VARCHAR2 while the stored size is null
            // gives 0, and the method returns false.
            bool hasError = colToCheck == "COLUMN_TYPE" && cellText.Contains("CHAR") && colLength < 1;
            // Checked when the size is edited: "0" or an empty size on a VARCHAR2 or CHAR row
            // fails.
            bool hasError2 = colToCheck == "COLUMN_SIZE" && colLength < 1 && !row.IsNull("COLUMN_TYPE") && Convert.ToString(row["COLUMN_TYPE"]).Contains("CHAR");

            if (hasError || hasError2)
            {                
                return false;
            }

            return true;
        }

        void DATA_DICTIONARY_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Fires for any row change, including added and deleted rows that myGrid_CellChange
            // does not track, so these also enable Save.
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Sets some default values.
        /// </summary>
        void dt_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            Logger.Log(101509); // Table New Row

            LocalLookupTable dsLookup = new LocalLookupTable();
            DataTable notifierTable = e.Row.Table;
            // Every single-character column of the new row starts as "Y".
            for (int i = 0; i < notifierTable.Columns.Count; i++)
            {
                if (notifierTable.Columns[i].MaxLength == 1)
                {
                    e.Row[i] = "Y";
                }
            }
        }

        /// <summary>
        /// Gets the next legal values for a column.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private decimal getNext(DataTable table, string columnName)
        {
            // Logs the table and column being examined before the scan.
            string s = "DataTable: " + table + "\r\ncolumnName: " + columnName;
            
            Velneto.RISr2.Logging.Logger.Log(101510, s);//getNext
            List<decimal> l = new List<decimal>();
            foreach (DataRow row in table.Rows)
            {
                int number = 0;
                // Gathers the distinct whole-number values of the column; values that are not
                // integers, such as "2.5" or empty cells, are skipped.
                if (int.TryParse(row[columnName].ToString(), out number))
                {
                    if (!l.Contains(number))
                    {
                        l.Add(number);
                    }
                }
            }
            l.Sort();

            // Returns the smallest positive integer not yet used: values 1, 2 and 4 give 3, and 1,
            // 2, 3 give 4.
            for (decimal i = 1; i < l.Count + 10; i++)
            {
                if (!l.Contains(i))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Scans the grid's top-level rows and stops at the first row that is not deleted and has
        /// errors.
        /// </summary>
        public static bool IsValid(UltraGrid grid)
        {
            foreach (UltraGridRow row in grid.Rows)
            {
                DataRow dataRow = ((DataRowView)row.ListObject).Row;
                if (dataRow.HasErrors && dataRow.RowState != DataRowState.Deleted)
                {
                    DataColumn[] columns = dataRow.GetColumnsInError();
                    // A row whose error is only row-level, as ultraGrid_Error sets for non-null
                    // errors, has no columns in error, so the method returns true without looking
                    // at later rows.
                    if (columns.Length == 0)
                    {
                        return true;
                    }
                    foreach (DataColumn column in columns)
                    {
                        string error = dataRow.GetColumnError(column.ColumnName);
                        // Activates and selects the first cell in error so the user is taken to
                        // it, then reports failure.
                        row.Cells[column.ColumnName].Activate();
                        row.Cells[column.ColumnName].Selected = true;
                        break;
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sets properties for the grid.
        /// </summary>
        private void InitializeGrid(UltraGrid grid)
        {
            // Docks the grid to fill its group box, and these settings replace several designer
            // values, such as row selectors on and single-column header sorting.
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.ContextMenuStrip = contextMenuStrip1;

            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();

            // ultraGrid1
            // 
            // Add Row
            appearance25.BackColor = System.Drawing.Color.Silver;
            appearance25.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance25.ForeColor = System.Drawing.Color.Black;
            grid.DisplayLayout.AddNewBox.ButtonAppearance = appearance25;
            appearance28.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance28.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            appearance28.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            appearance28.FontData.BoldAsString = "False";
            appearance28.FontData.Name = "Tahoma";
            appearance28.FontData.SizeInPoints = 8F;
            grid.DisplayLayout.Appearance = appearance28;
            grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            grid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            // appearance29 - GroupBy region in the rows for each Band, where the GroupBy class method is defined
            appearance29.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance29.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance29.BorderColor = System.Drawing.SystemColors.Window;
            grid.DisplayLayout.GroupByBox.Appearance = appearance29;
            appearance30.ForeColor = System.Drawing.SystemColors.GrayText;
            grid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance30;
            grid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            grid.DisplayLayout.GroupByBox.Hidden = true;
            appearance31.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance31.BackColor2 = System.Drawing.SystemColors.Control;
            appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance31.ForeColor = System.Drawing.SystemColors.GrayText;
            grid.DisplayLayout.GroupByBox.PromptAppearance = appearance31;
            grid.DisplayLayout.MaxColScrollRegions = 1; // Split bar in the column headers
            grid.DisplayLayout.MaxRowScrollRegions = 1; // Split bar in the row tags.

            appearance32.BackColor = System.Drawing.SystemColors.Window;
            appearance32.ForeColor = System.Drawing.SystemColors.ControlText;
            grid.DisplayLayout.Override.ActiveCellAppearance = appearance32;
            appearance33.BackColor = System.Drawing.SystemColors.Highlight;
            appearance33.ForeColor = System.Drawing.SystemColors.HighlightText;
            grid.DisplayLayout.Override.ActiveRowAppearance = appearance33;
            // New rows are entered through a template add-row at the top, which is why the mouse
            // handlers and SelectActiveRows check for template rows and states.
            grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnTop;
            grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            grid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            grid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            grid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance34.BackColor = System.Drawing.SystemColors.Window;
            grid.DisplayLayout.Override.CardAreaAppearance = appearance34;
            appearance35.BorderColor = System.Drawing.Color.Silver;
            appearance35.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            grid.DisplayLayout.Override.CellAppearance = appearance35;
            grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            grid.DisplayLayout.Override.CellPadding = 0;
            appearance36.BackColor = System.Drawing.SystemColors.Control;
            appearance36.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance36.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance36.BorderColor = System.Drawing.SystemColors.Window;
            grid.DisplayLayout.Override.GroupByRowAppearance = appearance36;
            appearance37.TextHAlignAsString = "Left";
            grid.DisplayLayout.Override.HeaderAppearance = appearance37;
            grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            grid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance39.BackColor = System.Drawing.SystemColors.Window;
            appearance39.BorderColor = System.Drawing.Color.Silver;
            grid.DisplayLayout.Override.RowAppearance = appearance39;
            grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            // Makes errors set with SetColumnError and RowError show as error indicators on rows
            // and cells.
            grid.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            appearance38.BackColor = System.Drawing.SystemColors.ControlLight;
            grid.DisplayLayout.Override.TemplateAddRowAppearance = appearance38;
            grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;

            //
            // ultraGrid1
            //
            grid.Location = new Point(0, 27);
            // Location and size are set after docking to Fill, so the dock decides the grid's
            // bounds.
            grid.Name = "ultraGrid1";
            grid.Size = new Size(302, 53);
            grid.TabIndex = 0;
            grid.Text = "ultraGrid1";
            grid.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            // Handlers are attached with += on each call of this method.
            grid.Error += ultraGrid_Error;
            grid.InitializeLayout += ultraGrid1_InitializeLayout;
            grid.MouseEnterElement +=
                new Infragistics.Win.UIElementEventHandler(ultraGrid1_MouseEnterElement);
            grid.MouseLeaveElement +=
                new Infragistics.Win.UIElementEventHandler(ultraGrid1_MouseLeaveElement);
            grid.MouseDown += new MouseEventHandler(ultraGrid1_MouseDown);

            grid.DoubleClick += new EventHandler(grid_DoubleClick);
            grid.AfterRowActivate += new System.EventHandler(this.grid_AfterRowActivate);
        }


        private void grid_AfterRowActivate(object sender, EventArgs e)
        {
        }

        void grid_DoubleClick(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Moving focus off the grid ends any open cell edit, so its value is committed before
            // HasChanges is checked.
            this.btnCancel.Focus();
            // The dialog closes directly when nothing is pending and all rows validate. Otherwise
            // Yes saves, No closes without saving, and Cancel keeps the dialog open.
            DataDictionary nt = (DataDictionary)((DataTable)myGrid.DataSource).DataSet;
            // Runs both for the Cancel button and from FormClosing.
            if (!nt.HasChanges() && IsValid(myGrid))
            {
                // Unhooking FormClosing first stops Close from calling back into this method
                // through DataDictionaryLookupFields_FormClosing.
                this.FormClosing -= DataDictionaryLookupFields_FormClosing;
                this.Close();
            }
            else
            {
                // On a modal dialog a non-None DialogResult closes the form once the handler
                // returns; btnSave_Click also checks for Cancel so a save chosen here does not
                // switch the result to OK.
                this.DialogResult = DialogResult.Cancel;
                DialogResult res = MessageBoxCS.Show("Do you wish to save?", "There are unsaved changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    btnSave_Click(null, null);
                }
                else if (res == DialogResult.No)
                {
                    this.FormClosing -= DataDictionaryLookupFields_FormClosing;
                    this.Close();
                }
                else
                {
                    // Resetting to None keeps the form open, and the flag lets
                    // DataDictionaryLookupFields_FormClosing cancel a close that is already in
                    // progress.
                    this.DialogResult = DialogResult.None;
                    mCloseAborted = true;
                }
            }
        }

        private void SelectActiveRows()
        {
            // Order of guards: validation errors, template add-row state, unsaved changes, then
            // the copy into SelectedRowsDS.
            if (!IsValid(myGrid))
            {
                MessageBoxCS.Show("Validation failed. Please correct errors first.");
            }
            else
            {
                // The state equals itself OR'ed with the flag exactly when the TemplateValid bit
                // is already set, so the method returns silently while the template add-row is in
                // use.
                if (myGrid.CurrentState == (Infragistics.Win.UltraWinGrid.UltraGridState.TemplateValid | myGrid.CurrentState))
                {
                    return;
                }
                if (myGrid.CurrentState == (Infragistics.Win.UltraWinGrid.UltraGridState.TemplateInvalid | myGrid.CurrentState))
                {
                    return;
                }
                // Selection requires saved data so the rows handed back match what is stored.
                DataDictionary dataDictionary = (DataDictionary)((DataTable)myGrid.DataSource).DataSet;
                if (dataDictionary.HasChanges())
                {
                    MessageBoxCS.Show("You must save your changes before you add columns to this table.");
                }
                else
                {
                    UltraGrid grid = myGrid;
                    UltraGridRow row = grid.ActiveRow;
                    // Earlier selections are dropped before the new rows are added.
                    mSelectedRowsDS.DATA_DICTIONARY.Rows.Clear();

                    // With nothing selected, the active row becomes the selection.
                    if (myGrid.Selected.Rows.Count == 0) myGrid.ActiveRow.Selected = true;

                    foreach (UltraGridRow row2 in myGrid.Selected.Rows)
                    {
                        string name = (row2.Cells["COLUMN_NAME"].Text).Trim().ToUpper();
                        string type = (row2.Cells["COLUMN_TYPE"].Text).Trim().ToUpper();
                        string sSize = (row2.Cells["COLUMN_SIZE"].Text).Trim().ToUpper();
                        string colSize = (row2.Cells["COLUMN_SIZE"].Text).Trim().ToUpper();
                        string description = (row2.Cells["DESCRIPTION"].Text).Trim().ToUpper();
                        decimal size;
                        // An empty size becomes 0; otherwise the text is parsed, for example "40"
                        // gives 40.
                        if (sSize != string.Empty)
                        {
                            size= decimal.Parse(sSize);
                        }
                        else
                        {
                            size = 0;
                        }
                        AddToSelectedRowDS(name, type, size , description);
                    }
                    // Returns OK to the caller and closes only after every selected row has been
                    // copied.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        private void AddToSelectedRowDS(string aName, string aType, decimal aColumnSize, string aDescription)
        {
            // Builds a detached typed row from the given values and adds it to the output table
            // only; nothing is written to the data store here.
            DataDictionary.DATA_DICTIONARYRow newRow = mSelectedRowsDS.DATA_DICTIONARY.NewDATA_DICTIONARYRow();

            newRow.COLUMN_NAME = aName;
            newRow.COLUMN_TYPE = aType;
            newRow.COLUMN_SIZE = aColumnSize;
            newRow.DESCRIPTION = aDescription;
            // Each copied row is stamped with the current time and marked as a system element.
            newRow.DATE_ADDED = DateTime.Now;
            newRow.SYSTEM_ELEMENT = "Y";
            newRow.ADDED_BY = "test";

            mSelectedRowsDS.DATA_DICTIONARY.AddDATA_DICTIONARYRow(newRow);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            SelectActiveRows();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // DialogResult None keeps the form open when this runs from the cancel path, which had
            // set it to Cancel.
            if (!IsValid(myGrid))
            {
                MessageBoxCS.Show("Validation failed. Please correct errors first");
                this.DialogResult = DialogResult.None;
            }
            else
            {
                DataDictionary dataDictionary = (DataDictionary)((DataTable)myGrid.DataSource).DataSet;
                // GetChanges returns only added, modified and deleted rows, or null when there are
                // none.
                DataDictionary.DATA_DICTIONARYDataTable changedLLT = (DataDictionary.DATA_DICTIONARYDataTable)dataDictionary.DATA_DICTIONARY.GetChanges();
                bool added = false;

                // Only a save whose single pending change is one added row also hands that row
                // back: adding one column selects it and closes, while adding two saves both and
                // keeps the dialog open.
                if (changedLLT != null && changedLLT.Rows.Count == 1 && changedLLT[0].RowState == DataRowState.Added)
                {
                    added = true;

                    decimal size = 0;
                    // A null size is handed back as 0.
                    if (!changedLLT[0].IsCOLUMN_SIZENull())
                    {
                        size = changedLLT[0].COLUMN_SIZE;
                    }
                    AddToSelectedRowDS(changedLLT[0].COLUMN_NAME.ToUpper(), changedLLT[0].COLUMN_TYPE, size, changedLLT[0].DESCRIPTION);
                }
                // The whole dataset goes to the store, then RefreshData reloads and rebinds it.
                RISDataStore.getInstance().updateLookupTable(dataDictionary);
                RefreshData();
                // Cell keys refer to rows from before the reload, so they are cleared.
                _columnsChanged.Clear();
                btnSelect.Enabled = true;
                btnSave.Enabled = false;
                // Closes with OK only when the save was not reached through the cancel prompt.
                if (added && this.DialogResult != DialogResult.Cancel)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        #region Context Menu Handlers
        private void deleteRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With nothing selected, the active row is deleted.
            if (myGrid.Selected.Rows.Count == 0) myGrid.ActiveRow.Selected = true;

            // Raises BeforeRowsDeleted, which can cancel the whole delete.
            myGrid.DeleteSelectedRows();

            // Save is enabled and Select disabled whether or not the delete went ahead.
            btnSave.Enabled = true;
            btnSelect.Enabled = false;
        }

        void myGrid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // One system-element row cancels the whole batch, so none of the selected rows is
            // deleted and the message shows once.
            foreach (UltraGridRow row in e.Rows)
            {
                if (Convert.ToString(row.Cells["SYSTEM_ELEMENT"].Value) == "Y")
                {
                    MessageBoxCS.Show("Cannot delete system element rows!", "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    break;
                }
            }
        }

        private void myGrid_InitializeRow(object sender, InitializeRowEventArgs e)
        {
        }

        private void myGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            DataDictionary dataDictionary = (DataDictionary)((DataTable)myGrid.DataSource).DataSet;
            // A double-click offers selection only when there are no unsaved changes.
            if (!dataDictionary.HasChanges())
            {
                // Same flag test as in SelectActiveRows: returns when the EditOnEnter bit is set
                // in the grid state.
                if (myGrid.CurrentState == (Infragistics.Win.UltraWinGrid.UltraGridState.EditOnEnter | myGrid.CurrentState))
                {
                    return;
                }

                DialogResult res = MessageBoxCS.Show("Do you wish to add this row?", "Vue RIS", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    SelectActiveRows();
                }
            }
        }

        private void addRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101371);
            // Clears column filters so the new row cannot be hidden by a filter.
            myGrid.Rows.ColumnFilters.ClearAllFilters();
            // With nothing selected and rows present, the last row is selected and activated
            // first.
            if (myGrid.Selected.Rows.Count <= 0 && myGrid.Rows.Count > 0)
            {
                myGrid.Rows[myGrid.Rows.Count - 1].Selected = true;
                myGrid.Rows[myGrid.Rows.Count - 1].Activate();
            }

            // Adds the row, then enters its cell and edit mode so the user can type at once.
            myGrid.PerformAction(UltraGridAction.AddNewRow);
            myGrid.Rows[myGrid.Rows.Count - 1].Selected = true;
            myGrid.PerformAction(UltraGridAction.EnterCell);
            myGrid.PerformAction(UltraGridAction.EnterEditMode);
        }
        #endregion


        /// <summary>
        /// Prevents editing of rows that were added by SYSTEM.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myGrid_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            // Rows whose ADDED_BY is exactly "SYSTEM", with matching case, cannot be edited.
            DataRowView drv = (DataRowView)myGrid.ActiveRow.ListObject;
            if (drv != null)
            {
                DataRow dr = drv.Row;
                string strAdded_By = Convert.ToString(dr["ADDED_BY"]);
                if (strAdded_By == "SYSTEM")
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Closing the form runs the same checks as the cancel button.
        /// </summary>
        private void DataDictionaryLookupFields_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is reset, then the cancel logic runs; it comes back true only when the user
            // answered Cancel.
            mCloseAborted = false;
            btnCancel_Click(null, null);
            if (mCloseAborted)
            {
                e.Cancel = true;
            }
        }

        private void myGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // While Ctrl or Shift is held, clicks select whole rows so several rows can be picked.
            if (e.Control || e.Shift)
            {
                myGrid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            }
        }

        private void myGrid_KeyUp(object sender, KeyEventArgs e)
        {
            // Once neither key is held, clicking a cell edits it again.
            if (!e.Control && !e.Shift)
            {
                if (myGrid.DisplayLayout.Override.CellClickAction != CellClickAction.EditAndSelectText)
                {
                    myGrid.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
                }
            }
        }

        /// <summary>
        /// Adjusts related cells and validates the edited cell before leaving edit mode.
        /// </summary>
        private void myGrid_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            // Runs while the edit text is still uncommitted; the steps below adjust related cells,
            // validate, then update the buttons.
            DataRowView drv = (DataRowView)myGrid.ActiveRow.ListObject;
            if (drv == null)
            {
                return;
            }

            DataRow dataRow = drv.Row;
            // Finds the data column through the grid column's string form, which is used as the
            // data column name.
            DataColumn col = drv.Row.Table.Columns[myGrid.ActiveCell.Column.ToString()];
            string leText = myGrid.ActiveCell.Text;
            string colToEval = col.ColumnName;

            // 1. If 'COLUMN_TYPE' is set to anything other than a CHAR type; then set column size to null
            if (colToEval == "COLUMN_TYPE" && !leText.Contains("CHAR"))
            {
                // A non-CHAR type such as NUMBER clears the size in both the data row and the grid
                // cell.
                dataRow["COLUMN_SIZE"] = DBNull.Value;
                myGrid.ActiveRow.Cells["COLUMN_SIZE"].Value = null;
            }

            // 2. If COLUMN_TYPE has been changed
            if (colToEval == "COLUMN_TYPE")
            {
                //If its a CHAR type then set default value to 1
                if (leText == "CHAR" && Convert.ToString(dataRow["COLUMN_SIZE"]) != "1")
                {
                    dataRow["COLUMN_SIZE"] = 1;
                }

                // If COLUMN_TYPE has been changed to VARCHAR2 then you can EDIT the column size
                // otherwise it cannot be edited

                if (leText == "VARCHAR2")
                {
                    // Only VARCHAR2 leaves the size editable; CHAR keeps its fixed size of 1 and
                    // the other types have none.
                    myGrid.ActiveRow.Cells["COLUMN_SIZE"].Activation = Activation.AllowEdit;
                }
                else
                {
                    myGrid.ActiveRow.Cells["COLUMN_SIZE"].Activation = Activation.Disabled;
                }
            }

            // 3. The COLUMN_SIZE has just been edited
            if (colToEval == "COLUMN_SIZE")
            {
                // A size typed for a type without "CHAR" is discarded.
                if (!Convert.ToString(dataRow["COLUMN_TYPE"]).Contains("CHAR")
                    && leText != string.Empty)
                {
                    myGrid.ActiveCell.Value = DBNull.Value;
                }
            }

            // 4. The COLUMN_NAME has just been edited
            if (colToEval == "COLUMN_NAME")
            {
                if (leText != leText.ToUpper())
                {
                    // Column names are stored in upper case.
                    myGrid.ActiveCell.Value = leText.ToUpper();
                }
            }

            // Validate the data row cell
            if (myGrid.ActiveCell != null && col.ColumnName == myGrid.ActiveCell.Column.ToString())
            {
                // Validates the edited text before it is committed to the row.
                ValidateDataRowCell(dataRow, col, leText);
            }
            if (SaveRequired())
            {
                btnSave.Enabled = true;
                btnSelect.Enabled = false;
            }
            else
            {
                // When no tracked cell edits remain, the row's changes are reverted so HasChanges
                // turns false.
                if (drv.Row.RowState != DataRowState.Unchanged && drv.Row.RowState != DataRowState.Detached)
                {
                    drv.Row.RejectChanges(); // do this so that the save button will get disabled.
                }
                btnSave.Enabled = false;
                btnSelect.Enabled = true;
            }


        }

        // 'LAYOUT' WILL BE TRIGGERED BEFORE THE VISIBILITY OF THE FORM
        private void DataDictionaryLookupFields_Layout(object sender, LayoutEventArgs e)
        {
            // Runs on every layout pass, so each caption is passed through ApplyTranslation every
            // time the form lays out.
            this.Text = GUIIntercept.ApplyTranslation(this.Text, true);
            addRowToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(this.addRowToolStripMenuItem.Text, true);
            btnCancel.Text = GUIIntercept.ApplyTranslation(btnCancel.Text, true);
            btnSave.Text = GUIIntercept.ApplyTranslation(btnSave.Text, true);
            btnSelect.Text = GUIIntercept.ApplyTranslation(btnSelect.Text, true);
            deleteRowToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(deleteRowToolStripMenuItem.Text, true);
            ultraGroupBox1.Text = GUIIntercept.ApplyTranslation(ultraGroupBox1.Text, true);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addRowToolStripMenuItem;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager2;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        /// <summary>
        /// The data dictionary grid; InitializeGrid later overrides several of its designer
        /// settings, including its name, layout and sort behaviour.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid myGrid;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSelect;

        /// <summary>
        /// Disposes the designer component container, and with it the context menu and tooltip
        /// managers created in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid sits in a group box above a panel holding Save, Select and
        /// Cancel, and the grid key, edit, delete and double-click handlers, plus the form's Layout
        /// and FormClosing handlers, are attached here.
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
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.ultraToolTipManager2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.myGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGrid)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addRowToolStripMenuItem,
            this.deleteRowToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(141, 48);
            // 
            // addRowToolStripMenuItem
            // 
            this.addRowToolStripMenuItem.Name = "addRowToolStripMenuItem";
            this.addRowToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.addRowToolStripMenuItem.Text = "Add Row";
            this.addRowToolStripMenuItem.Click += new System.EventHandler(this.addRowToolStripMenuItem_Click);
            // 
            // deleteRowToolStripMenuItem
            // 
            this.deleteRowToolStripMenuItem.Name = "deleteRowToolStripMenuItem";
            this.deleteRowToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.deleteRowToolStripMenuItem.Text = "Delete Row";
            this.deleteRowToolStripMenuItem.Click += new System.EventHandler(this.deleteRowToolStripMenuItem_Click);
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // ultraToolTipManager2
            // 
            this.ultraToolTipManager2.ContainingControl = this;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGroupBox1.Controls.Add(this.myGrid);
            this.ultraGroupBox1.Location = new System.Drawing.Point(1, 3);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(1190, 373);
            this.ultraGroupBox1.TabIndex = 2;
            this.ultraGroupBox1.Text = "Data Dictionary";
            // 
            // myGrid
            // 
            this.myGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.myGrid.DisplayLayout.Appearance = appearance1;
            this.myGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.myGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.myGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.myGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.myGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.myGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.myGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.myGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.myGrid.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.myGrid.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.myGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.myGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.myGrid.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.myGrid.DisplayLayout.Override.CellAppearance = appearance8;
            this.myGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.myGrid.DisplayLayout.Override.CellPadding = 0;
            this.myGrid.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.myGrid.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.myGrid.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.myGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.myGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.myGrid.DisplayLayout.Override.RowAppearance = appearance11;
            this.myGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.myGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.myGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.myGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.myGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.myGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.myGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.myGrid.Location = new System.Drawing.Point(16, 29);
            this.myGrid.Name = "myGrid";
            this.myGrid.Size = new System.Drawing.Size(1153, 320);
            this.myGrid.TabIndex = 2;
            this.myGrid.Text = "ultraGrid1";
            this.myGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.myGrid_KeyUp);
            this.myGrid.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.myGrid_BeforeEnterEditMode);
            this.myGrid.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.myGrid_BeforeRowsDeleted);
            this.myGrid.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.myGrid_BeforeExitEditMode);
            this.myGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.myGrid_InitializeRow);
            this.myGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.myGrid_KeyDown);
            this.myGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.myGrid_DoubleClickRow);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.btnSave);
            this.flowLayoutPanel1.Controls.Add(this.btnSelect);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(925, 391);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(245, 43);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSave.Location = new System.Drawing.Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSelect.Location = new System.Drawing.Point(84, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 25);
            this.btnSelect.TabIndex = 6;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.Location = new System.Drawing.Point(165, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DataDictionaryLookupFields
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1192, 446);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(800, 480);
            this.Name = "DataDictionaryLookupFields";
            this.Text = "Please select or add a new column from the data dictionary lookup below";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.DataDictionaryLookupFields_Layout);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataDictionaryLookupFields_FormClosing);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGrid)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
