using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserMaint
{
    /// <summary>
    /// The panel a user configuration layout shows in its UserRoles data window.
    /// </summary>
    public class UserMaintUserRoles : UserControl
    {
    }
}
