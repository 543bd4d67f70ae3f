namespace Velneto.RISr2.r2Common.Utils
{
    /// <summary>
    /// Sections of the RIS shell a request comes from.
    /// </summary>
    public enum RISShellViewDataElements
    {
        /// <summary>The section list of the shell.</summary>
        SectionCode
    }
}
