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
                ServerSchema.Execute(c, "insert into lookuptable_control (data_set_name, last_updated) values (@p0, localtimestamp) " +
                    "on conflict (data_set_name) do nothing", ds.DataSetName);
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
        /// Sends the DataSet's changes; the DataSet then holds the keys the server gave. Returns the names of
        /// the lookup DataSets the changes touch.
        /// </summary>
        internal List<string> UpdateLookupDataSet(DataSet ds)
        {
            return Call("updateLookupTable", new object[] { ds.DataSetName }, c =>
            {
                List<string> touched = new List<string>();
                foreach (string table in ServerSchema.Update(c, ds))
                {
                    touched.AddRange(ServerSchema.DataSetsWithTable(table));
                }
                touched.Add(ds.DataSetName);
                touched = touched.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                ServerSchema.Execute(c, "insert into lookuptable_control (data_set_name, last_updated) select unnest(@p0), localtimestamp " +
                    "on conflict (data_set_name) do update set last_updated = excluded.last_updated", (object)touched.ToArray());
                return touched;
            });
        }

        /// <summary>Fills an untyped DataSet with the database table (or view) of the same name.</summary>
        internal DataSet LoadSiteTable(string name)
        {
            return Call("getLookupTable", new object[] { name }, c =>
            {
                DataSet ds = new DataSet(name);
                DataTable t = ds.Tables.Add(name);
                using (NpgsqlCommand cmd = ServerSchema.Command(c, "select * from " + ServerSchema.Q(name)))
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

        /// <summary>When each lookup DataSet last changed on the server.</summary>
        internal Dictionary<string, DateTime> LookupTableVersions()
        {
            return Call("getLookupTableControl", new object[0], c => ServerSchema
                .Query(c, "select data_set_name, last_updated from lookuptable_control").Rows.Cast<DataRow>()
                .ToDictionary(r => (string)r[0], r => (DateTime)r[1], StringComparer.OrdinalIgnoreCase));
        }
    }
}
