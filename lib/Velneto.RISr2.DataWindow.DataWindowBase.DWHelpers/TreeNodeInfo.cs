namespace Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers
{
    /// <summary>
    /// What a tree node stands for: the kind of record (its identifier, e.g. a table name) and
    /// the record's key; kept in the node's Tag.
    /// </summary>
    public class TreeNodeInfo
    {
        /// <summary>
        /// Information of a node for the record of the kind with the key.
        /// </summary>
        public TreeNodeInfo(string identifier, decimal key)
        {
            Identifier = identifier;
            Key = key;
        }

        /// <summary>The kind of record.</summary>
        public string Identifier { get; private set; }

        /// <summary>The record's key.</summary>
        public decimal Key { get; private set; }
    }
}
