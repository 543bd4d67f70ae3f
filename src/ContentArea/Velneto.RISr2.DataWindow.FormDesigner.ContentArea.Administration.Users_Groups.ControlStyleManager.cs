/*
 * Declares a dialog mode for a user or a group, and a contract for cloning by name.
 */
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea
{
    public enum DialogMode
    {
        User,
        Group
    }

    interface IClonableCA
    {
        void Clone(string Name);
    }
}
