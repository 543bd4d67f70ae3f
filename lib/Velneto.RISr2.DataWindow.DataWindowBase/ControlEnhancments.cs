using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// Helpers that make data window controls easier to use.
    /// </summary>
    public static class ControlEnhancments
    {
        /// <summary>
        /// A tip under an input control that shows the layout the entry must have.
        /// </summary>
        public static class MaskTip
        {
            private static ToolTip msTip;

            /// <summary>
            /// Shows the mask (for example "mm/dd/yyyy") just below the control for a few seconds.
            /// </summary>
            public static void DisplayMask(string mask, Control control)
            {
                if (control == null || string.IsNullOrEmpty(mask) || !control.IsHandleCreated)
                    return;
                if (msTip == null)
                    msTip = new ToolTip();
                msTip.Show(mask, control, new Point(0, control.Height), 3000);
            }
        }
    }
}
