namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// Version of the data window code built for "Test in RIS"; each test build puts its types in
    /// namespace DataWindow.v&lt;TestVer&gt; so that it can be loaded beside the earlier ones.
    /// </summary>
    public static class TestingDWVersion
    {
        /// <summary>Number of the latest test build; 0 before the first.</summary>
        public static int TestVer { get; set; }
    }
}
