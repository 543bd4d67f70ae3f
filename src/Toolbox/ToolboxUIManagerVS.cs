namespace Velneto.RISr2.DataWindow.FormDesigner.Toolbox
{
    /// <summary>
    /// State of the toolbox shared with the code that places controls.
    /// </summary>
    public static class ToolboxUIManagerVS
    {
        /// <summary>
        /// Whether a control placed from the toolbox gets a label linked to it ("+ Label"). Code
        /// that places controls itself turns it off for the time it does so.
        /// </summary>
        public static bool IsPlusLabelSelected { get; set; }
    }
}
