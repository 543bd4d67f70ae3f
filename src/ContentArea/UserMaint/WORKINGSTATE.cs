/*
 * Two working states with distinct single-bit values: Online is 1 and Offline is 2.
 */
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserMaint
{
    public enum WORKINGSTATE
    {
        Online = 0x01,
        Offline = 0x02
    };
}
