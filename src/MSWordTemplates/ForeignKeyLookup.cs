using System.Collections;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.FormDesigner.MSWordTemplates
{
    /// <summary>
    /// The foreign keys of the RIS database, read once, to tell what a column links to.
    /// </summary>
    public class ForeignKeyLookup
    {
        private readonly FKMetaData[] mForeignKeys;

        public ForeignKeyLookup()
        {
            mForeignKeys = RISDataStore.getInstance().getFKMetadata();
        }

        /// <summary>
        /// "TABLE.COLUMN" of every key the column of the table refers to.
        /// </summary>
        public ArrayList getDataSetNames(string tableName, string columnName)
        {
            ArrayList targets = new ArrayList();
            foreach (FKMetaData foreignKey in mForeignKeys)
            {
                if (foreignKey.SrcTable == tableName && foreignKey.SrcColumn == columnName)
                {
                    targets.Add(foreignKey.DstTable + "." + foreignKey.DstColumn);
                }
            }
            return targets;
        }
    }
}
