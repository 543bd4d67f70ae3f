// Stands in for the RIS application server's data layer: tables made from the typed DataSets'
// schemas in PostgreSQL, and generic loads and updates of DataSets with keys given by the server.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Npgsql;

namespace Velneto.RISr2.Datastore.WebReference
{
    /// <summary>
    /// Keeps the RIS database in step with the typed DataSets and moves DataSets in and out of it.
    /// Table and column names are those of the DataSets, folded to lower case as PostgreSQL does for
    /// unquoted names, so hand-written SQL finds them too.
    /// </summary>
    internal static class ServerSchema
    {
        /// <summary>First key the server gives; seed data uses the keys below it.</summary>
        private const int ciFirstKey = 1000;

        private static readonly Dictionary<string, HashSet<string>> msDbColumns = new Dictionary<string, HashSet<string>>();
        private static Dictionary<string, Type> msDataSetTypes;
        private static Dictionary<string, List<string>> msTableOwners;
        private static readonly HashSet<string> msForeignKeys = new HashSet<string>();

        /// <summary>
        /// Creates the core tables, runs schema.sql, and seeds an empty database from seed.sql and the
        /// configuration files of the folder ConfigurationFiles.
        /// </summary>
        internal static void Initialize(NpgsqlConnection c)
        {
            EnsureTables(c, new ApplicationUser(), new UserGroup(), new AuthItem(), new AuthLevel(), new AuthAssignment(),
                new LookupLevels(), new Status(), new ConfigurationFileList(), new GuiScreenDetail());
            RunScript(c, "schema.sql");
            if (Convert.ToInt64(Scalar(c, "select count(*) from application_user")) == 0)
            {
                RunScript(c, "seed.sql");
                foreach (string file in Directory.GetFiles(Path.Combine(ScriptFolder(), "ConfigurationFiles")).OrderBy(f => f))
                {
                    ServiceWse.SaveConfigurationFile(c, null, Path.GetFileName(file), true, File.ReadAllBytes(file), "DATAWINDOW", null);
                }
            }
        }

        /// <summary>Quotes a table or column name as PostgreSQL stores an unquoted one.</summary>
        internal static string QuoteName(string name)
        {
            return "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
        }

        /// <summary>Runs a statement with positional parameters @p0, @p1 ... and returns the first value.</summary>
        internal static object Scalar(NpgsqlConnection c, string sql, params object[] args)
        {
            using (NpgsqlCommand cmd = Command(c, sql, args))
            {
                object value = cmd.ExecuteScalar();
                return value is DBNull ? null : value;
            }
        }

        /// <summary>Runs a statement with positional parameters and returns the rows it touched.</summary>
        internal static int Execute(NpgsqlConnection c, string sql, params object[] args)
        {
            using (NpgsqlCommand cmd = Command(c, sql, args))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Runs a query with positional parameters into a new DataTable.</summary>
        internal static DataTable Query(NpgsqlConnection c, string sql, params object[] args)
        {
            DataTable table = new DataTable();
            using (NpgsqlCommand cmd = Command(c, sql, args))
            using (NpgsqlDataReader reader = cmd.ExecuteReader())
            {
                table.Load(reader);
            }
            return table;
        }

        internal static NpgsqlCommand Command(NpgsqlConnection c, string sql, params object[] args)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, c);
            for (int i = 0; i < args.Length; i++)
            {
                cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            }
            return cmd;
        }

        /// <summary>Finds the typed DataSet class of that name (case ignored) in this assembly.</summary>
        internal static Type DataSetType(string name)
        {
            lock (msDbColumns)
            {
                if (msDataSetTypes == null)
                {
                    msDataSetTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    foreach (Type type in typeof(ServerSchema).Assembly.GetTypes()
                        .Where(t => t.IsSubclassOf(typeof(DataSet)) && !t.IsAbstract)
                        .OrderBy(t => t.Namespace == typeof(ServerSchema).Namespace ? 0 : 1))
                    {
                        if (!msDataSetTypes.ContainsKey(type.Name))
                        {
                            msDataSetTypes[type.Name] = type;
                        }
                    }
                }
                Type found;
                return msDataSetTypes.TryGetValue(name, out found) ? found : null;
            }
        }

        /// <summary>Names of the typed DataSets that hold a table of that name.</summary>
        internal static List<string> DataSetsWithTable(string tableName)
        {
            lock (msDbColumns)
            {
                if (msTableOwners == null)
                {
                    msTableOwners = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
                    DataSetType(string.Empty);
                    foreach (Type type in msDataSetTypes.Values)
                    {
                        using (DataSet ds = (DataSet)Activator.CreateInstance(type))
                        {
                            foreach (DataTable t in ds.Tables)
                            {
                                List<string> owners;
                                if (!msTableOwners.TryGetValue(t.TableName, out owners))
                                {
                                    msTableOwners[t.TableName] = owners = new List<string>();
                                }
                                owners.Add(ds.DataSetName);
                            }
                        }
                    }
                }
                List<string> result;
                return msTableOwners.TryGetValue(tableName, out result) ? result : new List<string>();
            }
        }

        /// <summary>Names of all the tables of the typed DataSets.</summary>
        internal static IEnumerable<string> TableNames()
        {
            DataSetsWithTable(string.Empty);
            lock (msDbColumns)
            {
                return msTableOwners.Keys.ToList();
            }
        }

        /// <summary>Makes sure every table of the DataSets exists with all their columns.</summary>
        internal static void EnsureTables(NpgsqlConnection c, params DataSet[] dataSets)
        {
            foreach (DataSet ds in dataSets)
            {
                foreach (DataTable t in ds.Tables)
                {
                    EnsureTable(c, t);
                }
                foreach (DataRelation relation in ds.Relations)
                {
                    EnsureForeignKey(c, relation);
                }
            }
        }

        /// <summary>
        /// Makes the DataSet's relation a foreign key of the database when the parent column is its table's
        /// key; a relation the stored rows already break is left out.
        /// </summary>
        private static void EnsureForeignKey(NpgsqlConnection c, DataRelation relation)
        {
            DataTable parent = relation.ParentTable;
            if (relation.ChildColumns.Length != 1 || parent == relation.ChildTable || KeyColumn(parent) != relation.ParentColumns[0])
            {
                return;
            }
            string name = ("fk_" + relation.ChildTable.TableName + "_" + relation.ChildColumns[0].ColumnName).ToLowerInvariant();
            name = name.Length > 63 ? name.Substring(0, 63) : name;
            lock (msForeignKeys)
            {
                if (!msForeignKeys.Add(name))
                {
                    return;
                }
            }
            try
            {
                Execute(c, "do $$ begin if not exists (select 1 from pg_constraint where conname = '" + name.Replace("'", "''") + "') then " +
                    "alter table " + QuoteName(relation.ChildTable.TableName) + " add constraint " + QuoteName(name) + " foreign key (" +
                    QuoteName(relation.ChildColumns[0].ColumnName) + ") references " + QuoteName(parent.TableName) + " (" + QuoteName(relation.ParentColumns[0].ColumnName) +
                    "); end if; end $$");
            }
            catch (PostgresException)
            {
                // The stored rows do not keep to the relation, or the tables do not fit it; no foreign key then.
            }
        }

        /// <summary>
        /// Creates the table when missing (column types from the DataColumn types, the DataTable's primary
        /// key, and a sequence for a single numeric key) and adds the columns it lacks.
        /// </summary>
        internal static void EnsureTable(NpgsqlConnection c, DataTable t)
        {
            string name = t.TableName.ToLowerInvariant();
            List<DataColumn> columns = StoredColumns(t);
            lock (msDbColumns)
            {
                HashSet<string> known;
                if (msDbColumns.TryGetValue(name, out known) && columns.All(col => known.Contains(col.ColumnName.ToLowerInvariant())))
                {
                    return;
                }
            }
            string kind = (string)Scalar(c, "select c.relkind::text from pg_class c join pg_namespace n on n.oid = c.relnamespace " +
                "where n.nspname = current_schema() and c.relname = @p0", name);
            if (kind == null)
            {
                StringBuilder sql = new StringBuilder("create table if not exists " + QuoteName(name) + " (");
                sql.Append(string.Join(", ", columns.Select(col => QuoteName(col.ColumnName) + " " + SqlType(col.DataType))));
                if (t.PrimaryKey.Length > 0)
                {
                    sql.Append(", primary key (" + string.Join(", ", t.PrimaryKey.Select(col => QuoteName(col.ColumnName))) + ")");
                }
                sql.Append(")");
                Execute(c, sql.ToString());
            }
            else if (kind == "r")
            {
                HashSet<string> existing = ColumnsInDb(c, name);
                foreach (DataColumn col in columns.Where(col => !existing.Contains(col.ColumnName.ToLowerInvariant())))
                {
                    Execute(c, "alter table " + QuoteName(name) + " add column if not exists " + QuoteName(col.ColumnName) + " " + SqlType(col.DataType));
                }
            }
            if (kind != "v" && KeyColumn(t) != null)
            {
                Execute(c, "create sequence if not exists " + QuoteName(name + "_seq") + " start " + ciFirstKey);
            }
            HashSet<string> now = ColumnsInDb(c, name);
            lock (msDbColumns)
            {
                msDbColumns[name] = now;
            }
        }

        /// <summary>
        /// Fills a table of a DataSet with the rows the condition selects (all rows when it is null), in the
        /// order of their SEQUENCE_ID where the table has one.
        /// </summary>
        internal static void Fill(NpgsqlConnection c, DataTable t, string where, params object[] args)
        {
            EnsureTable(c, t);
            FillFromQuery(c, t, "select " + string.Join(", ", DbColumns(t).Select(col => QuoteName(col.ColumnName))) + " from " + QuoteName(t.TableName) +
                (where == null ? string.Empty : " where " + where) +
                (DbColumns(t).Any(col => col.ColumnName == "SEQUENCE_ID") ? " order by " + QuoteName("SEQUENCE_ID") : string.Empty), args);
        }

        /// <summary>
        /// Fills a table with the rows of a query, its columns matched to the table's by name (columns the
        /// table lacks are added); a row with the key of a row already there replaces it, changes included.
        /// </summary>
        internal static void FillFromQuery(NpgsqlConnection c, DataTable t, string sql, params object[] args)
        {
            bool enforce = t.DataSet != null && t.DataSet.EnforceConstraints;
            if (t.DataSet != null)
            {
                t.DataSet.EnforceConstraints = false;
            }
            t.BeginLoadData();
            try
            {
                using (NpgsqlCommand cmd = Command(c, sql, args))
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    DataColumn[] columns = Enumerable.Range(0, reader.FieldCount).Select(i => t.Columns.Contains(reader.GetName(i))
                        ? t.Columns[reader.GetName(i)] : t.Columns.Add(reader.GetName(i).ToUpperInvariant(), reader.GetFieldType(i))).ToArray();
                    while (reader.Read())
                    {
                        object[] values = new object[t.Columns.Count];
                        for (int i = 0; i < columns.Length; i++)
                        {
                            if (columns[i] != null)
                            {
                                values[columns[i].Ordinal] = ToColumnType(reader.GetValue(i), columns[i].DataType);
                            }
                        }
                        t.LoadDataRow(values, LoadOption.OverwriteChanges);
                    }
                }
            }
            finally
            {
                t.EndLoadData();
                if (enforce)
                {
                    try
                    {
                        t.DataSet.EnforceConstraints = true;
                    }
                    catch (ConstraintException)
                    {
                        // Rows that break the DataSet's own constraints stay loaded with their row errors set.
                    }
                }
            }
        }

        /// <summary>
        /// Fills a table with one page of the rows of a table or view: the condition, then the grid's filters
        /// (on columns the source has), sorted by "COLUMN,Ascending|Descending". Returns the number of rows of all pages.
        /// </summary>
        internal static int FillPage(NpgsqlConnection c, DataTable t, string source, string where, object[] args,
            FilterData[] filters, string sort, int page, int rowsPerPage)
        {
            HashSet<string> columns = ColumnsInDb(c, source.ToLowerInvariant());
            List<object> values = new List<object>(args);
            List<string> conditions = new List<string>();
            if (where != null)
            {
                conditions.Add("(" + where + ")");
            }
            foreach (FilterData filter in filters ?? new FilterData[0])
            {
                if (filter.columnKey != null && columns.Contains(filter.columnKey.ToLowerInvariant()) && filter.filterValue != null)
                {
                    conditions.Add(FilterCondition(t, filter, values));
                }
            }
            string whereSql = conditions.Count == 0 ? string.Empty : " where " + string.Join(" and ", conditions);
            int total = Convert.ToInt32(Scalar(c, "select count(*) from " + QuoteName(source) + whereSql, values.ToArray()));
            string order = " order by 1";
            string[] sortParts = (sort ?? string.Empty).Split(',');
            if (sortParts[0].Length > 0 && columns.Contains(sortParts[0].ToLowerInvariant()))
            {
                order = " order by " + QuoteName(sortParts[0]) + (sortParts.Length > 1 && sortParts[1] == "Descending" ? " desc" : string.Empty);
            }
            values.Add(rowsPerPage);
            values.Add((Math.Max(page, 1) - 1) * rowsPerPage);
            string sql = "select * from " + QuoteName(source) + whereSql + order + " limit @p" + (values.Count - 2) + " offset @p" + (values.Count - 1);
            FillFromQuery(c, t, sql, values.ToArray());
            return total;
        }

        private static string FilterCondition(DataTable t, FilterData filter, List<object> values)
        {
            string column = QuoteName(filter.columnKey);
            Type type = t.Columns.Contains(filter.columnKey) ? t.Columns[filter.columnKey].DataType : typeof(string);
            string op;
            switch (filter.filterOperator)
            {
                case "NotEquals": op = "<>"; break;
                case "GreaterThan": op = ">"; break;
                case "GreaterThanOrEqualTo": op = ">="; break;
                case "LessThan": op = "<"; break;
                case "LessThanOrEqualTo": op = "<="; break;
                case "Equals": op = "="; break;
                default: op = null; break;
            }
            if (op != null && (IsNumeric(type) || type == typeof(DateTime)))
            {
                values.Add(IsNumeric(type) ? (object)decimal.Parse(filter.filterValue, CultureInfo.CurrentCulture) : DateTime.Parse(filter.filterValue, CultureInfo.CurrentCulture));
                return column + " " + op + " @p" + (values.Count - 1);
            }
            string pattern = filter.filterValue.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
            switch (filter.filterOperator)
            {
                case "StartsWith": pattern = pattern + "%"; break;
                case "EndsWith": pattern = "%" + pattern; break;
                case "Contains":
                case "DoesNotContain": pattern = "%" + pattern + "%"; break;
                case "Like":
                case "NotLike": pattern = pattern.Replace('*', '%').Replace('?', '_'); break;
                default:
                    values.Add(filter.filterValue);
                    return "cast(" + column + " as text) " + (op ?? "=") + " @p" + (values.Count - 1);
            }
            values.Add(pattern);
            bool negate = filter.filterOperator == "DoesNotContain" || filter.filterOperator == "NotLike";
            return "cast(" + column + " as text) " + (negate ? "not ilike" : "ilike") + " @p" + (values.Count - 1);
        }

        /// <summary>
        /// Fills a table with the rows whose column has the value, then the rows related to them through the
        /// DataSet's relations: their children (and theirs) and their parents.
        /// </summary>
        internal static void FillRelated(NpgsqlConnection c, DataTable t, DataColumn column, object value)
        {
            Fill(c, t, QuoteName(column.ColumnName) + " = @p0", value);
            FillChildren(c, t, new HashSet<DataTable> { t });
            foreach (DataRelation relation in t.ParentRelations)
            {
                if (relation.ParentTable != t && relation.ChildColumns.Length == 1)
                {
                    FillByValues(c, relation.ParentTable, relation.ParentColumns[0], t, relation.ChildColumns[0]);
                }
            }
        }

        private static void FillChildren(NpgsqlConnection c, DataTable t, HashSet<DataTable> done)
        {
            foreach (DataRelation relation in t.ChildRelations)
            {
                if (relation.ParentColumns.Length == 1 && done.Add(relation.ChildTable))
                {
                    FillByValues(c, relation.ChildTable, relation.ChildColumns[0], t, relation.ParentColumns[0]);
                    FillChildren(c, relation.ChildTable, done);
                }
            }
        }

        private static void FillByValues(NpgsqlConnection c, DataTable target, DataColumn targetColumn, DataTable source, DataColumn sourceColumn)
        {
            object[] values = source.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && !r.IsNull(sourceColumn))
                .Select(r => r[sourceColumn]).Distinct().ToArray();
            if (values.Length > 0)
            {
                Array typed = Array.CreateInstance(targetColumn.DataType, values.Length);
                for (int i = 0; i < values.Length; i++)
                {
                    typed.SetValue(ToColumnType(values[i], targetColumn.DataType), i);
                }
                Fill(c, target, QuoteName(targetColumn.ColumnName) + " = any(@p0)", typed);
            }
        }

        /// <summary>
        /// Writes the DataSet's changes (deletes, inserts, updates) in one transaction. New rows get their
        /// keys from the table's sequence; the new keys are carried into child rows through the DataSet's
        /// relations. On success the DataSet holds the server's keys and its changes are accepted; on
        /// failure it is left as it was. Returns the names of the tables that changed.
        /// </summary>
        internal static List<string> Update(NpgsqlConnection c, DataSet ds, Dictionary<string, Dictionary<object, object>> newKeys = null)
        {
            List<DataTable> tables = ParentsFirst(ds);
            List<DataTable> changed = tables.Where(t => t.Rows.Cast<DataRow>().Any(r => r.RowState != DataRowState.Unchanged)).ToList();
            if (changed.Count == 0)
            {
                return new List<string>();
            }
            EnsureTables(c, ds);
            List<DataColumn> readOnly = ds.Tables.Cast<DataTable>().SelectMany(t => t.Columns.Cast<DataColumn>())
                .Where(col => col.ReadOnly && col.Expression.Length == 0).ToList();
            readOnly.ForEach(col => col.ReadOnly = false);
            List<Action> undo = new List<Action>();
            try
            {
                using (NpgsqlTransaction tx = c.BeginTransaction())
                {
                    newKeys = newKeys ?? new Dictionary<string, Dictionary<object, object>>(StringComparer.OrdinalIgnoreCase);
                    foreach (DataTable t in changed)
                    {
                        UseNewKeys(t, newKeys, undo);
                        foreach (DataRow row in t.Rows.Cast<DataRow>().Where(r => r.RowState == DataRowState.Added).ToList())
                        {
                            AssignKey(c, row, undo, newKeys);
                        }
                    }
                    changed.ForEach(t => UseNewKeys(t, newKeys, undo));
                    for (int i = changed.Count - 1; i >= 0; i--)
                    {
                        foreach (DataRow row in changed[i].Rows.Cast<DataRow>().Where(r => r.RowState == DataRowState.Deleted).ToList())
                        {
                            WriteRow(c, row, "delete from " + QuoteName(changed[i].TableName));
                        }
                    }
                    foreach (DataTable t in changed)
                    {
                        foreach (DataRow row in t.Rows.Cast<DataRow>().ToList())
                        {
                            if (row.RowState == DataRowState.Added)
                            {
                                Insert(c, row);
                            }
                            else if (row.RowState == DataRowState.Modified)
                            {
                                List<DataColumn> columns = DbColumns(t);
                                WriteRow(c, row, "update " + QuoteName(t.TableName) + " set " +
                                    string.Join(", ", columns.Select((col, n) => QuoteName(col.ColumnName) + " = @v" + n)), columns);
                            }
                        }
                    }
                    tx.Commit();
                }
            }
            catch
            {
                for (int i = undo.Count - 1; i >= 0; i--)
                {
                    undo[i]();
                }
                throw;
            }
            finally
            {
                readOnly.ForEach(col => col.ReadOnly = true);
            }
            ds.AcceptChanges();
            return changed.Select(t => t.TableName).ToList();
        }

        /// <summary>Gives a new row the next key of its table when its key is still the client's (negative or empty).</summary>
        private static void AssignKey(NpgsqlConnection c, DataRow row, List<Action> undo, Dictionary<string, Dictionary<object, object>> newKeys)
        {
            DataColumn key = KeyColumn(row.Table);
            if (key == null || (!row.IsNull(key) && Convert.ToDecimal(row[key], CultureInfo.InvariantCulture) >= 0))
            {
                return;
            }
            object newKey = ToColumnType(Scalar(c, "select nextval(@p0)", QuoteName(row.Table.TableName + "_seq")), key.DataType);
            if (newKeys != null && !row.IsNull(key))
            {
                Dictionary<object, object> map;
                if (!newKeys.TryGetValue(key.ColumnName, out map))
                {
                    newKeys[key.ColumnName] = map = new Dictionary<object, object>();
                }
                map[Convert.ToDecimal(row[key], CultureInfo.InvariantCulture)] = newKey;
            }
            SetValue(row, key, newKey, undo);
        }

        /// <summary>
        /// Puts keys the server gave (by key column name, the client's key to the server's) into the
        /// DataSet's columns of that name and its other columns ending with "_" and that name
        /// (PATIENT_PERSON_KEY for PERSON_KEY ...), a table's own key only when it has that very name.
        /// </summary>
        private static void UseNewKeys(DataTable t, Dictionary<string, Dictionary<object, object>> newKeys, List<Action> undo)
        {
            foreach (DataColumn col in t.Columns.Cast<DataColumn>().Where(col => IsNumeric(col.DataType) && col.Expression.Length == 0))
            {
                bool isKey = t.PrimaryKey.Contains(col);
                foreach (KeyValuePair<string, Dictionary<object, object>> keys in newKeys.Where(k => string.Equals(col.ColumnName, k.Key, StringComparison.OrdinalIgnoreCase) ||
                    (!isKey && col.ColumnName.EndsWith("_" + k.Key, StringComparison.OrdinalIgnoreCase))))
                {
                    foreach (DataRow row in t.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && !r.IsNull(col)))
                    {
                        object newKey;
                        if (keys.Value.TryGetValue(Convert.ToDecimal(row[col], CultureInfo.InvariantCulture), out newKey))
                        {
                            bool readOnly = col.ReadOnly;
                            col.ReadOnly = false;
                            SetValue(row, col, ToColumnType(newKey, col.DataType), undo);
                            col.ReadOnly = readOnly;
                        }
                    }
                }
            }
        }

        private static void SetValue(DataRow row, DataColumn column, object value, List<Action> undo)
        {
            List<KeyValuePair<DataRow, DataColumn>> children = new List<KeyValuePair<DataRow, DataColumn>>();
            foreach (DataRelation relation in row.Table.ChildRelations)
            {
                if (relation.ParentColumns.Length == 1 && relation.ParentColumns[0] == column)
                {
                    children.AddRange(row.GetChildRows(relation).Select(child => new KeyValuePair<DataRow, DataColumn>(child, relation.ChildColumns[0])));
                }
            }
            object old = row[column];
            row[column] = value;
            undo.Add(() => row[column] = old);
            foreach (KeyValuePair<DataRow, DataColumn> child in children)
            {
                if (!Equals(child.Key[child.Value], ToColumnType(value, child.Value.DataType)))
                {
                    SetValue(child.Key, child.Value, ToColumnType(value, child.Value.DataType), undo);
                }
            }
        }

        private static void Insert(NpgsqlConnection c, DataRow row)
        {
            List<DataColumn> columns = DbColumns(row.Table);
            string sql = "insert into " + QuoteName(row.Table.TableName) + " (" + string.Join(", ", columns.Select(col => QuoteName(col.ColumnName))) +
                ") values (" + string.Join(", ", columns.Select((col, n) => "@v" + n)) + ")";
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, c))
            {
                for (int n = 0; n < columns.Count; n++)
                {
                    cmd.Parameters.AddWithValue("v" + n, row[columns[n]]);
                }
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Runs an update or delete of one row, found by its original key (or all its original values).</summary>
        private static void WriteRow(NpgsqlConnection c, DataRow row, string head, List<DataColumn> values = null)
        {
            DataTable t = row.Table;
            DataColumn[] keys = t.PrimaryKey.Length > 0 ? t.PrimaryKey : DbColumns(t).Where(col => col.DataType != typeof(byte[])).ToArray();
            string match = string.Join(" and ", keys.Select((col, n) => QuoteName(col.ColumnName) + " is not distinct from @k" + n));
            string sql = t.PrimaryKey.Length > 0
                ? head + " where " + match
                : head + " where ctid = (select ctid from " + QuoteName(t.TableName) + " where " + match + " limit 1)";
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, c))
            {
                for (int n = 0; n < keys.Length; n++)
                {
                    cmd.Parameters.AddWithValue("k" + n, row[keys[n], DataRowVersion.Original]);
                }
                for (int n = 0; values != null && n < values.Count; n++)
                {
                    cmd.Parameters.AddWithValue("v" + n, row[values[n]]);
                }
                if (cmd.ExecuteNonQuery() == 0)
                {
                    throw new DBConcurrencyException("The row of " + t.TableName + " was changed or removed by someone else.");
                }
            }
        }

        /// <summary>The DataTable's single numeric key column, or null.</summary>
        internal static DataColumn KeyColumn(DataTable t)
        {
            return t.PrimaryKey.Length == 1 && IsNumeric(t.PrimaryKey[0].DataType) ? t.PrimaryKey[0] : null;
        }

        private static List<DataTable> ParentsFirst(DataSet ds)
        {
            List<DataTable> ordered = new List<DataTable>();
            HashSet<DataTable> seen = new HashSet<DataTable>();
            Action<DataTable> visit = null;
            visit = t =>
            {
                if (seen.Add(t))
                {
                    foreach (DataRelation relation in t.ParentRelations)
                    {
                        visit(relation.ParentTable);
                    }
                    ordered.Add(t);
                }
            };
            foreach (DataTable t in ds.Tables)
            {
                visit(t);
            }
            return ordered;
        }

        private static List<DataColumn> StoredColumns(DataTable t)
        {
            return t.Columns.Cast<DataColumn>().Where(col => col.Expression.Length == 0).ToList();
        }

        /// <summary>The DataTable's columns that its database table (or view) has.</summary>
        private static List<DataColumn> DbColumns(DataTable t)
        {
            HashSet<string> known;
            lock (msDbColumns)
            {
                msDbColumns.TryGetValue(t.TableName.ToLowerInvariant(), out known);
            }
            return StoredColumns(t).Where(col => known != null && known.Contains(col.ColumnName.ToLowerInvariant())).ToList();
        }

        private static HashSet<string> ColumnsInDb(NpgsqlConnection c, string table)
        {
            DataTable names = Query(c, "select column_name::text from information_schema.columns where table_schema = current_schema() and table_name = @p0", table);
            return new HashSet<string>(names.Rows.Cast<DataRow>().Select(r => (string)r[0]));
        }

        internal static bool IsNumeric(Type type)
        {
            return type == typeof(decimal) || type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte);
        }

        private static string SqlType(Type type)
        {
            if (IsNumeric(type))
            {
                return "numeric";
            }
            if (type == typeof(double) || type == typeof(float))
            {
                return "double precision";
            }
            if (type == typeof(DateTime))
            {
                return "timestamp";
            }
            if (type == typeof(byte[]))
            {
                return "bytea";
            }
            if (type == typeof(bool))
            {
                return "boolean";
            }
            return "text";
        }

        /// <summary>Converts a database value to the DataColumn's type (DBNull stays DBNull).</summary>
        internal static object ToColumnType(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }
            if (type.IsInstanceOfType(value) || type == typeof(object))
            {
                return value;
            }
            if (type == typeof(string))
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Runs one of the SQL scripts shipped beside the server (folder RisServer of the program).</summary>
        private static void RunScript(NpgsqlConnection c, string name)
        {
            Execute(c, File.ReadAllText(Path.Combine(ScriptFolder(), name)));
        }

        /// <summary>The folder of the seed data, RisServer beside the assembly or the program.</summary>
        private static string ScriptFolder()
        {
            string folder = Path.Combine(Path.GetDirectoryName(typeof(ServerSchema).Assembly.Location), "RisServer");
            if (!Directory.Exists(folder))
            {
                folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RisServer");
            }
            return folder;
        }
    }
}
