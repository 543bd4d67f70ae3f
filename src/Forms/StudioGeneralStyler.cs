/*
 * Gives a form a fixed dialog frame with no maximize or minimize box, no icon and no taskbar
 * entry.
 */
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
    public class StudioGeneralStyler
    {
        public static void StudioGeneralFormStyler(Form aForm)
        {
            aForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            aForm.MaximizeBox = false;
            aForm.MinimizeBox = false;
            aForm.ShowIcon = false;
            aForm.ShowInTaskbar = false;
        }
    }
}
