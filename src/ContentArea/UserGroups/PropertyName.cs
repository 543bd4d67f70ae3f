/*
 * Names seven color properties. BackgroundColor is set to 0 and each later member counts up by
 * one, ending at 6.
 */
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserGroups
{
    public enum PropertyName
    {
        BackgroundColor = 0,
        GridLineColor,
        AlternatingBackColor,
        BackColor,
        ForeColor,
        SelectionBackColor,
        SelectionForeColor
    }
}
