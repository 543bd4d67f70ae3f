using System.Data;
using System.Text;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets
{
    /// <summary>
    /// The lookup tables screen.
    /// </summary>
    public class LookupDatasets : ContentAreaBase
    {
        /// <summary>
        /// Commits the grid's pending edit and refuses (with a message naming the first row's
        /// errors) when a row of its data still holds errors.
        /// </summary>
        public static bool IsValid(UltraGrid grid)
        {
            grid.UpdateData();
            foreach (UltraGridRow row in grid.Rows)
            {
                DataRowView view = row.ListObject as DataRowView;
                if (view == null || !view.Row.HasErrors)
                {
                    continue;
                }
                StringBuilder errors = new StringBuilder();
                if (view.Row.RowError.Length > 0)
                {
                    errors.AppendLine(view.Row.RowError);
                }
                foreach (DataColumn column in view.Row.GetColumnsInError())
                {
                    errors.AppendLine(column.ColumnName + ": " + view.Row.GetColumnError(column));
                }
                grid.ActiveRow = row;
                MessageBoxCS.Show(GUIIntercept.ApplyTranslation("Please correct the errors before saving.", true) + "\r\n" + errors, "Vue RIS");
                return false;
            }
            return true;
        }
    }
}
