using System.Data;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.r2Common.Utils.DataSet
{
    /// <summary>
    /// Modalities named together with their location.
    /// </summary>
    public static class ModalityLocation
    {
        /// <summary>
        /// A MODALITY table with MODALITY_KEY and CODE columns, the code followed by the code of
        /// the modality's organization structure in brackets, e.g. "CT1 (MAIN)".
        /// </summary>
        public static DataTable GetCustomModalityLookupTable()
        {
            Modality modalities = new Modality();
            OrganizationStructure structure = new OrganizationStructure();
            RISDataStore.getInstance().loadLookupTable(modalities);
            RISDataStore.getInstance().loadLookupTable(structure);

            DataTable table = new DataTable(modalities.MODALITY.TableName);
            DataColumn key = table.Columns.Add(modalities.MODALITY.MODALITY_KEYColumn.ColumnName, typeof(decimal));
            table.Columns.Add(modalities.MODALITY.CODEColumn.ColumnName, typeof(string));
            table.PrimaryKey = new DataColumn[] { key };
            foreach (Modality.MODALITYRow modality in modalities.MODALITY)
            {
                string code = modality.IsCODENull() ? string.Empty : modality.CODE;
                OrganizationStructure.ORG_STRUCTURERow location = modality.IsORG_STRUCTURE_KEYNull() ? null : structure.ORG_STRUCTURE.FindByORG_STRUCTURE_KEY(modality.ORG_STRUCTURE_KEY);
                if (location != null && !location.IsCODENull() && location.CODE.Length > 0)
                {
                    code += " (" + location.CODE + ")";
                }
                table.Rows.Add(modality.MODALITY_KEY, code);
            }
            table.AcceptChanges();
            return table;
        }
    }
}
