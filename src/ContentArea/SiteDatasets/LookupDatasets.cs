using Infragistics.Win.UltraWinGrid;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets
{
    /// <summary>
    /// The lookup tables screen.
    /// </summary>
    public class LookupDatasets : ContentAreaBase
    {
        /// <summary>
        /// False, with the first cell in error activated, while a row of the grid holds errors.
        /// </summary>
        public static bool IsValid(UltraGrid grid)
        {
            return DataDictionaryLookupFields.IsValid(grid);
        }
    }
}
