namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExtraShowConditionEditore
{
    /// <summary>
    /// The extra show condition editor screen. The main window refers to it when creating items,
    /// but its screen is not part of this program, so it is never listed or opened.
    /// </summary>
    public class ExtraShowConditionEditor : ContentAreaBase
    {
    }
}
