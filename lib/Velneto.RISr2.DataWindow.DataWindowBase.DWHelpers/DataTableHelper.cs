using System;
using System.Data;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers
{
    /// <summary>
    /// Finds the data set, row and value a data window control is mapped to.
    /// </summary>
    public static class DataTableHelper
    {
        /// <summary>
        /// The data set of that name in the store if it holds the table (or no table is asked for);
        /// otherwise null.
        /// </summary>
        public static DataSet GetDataSet(string dataSetName, string tableName, DataSetStore store)
        {
            DataSet loSet = store[dataSetName];
            if (loSet == null)
                return null;
            if (!string.IsNullOrEmpty(tableName) && !loSet.Tables.Contains(tableName))
                return null;
            return loSet;
        }

        /// <summary>
        /// The value of the control's mapped field, from the first row at or after startRow that
        /// passes the control's filter (null when there is none). A mapping that does not fit the
        /// data sets is reported on the console, one line per fault. With checkOnly only the
        /// mapping is checked and null is returned.
        /// </summary>
        public static object GetValueFromDataSet(Control control, DataWindow dataWindow, DataSetStore store, int startRow, out int foundRow, bool checkOnly)
        {
            foundRow = -1;
            FieldInfoProvider loInfo = dataWindow.fieldInfoProvider;
            string lstrSet = loInfo.GetDataSet(control);
            string lstrTable = loInfo.GetDataTable(control);
            string lstrField = loInfo.GetField(control);
            DataSet loSet = GetDataSet(lstrSet, lstrTable, store);
            if (loSet == null)
            {
                Console.WriteLine("Data set '" + lstrSet + "' with table '" + lstrTable + "' is not available");
                return null;
            }
            DataTable loTable = loSet.Tables[lstrTable];
            if (!loTable.Columns.Contains(lstrField))
            {
                Console.WriteLine("Field '" + lstrField + "' is not in " + lstrSet + "." + lstrTable);
                return null;
            }
            string lstrFilterField = loInfo.GetFilterField(control);
            if (lstrFilterField.Length > 0 && !loTable.Columns.Contains(lstrFilterField))
            {
                Console.WriteLine("Filter field '" + lstrFilterField + "' is not in " + lstrSet + "." + lstrTable);
                return null;
            }
            if (checkOnly)
                return null;
            foundRow = FindRow(loTable, lstrFilterField, GetFilterValue(control, dataWindow), startRow);
            if (foundRow < 0 || loTable.Rows[foundRow].IsNull(lstrField))
                return null;
            return loTable.Rows[foundRow][lstrField];
        }

        /// <summary>
        /// Index of the first live row at or after startRow whose filter column has the filter value
        /// (any row when there is no filter column); -1 when there is none.
        /// </summary>
        public static int FindRow(DataTable table, string filterField, string filterValue, int startRow)
        {
            for (int i = Math.Max(startRow, 0); i < table.Rows.Count; i++)
            {
                DataRow loRow = table.Rows[i];
                if (loRow.RowState == DataRowState.Deleted)
                    continue;
                if (string.IsNullOrEmpty(filterField) || Convert.ToString(loRow[filterField]) == filterValue)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The control's filter value; "{c:Name}" stands for the current value of control Name of
        /// the same data window.
        /// </summary>
        public static string GetFilterValue(Control control, DataWindow dataWindow)
        {
            string lstrValue = dataWindow.fieldInfoProvider.GetFilterValue(control);
            if (lstrValue.StartsWith("{c:") && lstrValue.EndsWith("}"))
            {
                Control loSource = ControlHelper.FindControlByName(lstrValue.Substring(3, lstrValue.Length - 4), dataWindow);
                return loSource == null ? "" : Convert.ToString(dataWindow.GetControlValue(loSource));
            }
            return lstrValue;
        }
    }
}
