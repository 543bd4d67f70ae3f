using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Npgsql;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        /// <summary>The documents and field maps of the auto texts, in the order of the keys (empty for one without a document).</summary>
        public AutoTextDetails[] getAutoTextByAutoTextKeys(decimal[] autoTextKeys)
        {
            return Call("getAutoTextByAutoTextKeys", new object[0], c =>
            {
                DataTable found = ServerSchema.Query(c, "select auto_text_key, doc, map from auto_text_document where auto_text_key = any(@p0)", (object)autoTextKeys);
                return autoTextKeys.Select(key =>
                {
                    DataRow row = found.Rows.Cast<DataRow>().FirstOrDefault(r => (decimal)r[0] == key);
                    return new AutoTextDetails
                    {
                        Key = key,
                        Doc = row == null || row.IsNull(1) ? new byte[0] : (byte[])row[1],
                        Map = row == null || row.IsNull(2) ? string.Empty : (string)row[2]
                    };
                }).ToArray();
            });
        }

        /// <summary>
        /// Saves the auto text lookup and the documents (sent compressed) with their field maps; documents of
        /// new auto texts follow the keys the server gives them.
        /// </summary>
        public void updateAutoText(DataSet autoText, List<AutoTextDetails> documents)
        {
            DataTable table = autoText.Tables["AUTO_TEXT"];
            Dictionary<AutoTextDetails, DataRow> rows = documents.ToDictionary(d => d, d => table.Rows.Find(d.Key));
            UpdateLookupDataSet(autoText);
            Call("updateAutoText", new object[0], c =>
            {
                foreach (AutoTextDetails document in documents)
                {
                    if (rows[document] != null && rows[document].RowState != DataRowState.Detached)
                    {
                        document.Key = (decimal)rows[document]["AUTO_TEXT_KEY"];
                    }
                    ServerSchema.Execute(c, "insert into auto_text_document (auto_text_key, doc, map) values (@p0, @p1, @p2) " +
                        "on conflict (auto_text_key) do update set doc = excluded.doc, map = excluded.map", document.Key, Decompress(document.Doc), document.Map);
                }
            });
        }

        /// <summary>
        /// Saves the distribution rules and keeps the application server's distribution tasks in step: one
        /// per active rule with a schedule trigger.
        /// </summary>
        public void updateDistributionRuleAndScheduleTask(DistributionRule rules)
        {
            UpdateLookupDataSet(rules);
            Call("updateDistributionRuleAndScheduleTask", new object[0], c =>
            {
                using (NpgsqlTransaction tx = c.BeginTransaction())
                {
                    ServerSchema.Execute(c, "delete from distribution_task where rule_key not in (select rule_key from distribution_rule " +
                        "where coalesce(active, 'Y') = 'Y' and coalesce(schedule_trigger, '') <> '')");
                    ServerSchema.Execute(c, "insert into distribution_task (rule_key, schedule_trigger, last_updated) select rule_key, schedule_trigger, " +
                        "localtimestamp from distribution_rule where coalesce(active, 'Y') = 'Y' and coalesce(schedule_trigger, '') <> '' " +
                        "on conflict (rule_key) do update set schedule_trigger = excluded.schedule_trigger, last_updated = excluded.last_updated " +
                        "where distribution_task.schedule_trigger <> excluded.schedule_trigger");
                    tx.Commit();
                }
            });
        }

        /// <summary>The bytes a GZip stream holds; other bytes as they are.</summary>
        private static byte[] Decompress(byte[] data)
        {
            if (data == null || data.Length < 2 || data[0] != 0x1f || data[1] != 0x8b)
            {
                return data;
            }
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream plain = new MemoryStream())
            {
                zip.CopyTo(plain);
                return plain.ToArray();
            }
        }
    }
}
