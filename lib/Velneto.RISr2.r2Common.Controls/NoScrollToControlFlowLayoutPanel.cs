using System.Drawing;
using System.Windows.Forms;

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// A flow layout panel that keeps its scroll position when a child control gets the focus.
    /// </summary>
    public class NoScrollToControlFlowLayoutPanel : FlowLayoutPanel
    {
        /// <summary>
        /// Keeps the current scroll position.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }
    }
}
