namespace r2Common.Fields
{
    /// <summary>
    /// A named place of a report document. The document marks it with the bookmark "START" plus
    /// the field's Id; fields nest through ParentId (0 for a field at the top).
    /// </summary>
    public class Field
    {
        /// <summary>Number of the field, unique within its document map.</summary>
        public int Id { get; set; }

        /// <summary>Id of the field that holds this one, or 0.</summary>
        public int ParentId { get; set; }

        /// <summary>Name of the field, e.g. "Body" or "ExamInfo.txtName".</summary>
        public string Name { get; set; }

        /// <summary>
        /// A copy of the field of the same kind.
        /// </summary>
        public Field Clone()
        {
            return (Field)MemberwiseClone();
        }
    }

    /// <summary>
    /// A field the reporting system fills itself: the report body, a jump point or a text the
    /// user types.
    /// </summary>
    public class InternalField : Field
    {
    }

    /// <summary>
    /// A field filled from the RIS: the value of a control (XPathExpression) of a data window
    /// (the tab text of the data window in its container).
    /// </summary>
    public class DataField : Field
    {
        /// <summary>Tab text of the data window in its container.</summary>
        public string DataWindow { get; set; }

        /// <summary>Path of the value within the data window, for example the control name.</summary>
        public string XPathExpression { get; set; }
    }
}
