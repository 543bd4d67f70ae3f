namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Conferences
{
    /// <summary>
    /// The conference editor screen. The main window refers to it when creating items, but its
    /// screen is not part of this program, so it is never listed or opened.
    /// </summary>
    public class ConferenceEditor : ContentAreaBase
    {
    }
}
