// Part of the stand-in for the Infragistics WinForms controls: the shared enumerations.
using System;

namespace Infragistics.Win
{
    /// <summary>
    /// A boolean setting that can also defer to the owner's default.
    /// </summary>
    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }

    /// <summary>
    /// Transparency of a part of an appearance.
    /// </summary>
    public enum Alpha
    {
        Default,
        Transparent
    }

    /// <summary>
    /// When the buttons of an embedded editor are shown.
    /// </summary>
    public enum ButtonDisplayStyle
    {
        OnMouseEnter,
        Always
    }

    /// <summary>
    /// The drawing phases a draw filter can take over.
    /// </summary>
    [Flags]
    public enum DrawPhase
    {
        None = 0,
        BeforeDrawChildElements = 1
    }

    /// <summary>
    /// Whether the text of a combo editor can be typed.
    /// </summary>
    public enum DropDownStyle
    {
        Default,
        DropDown,
        DropDownList
    }

    /// <summary>
    /// What a combo editor with check boxes takes its value from.
    /// </summary>
    public enum EditorWithComboValueSource
    {
        Default,
        CheckedItems
    }

    /// <summary>
    /// What a background gradient is aligned to.
    /// </summary>
    public enum GradientAlignment
    {
        Default,
        Element
    }

    /// <summary>
    /// How a background gradient runs.
    /// </summary>
    public enum GradientStyle
    {
        Default,
        None,
        Horizontal,
        Vertical,
        VerticalBump
    }

    /// <summary>
    /// Horizontal alignment.
    /// </summary>
    public enum HAlign
    {
        Default,
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Vertical alignment.
    /// </summary>
    public enum VAlign
    {
        Default,
        Top,
        Middle,
        Bottom
    }

    /// <summary>
    /// How headers are drawn.
    /// </summary>
    public enum HeaderStyle
    {
        Default,
        WindowsXPCommand,
        XPThemed
    }

    /// <summary>
    /// Which part of a checked list item toggles the check.
    /// </summary>
    public enum ItemCheckArea
    {
        Default,
        CheckBox,
        Item
    }

    /// <summary>
    /// How text that does not fit is cut.
    /// </summary>
    public enum TextTrimming
    {
        Default,
        None,
        EllipsisCharacter,
        Word
    }

    /// <summary>
    /// Border of an element.
    /// </summary>
    public enum UIElementBorderStyle
    {
        Default,
        None,
        Dotted,
        Etched,
        Rounded1,
        Solid
    }

    /// <summary>
    /// Style of a button.
    /// </summary>
    public enum UIElementButtonStyle
    {
        Default,
        Borderless
    }

    /// <summary>
    /// Order of the items of a value list.
    /// </summary>
    public enum ValueListSortStyle
    {
        None,
        Ascending
    }
}
