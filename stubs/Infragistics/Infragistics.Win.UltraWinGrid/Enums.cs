// Part of the stand-in for the Infragistics WinForms controls: the grid enumerations.
using System;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// How far a cell can be used: edited, only activated, or not even that.
    /// </summary>
    public enum Activation
    {
        AllowEdit,
        ActivateOnly,
        NoEdit,
        Disabled
    }

    /// <summary>
    /// Whether and where rows can be added through the grid.
    /// </summary>
    public enum AllowAddNew
    {
        Default,
        No,
        Yes,
        TemplateOnBottom,
        TemplateOnTop,
        FixedAddRowOnTop
    }

    /// <summary>
    /// Whether columns can be moved.
    /// </summary>
    public enum AllowColMoving
    {
        Default,
        NotAllowed,
        WithinBand
    }

    /// <summary>
    /// Whether columns can be swapped.
    /// </summary>
    public enum AllowColSwapping
    {
        Default,
        NotAllowed,
        WithinBand
    }

    /// <summary>
    /// Whether row summaries can be shown.
    /// </summary>
    public enum AllowRowSummaries
    {
        Default,
        False,
        True
    }

    /// <summary>
    /// How columns are sized to fill the grid's width.
    /// </summary>
    public enum AutoFitStyle
    {
        None,
        ResizeAllColumns,
        ExtendLastColumn
    }

    /// <summary>
    /// What a click on a cell does.
    /// </summary>
    public enum CellClickAction
    {
        Default,
        Edit,
        EditAndSelectText,
        RowSelect,
        CellSelect
    }

    /// <summary>
    /// Which rows an automatic column resize looks at.
    /// </summary>
    public enum ColumnAutoSizeMode
    {
        Default,
        None,
        VisibleRows,
        AllRowsInBand
    }

    /// <summary>
    /// Which columns a column chooser lists.
    /// </summary>
    public enum ColumnChooserStyle
    {
        Default,
        AllColumnsWithCheckBoxes,
        HiddenColumnsOnly,
        PlusMinusHierarchy
    }

    /// <summary>
    /// The editor style of a column.
    /// </summary>
    public enum ColumnStyle
    {
        Default,
        Edit,
        CheckBox,
        Date,
        DateTime,
        DateTimeWithoutDropDown,
        DateWithoutDropDown,
        DropDown,
        DropDownList,
        DropDownValidate,
        IntegerNonNegative,
        MaskedEdit,
        NumericText
    }

    /// <summary>
    /// Whether a column is left out of the column chooser.
    /// </summary>
    public enum ExcludeFromColumnChooser
    {
        Default,
        False,
        True
    }

    /// <summary>
    /// Where the filter row shows its clear buttons.
    /// </summary>
    public enum FilterClearButtonLocation
    {
        Default,
        Hidden,
        Row,
        RowAndCell,
        RowAndCellAreas,
        RowAndCellWhenRequired
    }

    /// <summary>
    /// The comparison of a filter condition.
    /// </summary>
    public enum FilterComparisionOperator
    {
        Equals,
        NotEquals,
        LessThan,
        GreaterThan,
        StartsWith,
        Contains
    }

    /// <summary>
    /// When a filter typed in the filter row is applied.
    /// </summary>
    public enum FilterEvaluationTrigger
    {
        Default,
        OnCellValueChange,
        KeyPress,
        OnLeaveCell
    }

    /// <summary>
    /// How the operand of a filter row cell is entered.
    /// </summary>
    public enum FilterOperandStyle
    {
        Default,
        Edit,
        Combo
    }

    /// <summary>
    /// The comparison a filter row cell uses unless another is chosen.
    /// </summary>
    public enum FilterOperatorDefaultValue
    {
        Default,
        Equals,
        NotEquals,
        StartsWith,
        Contains
    }

    /// <summary>
    /// The comparisons offered in a filter row cell.
    /// </summary>
    [Flags]
    public enum FilterOperatorDropDownItems
    {
        Default = 0,
        Equals = 1,
        NotEquals = 2,
        LessThan = 4,
        GreaterThan = 8,
        StartsWith = 16,
        Contains = 32
    }

    /// <summary>
    /// How rows are filtered: with a filter row, or with icons in the headers.
    /// </summary>
    public enum FilterUIType
    {
        Default,
        HeaderIcons,
        FilterRow
    }

    /// <summary>
    /// How a column header shows it can be fixed.
    /// </summary>
    public enum FixedHeaderIndicator
    {
        Default,
        None,
        Button
    }

    /// <summary>
    /// When a column header shows a check box.
    /// </summary>
    public enum HeaderCheckBoxVisibility
    {
        Default,
        Never,
        WhenUsingCheckEditor,
        Always
    }

    /// <summary>
    /// What a click on a column header does.
    /// </summary>
    public enum HeaderClickAction
    {
        Default,
        Select,
        SortSingle,
        SortMulti
    }

    /// <summary>
    /// How a column chooser deals with several bands.
    /// </summary>
    public enum MultipleBandSupport
    {
        Default,
        SingleBandOnly,
        ShowBandSelectionUI,
        BelowControl
    }

    /// <summary>
    /// Which rows an automatic column resize looks at.
    /// </summary>
    public enum PerformAutoSizeType
    {
        None,
        VisibleRows,
        AllRowsInBand
    }

    /// <summary>
    /// Which parts of a layout are copied.
    /// </summary>
    public enum PropertyCategories
    {
        All
    }

    /// <summary>
    /// What refreshing rows does.
    /// </summary>
    public enum RefreshRow
    {
        RefreshDisplay,
        FireInitializeRow,
        ReloadData
    }

    /// <summary>
    /// Lines connecting child rows.
    /// </summary>
    public enum RowConnectorStyle
    {
        Default,
        None,
        Dotted,
        Dashed,
        Solid
    }

    /// <summary>
    /// What happens to rows a filter excludes.
    /// </summary>
    public enum RowFilterAction
    {
        Default,
        HideFilteredOutRows,
        AppearancesOnly,
        DisableFilteredOutRows
    }

    /// <summary>
    /// Whether filters apply per row collection or to all rows of a band.
    /// </summary>
    public enum RowFilterMode
    {
        Default,
        SiblingRowsOnly,
        AllRowsInBand
    }

    /// <summary>
    /// Look of the header above the row selectors.
    /// </summary>
    public enum RowSelectorHeaderStyle
    {
        Default,
        None,
        ExtendFirstColumn,
        ColumnChooserButton,
        ColumnChooserButtonFixedSize
    }

    /// <summary>
    /// How far the grid scrolls.
    /// </summary>
    public enum ScrollBounds
    {
        ScrollToLastItem,
        ScrollToFill,
        None
    }

    /// <summary>
    /// How the grid scrolls while the thumb is dragged.
    /// </summary>
    public enum ScrollStyle
    {
        Deferred,
        Immediate
    }

    /// <summary>
    /// Which scroll bars the grid shows.
    /// </summary>
    public enum Scrollbars
    {
        Default,
        None,
        Horizontal,
        Vertical,
        Both,
        Automatic
    }

    /// <summary>
    /// How many items can be selected.
    /// </summary>
    public enum SelectType
    {
        Default,
        None,
        Single,
        Extended,
        SingleAutoDrag,
        ExtendedAutoDrag
    }

    /// <summary>
    /// When a row shows its expansion indicator.
    /// </summary>
    public enum ShowExpansionIndicator
    {
        Default,
        Always,
        Never,
        CheckOnDisplay,
        CheckOnExpand
    }

    /// <summary>
    /// The sort order of a column.
    /// </summary>
    public enum SortIndicator
    {
        None,
        Ascending,
        Descending,
        Disabled
    }

    /// <summary>
    /// Where summaries are shown.
    /// </summary>
    public enum SummaryDisplayAreas
    {
        Default,
        None
    }

    /// <summary>
    /// Which data errors the grid shows.
    /// </summary>
    public enum SupportDataErrorInfo
    {
        Default,
        None,
        RowsOnly,
        CellsOnly,
        RowsAndCells,
        MaintainStateAndShowCellIcon
    }

    /// <summary>
    /// Where the Tab key moves.
    /// </summary>
    public enum TabNavigation
    {
        Default,
        NextCell,
        NextControl,
        NextControlOnLastCell
    }

    /// <summary>
    /// How tips are shown.
    /// </summary>
    public enum TipStyle
    {
        Default,
        Show,
        Hide
    }

    /// <summary>
    /// Whether the text of a combo can be typed.
    /// </summary>
    public enum UltraComboStyle
    {
        Default,
        DropDown,
        DropDownList
    }

    /// <summary>
    /// Actions that can be performed on a grid.
    /// </summary>
    public enum UltraGridAction
    {
        AboveCell,
        BelowCell,
        NextCellByTab,
        PrevCell,
        EnterCell,
        EnterEditMode,
        EnterEditModeAndDropdown,
        ExitEditMode,
        CommitRow,
        AddNewRow
    }

    /// <summary>
    /// What the grid is doing; combined as flags.
    /// </summary>
    [Flags]
    public enum UltraGridState
    {
        None = 0,
        InEdit = 1,
        EditOnEnter = 2,
        TemplateValid = 4,
        TemplateInvalid = 8,
        RowDirty = 16,
        AddRow = 32
    }

    /// <summary>
    /// Whether the grid shows one band or several.
    /// </summary>
    public enum ViewStyle
    {
        Default,
        SingleBand,
        MultiBand
    }

    /// <summary>
    /// How the bands are arranged.
    /// </summary>
    public enum ViewStyleBand
    {
        Default,
        Vertical,
        Horizontal,
        OutlookGroupBy
    }
}
