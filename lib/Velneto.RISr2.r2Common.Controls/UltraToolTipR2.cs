using System.Windows.Forms;
using Infragistics.Win.UltraWinToolTip;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// Gives controls translated tool tips through a tool tip manager.
    /// </summary>
    public class UltraToolTipR2
    {
        private readonly UltraToolTipManager mManager;

        /// <summary>
        /// Tool tips shown by the manager.
        /// </summary>
        public UltraToolTipR2(UltraToolTipManager manager)
        {
            mManager = manager;
        }

        /// <summary>
        /// Gives the control a tool tip with the (translated) title and text.
        /// </summary>
        public void AddToolTip(Control control, string title, string text)
        {
            mManager.SetUltraToolTip(control, new UltraToolTipInfo(GUIIntercept.ApplyTranslation(text), GUIIntercept.ApplyTranslation(title)));
        }
    }
}
