namespace Velneto.RISr2.Datastore.WebReference
{
    /// <summary>Asks for the number of rows of a worklist, optionally narrowed to one column value.</summary>
    public class WorklistCountRequest
    {
        /// <summary>Name of the worklist.</summary>
        public string WorkListName;
        /// <summary>Column the count is narrowed by; empty for all rows.</summary>
        public string FilterColumnName;
        /// <summary>Value of that column.</summary>
        public object FilterColumnValue;
        /// <summary>Part of the RIS shell the request comes from.</summary>
        public object section;
    }

    /// <summary>The number of rows of a worklist for one request.</summary>
    public class WorklistCountResponse
    {
        /// <summary>The request this answers.</summary>
        public WorklistCountRequest WorklistCountRequestForCurrentCount;
        /// <summary>Rows counted.</summary>
        public int WorklistCount;
    }
}
