/*
 * Reads a table's columns from the PostgreSQL catalogs and reports their types under the studio's
 * names, such as NUMBER, VARCHAR2, CHAR, DATE, BLOB and CLOB. Edits to a site table are applied as
 * ALTER TABLE statements in one transaction. If the site table is missing, it is first created
 * with a key column that refers to its table's single-column primary key. Worklist columns are
 * added to or dropped from site_worklist. They are refilled by an update-from over their computed
 * expression, and their type is found with a zero-row select. The tables and relations the
 * worklist joins are returned as empty DataTables. Every public method runs its work through Call
 * with a connection, and schema changes then touch the lookups TablesExtensionsMetaData and the
 * table's name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        private const string csColumnsSql = "select upper(a.attname) as name, case t.typname when 'numeric' then 'NUMBER' when 'varchar' then 'VARCHAR2' " +
            "when 'bpchar' then 'CHAR' when 'timestamp' then 'DATE' when 'date' then 'DATE' when 'bytea' then 'BLOB' when 'text' then 'CLOB' " +
            "else upper(t.typname) end as type, case when a.atttypmod > 4 and t.typname in ('varchar', 'bpchar') then a.atttypmod - 4 " +
            "when a.atttypmod > 4 then (a.atttypmod - 4) >> 16 else 0 end as size, coalesce(col_description(a.attrelid, a.attnum), '') as comment " +
            "from pg_attribute a join pg_type t on t.oid = a.atttypid where a.attrelid = to_regclass(@p0) and a.attnum > 0 and not a.attisdropped order by a.attnum";

        /// <summary>The columns of a table: name, type (as the studio names types), size and comment.</summary>
        public SiteTableDetails getTableDetailsObj(string table)
        {
            return Call("getTableDetailsObj", new object[] { table }, c => TableDetails(c, table));
        }

        /// <summary>The columns of the site table of a table (SITE_ followed by the table's name).</summary>
        public SiteTableDetails getSiteTableDetailsObj(string table)
        {
            return Call("getSiteTableDetailsObj", new object[] { table }, c => TableDetails(c, SiteTableName(table)));
        }

        /// <summary>
        /// Applies the column changes to the site table of a table, creating it (keyed like its table) when
        /// missing: added rows become columns, deleted rows are dropped, changed rows renamed or retyped. Rows
        /// named "_" and a column name are the table's own columns, shown beside the site table's, and left alone.
        /// </summary>
        public void updateSiteTableDetails(string table, SiteTableDetails details)
        {
            string site = SiteTableName(table);
            Call("updateSiteTableDetails", new object[] { site }, c =>
            {
                using (NpgsqlTransaction tx = c.BeginTransaction())
                {
                    EnsureSiteTable(c, site);
                    foreach (SiteTableDetails.MetaDataRow row in details.MetaData.Rows)
                    {
                        string target = ServerSchema.QuoteName(site);
                        if (((string)row[details.MetaData.ColumnNameColumn, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]).StartsWith("_"))
                        {
                            continue;
                        }
                        if (row.RowState == DataRowState.Deleted)
                        {
                            ServerSchema.Execute(c, "alter table " + target + " drop column if exists " +
                                ServerSchema.QuoteName((string)row[details.MetaData.ColumnNameColumn, DataRowVersion.Original]));
                            continue;
                        }
                        if (row.RowState == DataRowState.Added)
                        {
                            ServerSchema.Execute(c, "alter table " + target + " add column " + ServerSchema.QuoteName(row.ColumnName) + " " + SqlTypeOf(row.Type, Size(row)));
                        }
                        else if (row.RowState == DataRowState.Modified)
                        {
                            string old = (string)row[details.MetaData.ColumnNameColumn, DataRowVersion.Original];
                            if (!string.Equals(old, row.ColumnName, StringComparison.OrdinalIgnoreCase))
                            {
                                ServerSchema.Execute(c, "alter table " + target + " rename column " + ServerSchema.QuoteName(old) + " to " + ServerSchema.QuoteName(row.ColumnName));
                            }
                            string type = SqlTypeOf(row.Type, Size(row));
                            ServerSchema.Execute(c, "alter table " + target + " alter column " + ServerSchema.QuoteName(row.ColumnName) + " type " + type +
                                " using " + ServerSchema.QuoteName(row.ColumnName) + "::" + type);
                        }
                        else
                        {
                            continue;
                        }
                        ServerSchema.Execute(c, "comment on column " + target + "." + ServerSchema.QuoteName(row.ColumnName) + " is " +
                            "'" + (row.IsCommentNull() ? string.Empty : row.Comment).Replace("'", "''") + "'");
                    }
                    tx.Commit();
                }
                TouchLookups(c, new List<string> { "TablesExtensionsMetaData", site.ToUpperInvariant() });
            });
        }

        /// <summary>Adds a column of the studio's type (e.g. "VARCHAR2(64)", "NUMBER") to the worklist table.</summary>
        public bool createPhysicalSiteWorklistCol(string columnName, string type)
        {
            Match match = Regex.Match(type ?? string.Empty, @"^\s*(\w+)\s*(?:\(\s*(\d+)[^)]*\))?\s*$");
            if (!match.Success)
            {
                throw new ArgumentException("Unknown column type: " + type);
            }
            return Call("createPhysicalSiteWorklistCol", new object[] { columnName, type }, c =>
            {
                ServerSchema.Execute(c, "alter table site_worklist add column " + ServerSchema.QuoteName(columnName) + " " +
                    SqlTypeOf(match.Groups[1].Value, match.Groups[2].Success ? int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) : 0));
                TouchLookups(c, new List<string> { "TablesExtensionsMetaData", "SITE_WORKLIST" });
                return true;
            });
        }

        /// <summary>Drops a column of the worklist table.</summary>
        public void removePhysicalSiteWorklistCol(string columnName)
        {
            Call("removePhysicalSiteWorklistCol", new object[] { columnName }, c =>
            {
                ServerSchema.Execute(c, "alter table site_worklist drop column if exists " + ServerSchema.QuoteName(columnName));
                TouchLookups(c, new List<string> { "TablesExtensionsMetaData", "SITE_WORKLIST" });
            });
        }

        /// <summary>Fills the physical column of a worklist column with the column's values for every worklist row.</summary>
        public void refreshPhysicalSiteWorklistCol(decimal worklistColumnKey)
        {
            Call("refreshPhysicalSiteWorklistCol", new object[] { worklistColumnKey }, c =>
            {
                DataRow column = WorklistColumns(c, "c.worklist_column_key = @p0", worklistColumnKey).Rows.Cast<DataRow>().Single();
                ServerSchema.Execute(c, "update site_worklist set " + ServerSchema.QuoteName((string)column["worklist_column_name"]) + " = src.v from (select " +
                    "site_worklist.site_worklist_key as k, " + ColumnExpression(column, false) + " as v " + WorklistFrom(c) + ") src " +
                    "where site_worklist.site_worklist_key = src.k");
            });
        }

        /// <summary>The .NET type name of the values of a worklist column (by its grid display name).</summary>
        public string GetTypeFromWLColumn(string gridDisplayName)
        {
            return Call("GetTypeFromWLColumn", new object[] { gridDisplayName }, c =>
            {
                DataRow column = WorklistColumns(c, "upper(c.grid_display_name) = upper(@p0)", gridDisplayName).Rows.Cast<DataRow>().First();
                using (NpgsqlCommand cmd = ServerSchema.Command(c, "select " + ColumnExpression(column, true) + " " + WorklistFrom(c) + " limit 0"))
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    return reader.GetFieldType(0).FullName;
                }
            });
        }

        /// <summary>
        /// The tables a worklist column can be taken from (the worklist table, the clinical tables and their
        /// site tables), without rows, related as the worklist joins them.
        /// </summary>
        public DataSet Site_WorklistRelationsDS()
        {
            return Call("Site_WorklistRelationsDS", new object[0], c =>
            {
                DataSet ds = new DataSet("Site_WorklistRelations");
                List<string[]> joins = WorklistJoins(c);
                foreach (string table in new[] { "site_worklist" }.Concat(joins.Select(j => j[0])))
                {
                    using (NpgsqlCommand cmd = ServerSchema.Command(c, "select * from " + ServerSchema.QuoteName(table) + " limit 0"))
                    using (NpgsqlDataReader reader = cmd.ExecuteReader())
                    {
                        DataTable t = ds.Tables.Add(table.ToUpperInvariant());
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            t.Columns.Add(reader.GetName(i).ToUpperInvariant(), reader.GetFieldType(i));
                        }
                    }
                }
                foreach (string[] join in joins)
                {
                    DataColumn joined = ds.Tables[join[0].ToUpperInvariant()].Columns[join[1]];
                    DataColumn other = ds.Tables[join[2].ToUpperInvariant()].Columns[join[3]];
                    ds.Relations.Add(join[2].ToUpperInvariant() + "_" + join[0].ToUpperInvariant(), other, joined, false);
                }
                return ds;
            });
        }

        private static SiteTableDetails TableDetails(NpgsqlConnection c, string table)
        {
            SiteTableDetails details = new SiteTableDetails();
            foreach (DataRow r in ServerSchema.Query(c, csColumnsSql, ServerSchema.QuoteName(table)).Rows)
            {
                details.MetaData.Rows.Add(r["name"], r["type"], Convert.ToDecimal(r["size"]), r["comment"]);
            }
            details.AcceptChanges();
            return details;
        }

        /// <summary>Creates the site table keyed (and referring) like its table, which is made first, when missing.</summary>
        private static void EnsureSiteTable(NpgsqlConnection c, string site)
        {
            if (ServerSchema.Scalar(c, "select to_regclass(@p0)::text", ServerSchema.QuoteName(site)) != null)
            {
                return;
            }
            string table = site.Substring("SITE_".Length);
            foreach (string dataSet in ServerSchema.DataSetsWithTable(table).Take(1))
            {
                using (DataSet ds = (DataSet)Activator.CreateInstance(ServerSchema.DataSetType(dataSet)))
                {
                    ServerSchema.EnsureTable(c, ds.Tables[table]);
                }
            }
            string key = (string)ServerSchema.Scalar(c, "select a.attname::text from pg_index i join pg_attribute a on a.attrelid = i.indrelid " +
                "and a.attnum = i.indkey[0] where i.indrelid = to_regclass(@p0) and i.indisprimary and i.indnatts = 1", ServerSchema.QuoteName(table));
            ServerSchema.Execute(c, "create table " + ServerSchema.QuoteName(site) + " (" + ServerSchema.QuoteName(key ?? table + "_KEY") + " numeric primary key" +
                (key == null ? string.Empty : " references " + ServerSchema.QuoteName(table)) + ")");
        }

        private static string SiteTableName(string table)
        {
            return table.StartsWith("SITE_", StringComparison.OrdinalIgnoreCase) || table.StartsWith("PROT_", StringComparison.OrdinalIgnoreCase)
                ? table : "SITE_" + table;
        }

        private static int Size(SiteTableDetails.MetaDataRow row)
        {
            return row.IsSizeNull() ? 0 : (int)row.Size;
        }

        /// <summary>The PostgreSQL type for a type as the studio names it.</summary>
        private static string SqlTypeOf(string type, int size)
        {
            switch ((type ?? string.Empty).ToUpperInvariant())
            {
                case "NUMBER": return size > 0 ? "numeric(" + size + ")" : "numeric";
                case "VARCHAR2": return "varchar(" + (size > 0 ? size : 4000) + ")";
                case "CHAR": return "char(" + Math.Max(size, 1) + ")";
                case "DATE": return "timestamp";
                case "BLOB": return "bytea";
                case "CLOB": return "text";
                default: throw new ArgumentException("Unknown column type: " + type);
            }
        }
    }
}
