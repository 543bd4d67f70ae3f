using System.Drawing;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls
{
    /// <summary>
    /// A drop-down window that shows a control beside another control.
    /// </summary>
    public class Popup : ToolStripDropDown
    {
        /// <summary>
        /// Where the popup opens relative to its owner.
        /// </summary>
        public enum ePlacement
        {
            /// <summary>Below the owner.</summary>
            Bottom,
            /// <summary>Above the owner.</summary>
            Top,
            /// <summary>Left of the owner.</summary>
            Left,
            /// <summary>Right of the owner.</summary>
            Right
        }

        private readonly ToolStripControlHost mHost;

        /// <summary>
        /// A popup showing the content control.
        /// </summary>
        public Popup(Control content)
        {
            AutoSize = false;
            Padding = Padding.Empty;
            mHost = new ToolStripControlHost(content);
            mHost.Margin = Padding.Empty;
            mHost.Padding = Padding.Empty;
            mHost.AutoSize = false;
            mHost.Size = content.Size;
            Size = content.Size;
            Items.Add(mHost);
        }

        /// <summary>
        /// Opens the popup beside the owner.
        /// </summary>
        public void Show(Control owner, ePlacement placement)
        {
            Point location;
            switch (placement)
            {
                case ePlacement.Top:
                    location = new Point(0, -Height);
                    break;
                case ePlacement.Left:
                    location = new Point(-Width, 0);
                    break;
                case ePlacement.Right:
                    location = new Point(owner.Width, 0);
                    break;
                default:
                    location = new Point(0, owner.Height);
                    break;
            }
            Show(owner, location);
        }
    }
}
