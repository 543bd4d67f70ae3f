using System;
using System.Data;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers
{
    /// <summary>
    /// Control helpers that know data windows and their containers.
    /// </summary>
    public static partial class ControlHelper
    {
        /// <summary>
        /// The data window the control belongs to (the control itself if it is one), or null.
        /// </summary>
        public static DataWindow FindParentDataWindow(Control control)
        {
            for (Control loControl = control; loControl != null; loControl = loControl.Parent)
            {
                if (loControl is DataWindow)
                    return (DataWindow)loControl;
            }
            return null;
        }

        /// <summary>
        /// The data window container that shows the control, or null.
        /// </summary>
        public static DWContainer FindDWC(Control control)
        {
            for (Control loControl = control; loControl != null; loControl = loControl.Parent)
            {
                if (loControl is DWContainer)
                    return (DWContainer)loControl;
            }
            return null;
        }

        /// <summary>
        /// Fills a combo box with the rows of its lookup (Lookup Dataset, Lookup Data Table, Lookup
        /// Desc and Lookup ID of its data window's field mapping), taken from the store. With
        /// addBlank the list starts with an empty entry. A lookup that is not in the store or lacks
        /// a column throws InvalidOperationException naming the fault.
        /// </summary>
        public static void DoPopulateCombo(ComboBox combo, DataSetStore store, bool addBlank)
        {
            DataWindow loDataWindow = FindParentDataWindow(combo);
            if (loDataWindow == null)
                return;
            FieldInfoProvider loInfo = loDataWindow.fieldInfoProvider;
            string lstrSet = loInfo.GetLookupDataSet(combo);
            if (lstrSet.Length == 0)
                return;
            DataSet loSet = store[lstrSet];
            if (loSet == null || loSet.Tables.Count == 0)
                throw new InvalidOperationException("Lookup data set '" + lstrSet + "' is not available");
            string lstrTable = loInfo.GetLookupDataTable(combo);
            DataTable loTable = lstrTable.Length == 0 ? loSet.Tables[0] : loSet.Tables[lstrTable];
            if (loTable == null)
                throw new InvalidOperationException("Lookup table '" + lstrSet + "." + lstrTable + "' does not exist");
            string lstrDesc = loInfo.GetLookupDesc(combo);
            string lstrId = loInfo.GetLookupID(combo);
            foreach (string lstrColumn in new string[] { lstrDesc, lstrId })
            {
                if (lstrColumn.Length == 0 || !loTable.Columns.Contains(lstrColumn))
                    throw new InvalidOperationException("Lookup column '" + lstrColumn + "' is not in " + lstrSet + "." + loTable.TableName);
            }
            DataTable loList = new DataTable(loTable.TableName);
            loList.Columns.Add(lstrDesc, typeof(string));
            loList.Columns.Add(lstrId == lstrDesc ? lstrId + "_ID" : lstrId, loTable.Columns[lstrId].DataType);
            if (addBlank)
                loList.Rows.Add("", DBNull.Value);
            foreach (DataRow loRow in loTable.Rows)
            {
                if (loRow.RowState != DataRowState.Deleted)
                    loList.Rows.Add(Convert.ToString(loRow[lstrDesc]), loRow[lstrId]);
            }
            combo.DataSource = null;
            combo.DisplayMember = loList.Columns[0].ColumnName;
            combo.ValueMember = loList.Columns[1].ColumnName;
            combo.DataSource = loList;
        }
    }
}
