using System.Drawing;
using System.Windows.Forms;

namespace Velneto.RISr2.r2Common.Utils
{
    /// <summary>
    /// Helpers that keep a control from showing half-done work.
    /// </summary>
    public static class GuiHelper
    {
        private const string csLoadingScreenName = "GuiHelperLoadingScreen";

        /// <summary>
        /// Stops the control's layout until <see cref="ResumeDrawing"/>.
        /// </summary>
        public static void SuspendDrawing(Control control)
        {
            control.SuspendLayout();
        }

        /// <summary>
        /// Lays the control out again and repaints it.
        /// </summary>
        public static void ResumeDrawing(Control control)
        {
            control.ResumeLayout(true);
            control.Invalidate(true);
        }

        /// <summary>
        /// Covers the control with a "Loading..." screen until <see cref="RemoveLoadingScreen"/>.
        /// </summary>
        public static void HideWithLoadingScreen(Control control)
        {
            if (control.Controls[csLoadingScreenName] != null)
            {
                return;
            }
            Label screen = new Label();
            screen.Name = csLoadingScreenName;
            screen.Text = ControlIntercept.GUIIntercept.ApplyTranslation("Loading...");
            screen.TextAlign = ContentAlignment.MiddleCenter;
            screen.BackColor = control.BackColor;
            screen.Dock = DockStyle.Fill;
            control.Controls.Add(screen);
            screen.BringToFront();
            control.Refresh();
        }

        /// <summary>
        /// Removes the screen <see cref="HideWithLoadingScreen"/> put over the control.
        /// </summary>
        public static void RemoveLoadingScreen(Control control)
        {
            Control screen = control.Controls[csLoadingScreenName];
            if (screen != null)
            {
                control.Controls.Remove(screen);
                screen.Dispose();
            }
        }
    }
}
