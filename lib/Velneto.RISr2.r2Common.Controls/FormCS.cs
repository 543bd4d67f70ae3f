using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// Base of the program's dialogs: its caption and the texts of its controls are translated
    /// when it loads.
    /// </summary>
    public class FormCS : Form
    {
        /// <summary>
        /// Translates the caption and control texts, then raises Load.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            Text = GUIIntercept.ApplyTranslation(Text, true);
            Translate(Controls);
            base.OnLoad(e);
        }

        private static void Translate(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is Label || control is ButtonBase || control is GroupBox)
                {
                    control.Text = GUIIntercept.ApplyTranslation(control.Text, true);
                }
                Translate(control.Controls);
            }
        }
    }
}
