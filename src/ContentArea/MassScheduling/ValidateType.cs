namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MassScheduling
{
    /// <summary>
    /// The check a control of the screening group type screen gets before a save; kept in the control's Tag.
    /// </summary>
    public enum ValidateType
    {
        SingleValue,
        MultipleValue,
        View,
        ViewNullable,
        NoShowReason,
        EODBlockingCode,
        EODcancellation,
        Description,
        EODDaysBetweenFrom,
        EODDaysBetweenTo,
        MultiSelectionPicker,
        GroupSize
    }
}
