/*
 * Draw filter for an Infragistics color palette that asks to handle only the alpha slider and
 * options button elements, before their child elements are drawn. In that phase, DrawElement
 * disables those elements and returns false, so default drawing still happens. Every other element
 * gets DrawPhase.None, which leaves it to normal drawing.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ScheduleAvailability
{
    class ColorPalleteDrawFilter : IUIElementDrawFilter
    {
        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            if (drawParams.Element is Infragistics.Win.UltraColorPalette.UIElements.AlphaSliderUIElement ||
                 drawParams.Element is Infragistics.Win.UltraColorPalette.UIElements.OptionsButtonUIElement)
            {
                drawParams.Element.Enabled = false;
                return false;
            }
            else
                return false;
        }

        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            if (drawParams.Element is Infragistics.Win.UltraColorPalette.UIElements.AlphaSliderUIElement ||
                drawParams.Element is Infragistics.Win.UltraColorPalette.UIElements.OptionsButtonUIElement)
                return DrawPhase.BeforeDrawChildElements;

            else
                return DrawPhase.None;
        }
    }
}
