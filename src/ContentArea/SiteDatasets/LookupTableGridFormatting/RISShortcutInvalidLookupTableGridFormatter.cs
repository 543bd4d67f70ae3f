/*
 * Disables every top-level grid row whose SYSTEM cell text is exactly "Y", leaving all other rows
 * editable, and returns "RIS_SHORTCUT_INVALID" as its identifier.
 */
using Infragistics.Win.UltraWinGrid;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets.LookupTableGridFormatting
{
    class RISShortcutInvalidLookupTableGridFormatter : BaseLookupTableGridFormatter
    {
        public override void FormatUltraGrid(UltraGrid ug)
        {
            // Restrict user from editing fields that are not applicable
            foreach (UltraGridRow ugr in ug.DisplayLayout.Rows)
            {
                // The comparison is case-sensitive, so "y" or "Yes" leaves the row editable.
                if (ugr.Cells["SYSTEM"].Value.ToString() == "Y")// System created RIS Shortcuts
				{
                    ugr.Activation = Activation.Disabled;
                }
            }
        }

        public override string getFactoryIdentifier()
        {
            return "RIS_SHORTCUT_INVALID";
        }
    }
}
