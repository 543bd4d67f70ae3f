namespace Velneto.RISr2.Datastore.WebReference
{
    /// <summary>A foreign key of the RIS database: the source table and column refer to the destination's.</summary>
    public class FKMetaData
    {
        /// <summary>Table holding the reference.</summary>
        public string SrcTable;
        /// <summary>Referring column.</summary>
        public string SrcColumn;
        /// <summary>Table referred to.</summary>
        public string DstTable;
        /// <summary>Column referred to.</summary>
        public string DstColumn;
    }

    /// <summary>A column of a clinical table and the lookup whose values it must hold.</summary>
    public class TableLookupPair
    {
        /// <summary>Clinical table.</summary>
        public string TableName;
        /// <summary>Column of the clinical table.</summary>
        public string ColumnName;
        /// <summary>Lookup DataSet name.</summary>
        public string LookupName;
        /// <summary>Table of the lookup DataSet.</summary>
        public string LookupTableName;
        /// <summary>Column of the lookup table holding the values.</summary>
        public string LookupColumnName;
    }

    /// <summary>Outcome of a lookup check: whether values are missing from the lookup, and which.</summary>
    public class ErrorResult
    {
        /// <summary>True when the clinical column holds values the lookup lacks.</summary>
        public bool IsInvalid;
        /// <summary>The missing values, comma separated.</summary>
        public string MissingLookupValues;
    }

    /// <summary>The document of an auto text with its field map.</summary>
    public class AutoTextDetails
    {
        /// <summary>AUTO_TEXT_KEY of the auto text.</summary>
        public decimal Key;
        /// <summary>The document.</summary>
        public byte[] Doc;
        /// <summary>The document's field map.</summary>
        public string Map;
    }

    /// <summary>A date column by which worklist rows are picked for event regeneration.</summary>
    public class DateCriterion
    {
        /// <summary>Name shown to the user.</summary>
        public string DisplayName;
        /// <summary>Table holding the date; empty for a worklist column.</summary>
        public string TableName;
        /// <summary>Column holding the date.</summary>
        public string FieldName;
        /// <summary>Worklist column that joins the table to the worklist.</summary>
        public string ConnectorFieldName;
        /// <summary>SQL applied to the date column, {0} standing for it (e.g. "Trunc({0})").</summary>
        public string DateManipulation;
    }

    /// <summary>Kinds of the interface engine's configuration items.</summary>
    public enum EntityType
    {
        r2iNone,
        R2I_SERVER,
        R2IDevice,
        r2iChannel
    }
}
