using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Grid
{
    /// <summary>
    /// The DataWindow's table grid: a read-only grid over a table of the form's data, with
    /// alternating row colours.
    /// </summary>
    public class DataGridTable : DataGrid
    {
        /// <summary>
        /// An empty read-only grid.
        /// </summary>
        public DataGridTable()
        {
            ReadOnly = true;
            AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
        }
    }
}
