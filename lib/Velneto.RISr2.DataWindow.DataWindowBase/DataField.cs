namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// A field of a document map: a value taken from a control of a data window of a container.
    /// </summary>
    public class DataField
    {
        /// <summary>Tab text of the data window in its container.</summary>
        public string DataWindow { get; set; }

        /// <summary>Path of the value within the data window, for example the control name.</summary>
        public string XPathExpression { get; set; }
    }
}
