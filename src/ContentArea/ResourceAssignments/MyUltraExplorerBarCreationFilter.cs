using System.Linq;
using Infragistics.Win;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ResourceAssignments
{
    /// <summary>
    /// Keeps the grid from creating the child elements of its pre-row areas.
    /// </summary>
    public class MyUltraExplorerBarCreationFilter : IUIElementCreationFilter
    {
        public void AfterCreateChildElements(UIElement parent)
        {

        }
        /// <summary>
        /// Returning true skips the grid's own child creation, so pre-row areas such as row
        /// selectors stay empty while everything else builds normally.
        /// </summary>
        public bool BeforeCreateChildElements(UIElement parent)
        {
            if (parent is Infragistics.Win.UltraWinGrid.PreRowAreaUIElement)
                return true;

            return false;
        }
    }
}
