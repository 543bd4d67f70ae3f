namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// How many nodes of a <see cref="TreeView"/> can be selected.
    /// </summary>
    public enum TreeViewSelectionMode
    {
        /// <summary>One node.</summary>
        SingleSelect,
        /// <summary>Several nodes, with Ctrl (toggle) and Shift (range).</summary>
        MultiSelect
    }
}
