using System.ComponentModel;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls
{
    /// <summary>
    /// The DataWindow's combo box over a lookup table.
    /// </summary>
    public class Combobox : ComboBox
    {
        /// <summary>
        /// When filled from a lookup table, an inactive entry is still offered if it is the
        /// field's current or default value.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowDefaultsToAddInactiveItems { get; set; }
    }
}
