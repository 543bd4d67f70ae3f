using System.ComponentModel;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls
{
    /// <summary>
    /// A button that works on the rows of a data grid of the same data window.
    /// </summary>
    public class GridButtonBase : Button
    {
        /// <summary>Name of the data grid the button works on.</summary>
        [Category("Data Mapping"), DefaultValue("")]
        public string LinkedDataGrid { get; set; } = "";
    }
}
