/*
 * Names the two kinds of local lookup a worklist column definition can use.
 */
using System.Windows.Forms;
using r2lib;
using Velneto.RISr2.DataWindow.FormDesigner.Utils;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.Worklist.ColumnDefinitionContext
{
    public enum LocalLookupType
    {
        BasicLocalLookup,
        ExtensionColumn
    }
}
