/*
 * Names three dialog modes for the protocol editor: View, Add and Edit.
 */
using System.Windows.Forms;
using r2lib;
using Velneto.RISr2.DataWindow.FormDesigner.Utils;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ProtocolEditor
{
    public enum DialogMode
    {
        View,
        Add,
        Edit
    }
}
