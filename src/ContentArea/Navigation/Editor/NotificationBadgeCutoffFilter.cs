using System.Linq;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Notifications;
using Infragistics.Win.UltraWinExplorerBar;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Navigation.Editor
{
    /// <summary>
    /// Creation filter for explorer bar items: when an item shows a notification badge, its text
    /// area is narrowed so the text stops where the badge begins.
    /// </summary>
    public class NotificationBadgeCutoffFilter : IUIElementCreationFilter
    {
        /// <summary>
        /// Here we dynamically resize the ItemTextArea UIElement if there is a notification element
        /// this will cut off the notification element so that it doesnt overlap the notification bubble
        /// </summary>
        /// <param name="parent"></param>
        public void AfterCreateChildElements(UIElement parent)
        {
            if(parent is ItemUIElement)
            {
                UIElement navTextElem = ((ItemUIElement)parent).ChildElements.OfType<ItemTextAreaUIElement>().FirstOrDefault();
                UIElement notificationElem = ((ItemUIElement)parent).ChildElements.OfType<NotificationUIElement>().FirstOrDefault();

                if(navTextElem != null && notificationElem != null)
                {
                    System.Drawing.Rectangle rectangle = navTextElem.Rect;
                    // Width runs from the text's left edge to the badge's left edge, e.g. text at
                    // X=20 and badge at X=150 gives width 130. A badge left of the text would give
                    // a negative width.
                    rectangle.Width = notificationElem.Rect.X - navTextElem.Rect.X;

                    navTextElem.Rect = rectangle;
                }
            }
        }

        public bool BeforeCreateChildElements(UIElement parent)
        {
            // Returning false keeps the default child elements, so AfterCreateChildElements has
            // elements to adjust.
            return false;
        }
    }
}
