using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        /// <summary>Raised when an asynchronous GetAllAvailableSingleParameterFunctions call ends.</summary>
        public event GetAllAvailableSingleParameterFunctionsCompletedEventHandler GetAllAvailableSingleParameterFunctionsCompleted;

        /// <summary>Every foreign key of the RIS database (upper-case names, as the DataSets have them).</summary>
        public FKMetaData[] getFKMetadata()
        {
            return Call("getFKMetadata", new object[0], c => ServerSchema.Query(c,
                "select upper(cl.relname), upper(a.attname), upper(cf.relname), upper(af.attname) from pg_constraint co " +
                "join pg_class cl on cl.oid = co.conrelid join pg_class cf on cf.oid = co.confrelid " +
                "join pg_namespace n on n.oid = cl.relnamespace " +
                "join pg_attribute a on a.attrelid = co.conrelid and a.attnum = co.conkey[1] " +
                "join pg_attribute af on af.attrelid = co.confrelid and af.attnum = co.confkey[1] " +
                "where co.contype = 'f' and n.nspname = current_schema() order by 1, 2").Rows.Cast<DataRow>()
                .Select(r => new FKMetaData { SrcTable = (string)r[0], SrcColumn = (string)r[1], DstTable = (string)r[2], DstColumn = (string)r[3] })
                .ToArray());
        }

        /// <summary>
        /// The comments of a table and its columns: the table's comment first, then each column's name and
        /// comment in turn.
        /// </summary>
        public string[] getComments(string table)
        {
            return Call("getComments", new object[] { table }, c =>
            {
                List<string> comments = new List<string>
                {
                    (string)ServerSchema.Scalar(c, "select obj_description(to_regclass(@p0), 'pg_class')", ServerSchema.QuoteName(table)) ?? string.Empty
                };
                foreach (DataRow r in ServerSchema.Query(c, "select upper(a.attname), coalesce(col_description(a.attrelid, a.attnum), '') " +
                    "from pg_attribute a where a.attrelid = to_regclass(@p0) and a.attnum > 0 and not a.attisdropped order by a.attnum",
                    ServerSchema.QuoteName(table)).Rows)
                {
                    comments.Add((string)r[0]);
                    comments.Add((string)r[1]);
                }
                return comments.ToArray();
            });
        }

        /// <summary>Empty when the view exists, else the reason it cannot be used.</summary>
        public string ValidateViewExists(string viewName)
        {
            return Call("ValidateViewExists", new object[] { viewName }, c => ServerSchema.Scalar(c,
                "select 1 from pg_class c join pg_namespace n on n.oid = c.relnamespace where n.nspname = current_schema() " +
                "and c.relkind in ('v', 'm') and c.relname = lower(@p0)", viewName) != null
                ? string.Empty : "View " + viewName + " does not exist");
        }

        /// <summary>
        /// Checks SQL without running it: as a statement, else as a condition, else as a value of the
        /// worklist's rows (a worklist column's SQL function). Empty when the database accepts it, else the
        /// database's error.
        /// </summary>
        public string validateSQLFunction(string sql)
        {
            return Call("validateSQLFunction", new object[] { sql }, c =>
            {
                string error = Prepare(c, sql);
                return error.Length == 0 || Prepare(c, "select 1 where (" + sql + ")").Length == 0
                    || Prepare(c, "select (" + sql + ") " + WorklistFrom(c) + " limit 0").Length == 0 ? string.Empty : error;
            });
        }

        private static string Prepare(NpgsqlConnection c, string sql)
        {
            using (NpgsqlTransaction tx = c.BeginTransaction())
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, c, tx))
            {
                try
                {
                    cmd.Prepare();
                    cmd.Unprepare();
                    return string.Empty;
                }
                catch (PostgresException ex)
                {
                    return ex.MessageText;
                }
                finally
                {
                    tx.Rollback();
                }
            }
        }

        /// <summary>For each table and column, how many rows hold the key.</summary>
        public int[] IsKeyFoundInTable(string[] tables, string[] columns, decimal key)
        {
            return Call("IsKeyFoundInTable", new object[] { key }, c => tables.Select((t, i) => Convert.ToInt32(ServerSchema.Scalar(c,
                "select count(*) from " + ServerSchema.QuoteName(t) + " where " + ServerSchema.QuoteName(columns[i]) + " = @p0", key))).ToArray());
        }

        /// <summary>
        /// For each clinical column, the values it holds that its lookup lacks. A pair whose lookup is not a
        /// table (a search panel) or whose tables do not exist cannot be checked and counts as valid.
        /// </summary>
        public ErrorResult[] InconsistentLookupFilter(TableLookupPair[] pairs)
        {
            return Call("InconsistentLookupFilter", new object[0], c => pairs.Select(pair =>
            {
                ErrorResult result = new ErrorResult { MissingLookupValues = string.Empty };
                try
                {
                    string[] missing = ServerSchema.Query(c, "select distinct cast(t." + ServerSchema.QuoteName(pair.ColumnName) + " as text) from " +
                        ServerSchema.QuoteName(pair.TableName) + " t where t." + ServerSchema.QuoteName(pair.ColumnName) + " is not null and not exists (select 1 from " +
                        ServerSchema.QuoteName(pair.LookupTableName) + " l where cast(l." + ServerSchema.QuoteName(pair.LookupColumnName) + " as text) = cast(t." +
                        ServerSchema.QuoteName(pair.ColumnName) + " as text)) order by 1 limit 50").Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
                    result.IsInvalid = missing.Length > 0;
                    result.MissingLookupValues = string.Join(", ", missing);
                }
                catch (PostgresException)
                {
                    result.IsInvalid = false;
                }
                return result;
            }).ToArray());
        }

        /// <summary>Names of the database's functions that take one argument.</summary>
        public string[] GetAllAvailableSingleParameterFunctions()
        {
            return Call("GetAllAvailableSingleParameterFunctions", new object[0], c => ServerSchema.Query(c,
                "select distinct upper(p.proname) from pg_proc p join pg_namespace n on n.oid = p.pronamespace " +
                "where n.nspname = current_schema() and p.pronargs = 1 order by 1").Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray());
        }

        /// <summary>Starts <see cref="GetAllAvailableSingleParameterFunctions"/>; the result comes with its Completed event.</summary>
        public void GetAllAvailableSingleParameterFunctionsAsync()
        {
            CallAsync(GetAllAvailableSingleParameterFunctions, (r, e, s) => new GetAllAvailableSingleParameterFunctionsCompletedEventArgs(r, e, s),
                a => GetAllAvailableSingleParameterFunctionsCompleted?.Invoke(this, a), null);
        }
    }
}
