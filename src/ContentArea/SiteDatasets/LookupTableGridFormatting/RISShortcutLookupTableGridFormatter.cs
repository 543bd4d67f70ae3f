/*
 * Disables every top-level row in the grid so none of them can be edited, and returns
 * "RIS_SHORTCUT" as its identifier.
 */
using Infragistics.Win.UltraWinGrid;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets.LookupTableGridFormatting
{
    class RISShortcutLookupTableGridFormatter : BaseLookupTableGridFormatter
    {
        public override void FormatUltraGrid(UltraGrid ug)
        {
            // Restrict user from editing fields that are not applicable
            foreach (UltraGridRow ugr in ug.DisplayLayout.Rows)
            {
                // No cell value is checked here, unlike the SYSTEM test used for invalid
                // shortcuts.
                ugr.Activation = Activation.Disabled;
            }
        }

        public override string getFactoryIdentifier()
        {
            return "RIS_SHORTCUT";
        }
    }
}
