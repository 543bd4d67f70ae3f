using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers
{
    /// <summary>
    /// A list of controls, also usable where an <see cref="ArrayList"/> is expected.
    /// </summary>
    public class ControlList : List<Control>
    {
        /// <summary>
        /// The controls as an <see cref="ArrayList"/>.
        /// </summary>
        public static implicit operator ArrayList(ControlList list)
        {
            return new ArrayList(list);
        }
    }
}
