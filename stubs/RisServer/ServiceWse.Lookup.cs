using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        /// <summary>
        /// Fills every table of the DataSet from the server, records the DataSet as a lookup table, and
        /// returns the server's time of the read.
        /// </summary>
        internal DateTime LoadLookupDataSet(DataSet ds)
        {
            return Call("loadLookupTable", new object[] { ds.DataSetName }, c =>
            {
                DateTime readAt = (DateTime)ServerSchema.Scalar(c, "select localtimestamp");
                ServerSchema.EnsureTables(c, ds);
                ServerSchema.Execute(c, "insert into lookuptable_control (data_set_name, last_updated) values (upper(@p0), @p1) " +
                    "on conflict (data_set_name) do nothing", ds.DataSetName, readAt);
                foreach (DataTable t in ds.Tables)
                {
                    ServerSchema.Fill(c, t, null);
                }
                return readAt;
            });
        }

        /// <summary>Fills the table with the rows whose column has the value, and the rows related to them.</summary>
        internal void LoadLookupRows(DataSet ds, DataTable table, DataColumn column, object value)
        {
            Call("getLookupTable", new object[] { ds.DataSetName, table.TableName, column.ColumnName, value },
                c => ServerSchema.FillRelated(c, table, column, value));
        }

        /// <summary>
        /// Sends the DataSet's changes; the DataSet then holds the keys the server gave. The lookup DataSets
        /// the changes touch are reported through <see cref="LookupsChanged"/>. A study plan (SPS_PLAN) is kept
        /// as the default ('Y') when it links a procedure to that procedure's Default SPS, else 'N'.
        /// </summary>
        internal void UpdateLookupDataSet(DataSet ds)
        {
            Call("updateLookupTable", new object[] { ds.DataSetName }, c =>
            {
                List<string> tables = ServerSchema.Update(c, ds);
                if (tables.Contains("SPS_PLAN") || tables.Contains("PROCEDURE_CODE"))
                {
                    ServerSchema.EnsureTables(c, new ProcedurePlan(), new ProcedureCodes());
                    ServerSchema.Execute(c, "update sps_plan p set use_as_default = case when exists (select 1 from procedure_code d where " +
                        "d.procedure_code_key = p.procedure_code_key and d.default_sps_code_key = p.sps_code_key) then @p0 else @p1 end", "Y", "N");
                    tables.Add("SPS_PLAN");
                }
                tables.AddRange(ServerSchema.Query(c, "select distinct upper(view_name) from information_schema.view_table_usage " +
                    "where view_schema = current_schema() and table_name = any(@p0)", (object)tables.Select(t => t.ToLowerInvariant()).ToArray())
                    .Rows.Cast<DataRow>().Select(r => (string)r[0]));
                List<string> touched = tables.SelectMany(ServerSchema.DataSetsWithTable).ToList();
                SyncSpeechMagicUsers(c, ds);
                if (touched.Count > 0)
                {
                    touched.Add(ds.DataSetName);
                    TouchLookups(c, touched);
                }
            });
        }

        /// <summary>Records on the server that the lookup DataSets changed now, and reports them.</summary>
        internal void TouchLookups(NpgsqlConnection c, List<string> dataSetNames)
        {
            List<string> names = dataSetNames.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            ServerSchema.Execute(c, "insert into lookuptable_control (data_set_name, last_updated) select upper(unnest(@p0)), localtimestamp " +
                "on conflict (data_set_name) do update set last_updated = excluded.last_updated", (object)names.ToArray());
            LookupsChanged(names);
        }

        /// <summary>Called after lookup DataSets changed on the server, with their names.</summary>
        protected virtual void LookupsChanged(List<string> dataSetNames)
        {
        }

        /// <summary>
        /// Fills an untyped DataSet with the database table (or view) of the same name, or with the table
        /// the lookup table index names for it.
        /// </summary>
        internal DataSet LoadSiteTable(string name)
        {
            return Call("getLookupTable", new object[] { name }, c =>
            {
                DataSet ds = new DataSet(name);
                string table = (string)ServerSchema.Scalar(c, "select table_name from lookup_table_index where lower(data_set_name) = lower(@p0)", name) ?? name;
                DataTable t = ds.Tables.Add(table);
                using (NpgsqlCommand cmd = ServerSchema.Command(c, "select * from " + ServerSchema.QuoteName(table)))
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    t.Load(reader);
                }
                foreach (DataColumn col in t.Columns)
                {
                    col.ColumnName = col.ColumnName.ToUpperInvariant();
                }
                return ds;
            });
        }

        /// <summary>Fills the list of lookup DataSets (names in upper case) with when each last changed on the server.</summary>
        internal void LoadLookupTableControl(LookupTableControl control)
        {
            Call("getLookupTableControl", new object[0], c => ServerSchema.Fill(c, control.LOOKUPTABLE_CONTROL, null));
        }
    }
}
