using System.ComponentModel;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Grid
{
    /// <summary>
    /// The DataWindow's table grid over a table of the form's data, with alternating row colours.
    /// The DataWindow adds rows to it automatically where it supports that.
    /// </summary>
    public class DataGridTable : DataGrid
    {
        /// <summary>
        /// An empty grid.
        /// </summary>
        public DataGridTable()
        {
            AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
        }

        /// <summary>Clicking a column header sorts by it.</summary>
        [DefaultValue(true)]
        public bool AllowDefaultSort
        {
            get { return AllowSorting; }
            set { AllowSorting = value; }
        }

        /// <summary>The grid can add a row for the form automatically.</summary>
        [DefaultValue(false)]
        public bool IsAutomaticRowAdditionSupported { get; set; }

        /// <summary>The grid currently shows an automatically added row.</summary>
        [DefaultValue(false)]
        public bool HasAutomaticNewRow { get; set; }

        /// <summary>A row is being added automatically.</summary>
        [DefaultValue(false)]
        public bool IsDuringAutomaticRowAddition { get; set; }

        /// <summary>Index of the row being added.</summary>
        [DefaultValue(0)]
        public int CurrentRowForAdditionIndex { get; set; }
    }
}
