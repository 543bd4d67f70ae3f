using Infragistics.Win.UltraWinEditors;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls
{
    /// <summary>
    /// The program's date editor: a date editor with a drop-down calendar that may be empty.
    /// </summary>
    public class VelnetoDateTimePicker : UltraDateTimeEditor
    {
    }
}
