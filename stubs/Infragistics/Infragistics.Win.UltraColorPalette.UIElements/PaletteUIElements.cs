// Part of the stand-in for the Infragistics WinForms controls: elements of the colour palette.
namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// The alpha slider of a colour palette.
    /// </summary>
    public class AlphaSliderUIElement : UIElement
    {
        internal AlphaSliderUIElement(UIElement parent) : base(parent)
        {
        }
    }

    /// <summary>
    /// The options button of a colour palette.
    /// </summary>
    public class OptionsButtonUIElement : UIElement
    {
        internal OptionsButtonUIElement(UIElement parent) : base(parent)
        {
        }
    }
}
