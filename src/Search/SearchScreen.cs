using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;

namespace Velneto.RISr2.DataWindow.FormDesigner.Search
{
    /// <summary>
    /// The search panel designer screen. The main window refers to it to fetch the designer files,
    /// but its screen is not part of this program, so it is never listed or opened.
    /// </summary>
    public class SearchScreen : ContentAreaBase
    {
    }
}
