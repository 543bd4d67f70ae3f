using System.Collections.Generic;
using System.Data;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.r2Common.Utils
{
    /// <summary>
    /// The organization structure as a flat list.
    /// </summary>
    public static class OrganizationStructureHelper
    {
        /// <summary>Name of the column holding an entry's full path.</summary>
        public const string FullPathColumnName = "FULL_PATH";

        /// <summary>
        /// The ORG_STRUCTURE rows with a FULL_PATH column: the descriptions (or codes) from the
        /// root down to the entry, separated by "\".
        /// </summary>
        public static DataTable GetOrganizationStructureWithFullFath()
        {
            OrganizationStructure structure = new OrganizationStructure();
            RISDataStore.getInstance().loadLookupTable(structure);
            DataTable table = structure.ORG_STRUCTURE.Copy();
            table.Columns.Add(FullPathColumnName, typeof(string));
            foreach (OrganizationStructure.ORG_STRUCTURERow row in structure.ORG_STRUCTURE)
            {
                List<string> names = new List<string>();
                HashSet<decimal> seen = new HashSet<decimal>();
                for (OrganizationStructure.ORG_STRUCTURERow node = row; node != null && seen.Add(node.ORG_STRUCTURE_KEY);
                    node = node.IsPARENT_ORG_STRUCTURE_KEYNull() ? null : structure.ORG_STRUCTURE.FindByORG_STRUCTURE_KEY(node.PARENT_ORG_STRUCTURE_KEY))
                {
                    names.Insert(0, !node.IsDESCRIPTIONNull() && node.DESCRIPTION.Length > 0 ? node.DESCRIPTION : (node.IsCODENull() ? string.Empty : node.CODE));
                }
                table.Rows.Find(row.ORG_STRUCTURE_KEY)[FullPathColumnName] = string.Join("\\", names.ToArray());
            }
            table.AcceptChanges();
            return table;
        }
    }
}
