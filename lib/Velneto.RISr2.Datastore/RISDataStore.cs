using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.Datastore
{
    /// <summary>
    /// The studio's single connection to the RIS server. Lookup DataSets are kept per DataSetName once
    /// read, until they change on the server or are cleared.
    /// </summary>
    public class RISDataStore : ServiceWse
    {
        private static readonly object msLock = new object();
        private static RISDataStore msInstance;

        private static Hashtable msMetaDataHash;
        private FKMetaData[] mFKMetaData;
        private readonly Dictionary<string, CachedLookup> mCache = new Dictionary<string, CachedLookup>(StringComparer.OrdinalIgnoreCase);

        private class CachedLookup
        {
            public DataSet Data;
            public DateTime ReadAt;
        }

        /// <summary>Raised after an update with the names of the lookup DataSets it changed.</summary>
        public event Action<List<string>> LookupTableChanged;

        /// <summary>The one data store of the program.</summary>
        public static RISDataStore getInstance()
        {
            lock (msLock)
            {
                return msInstance ?? (msInstance = new RISDataStore());
            }
        }

        /// <summary>The signed-in user's USERID.</summary>
        public string UserName
        {
            get { return Credentials == null ? null : Credentials.UserName; }
        }

        /// <summary>The foreign keys of the RIS database, read once.</summary>
        public FKMetaData[] FKMetaData
        {
            get { return mFKMetaData ?? (mFKMetaData = getFKMetadata()); }
        }

        /// <summary>
        /// For every table name of the typed DataSets, the list (List&lt;FKMetaData&gt;) of the foreign keys
        /// going out of that table.
        /// </summary>
        public static Hashtable metaDataHash
        {
            get
            {
                lock (msLock)
                {
                    if (msMetaDataHash == null)
                    {
                        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
                        foreach (FKMetaData fk in getInstance().FKMetaData)
                        {
                            List<FKMetaData> list = (List<FKMetaData>)hash[fk.SrcTable];
                            if (list == null)
                            {
                                hash[fk.SrcTable] = list = new List<FKMetaData>();
                            }
                            list.Add(fk);
                        }
                        foreach (string table in ServerSchema.TableNames().Where(t => !hash.ContainsKey(t)))
                        {
                            hash[table] = new List<FKMetaData>();
                        }
                        msMetaDataHash = hash;
                    }
                    return msMetaDataHash;
                }
            }
        }

        /// <summary>The columns of the site table of a table (rows of TablesExtensionsMetaData).</summary>
        public DataRowView[] getSiteTableDetails(string table)
        {
            DataView view = new DataView(SiteColumns(), "TABLE_NAME = '" + table.Replace("'", "''") + "'", "COLUMN_NAME", DataViewRowState.CurrentRows);
            return view.Cast<DataRowView>().ToArray();
        }

        /// <summary>A column of the site table of a table; the column name comes escaped for a filter. Null when there is none.</summary>
        public TablesExtensionsMetaData.VWTABLES_EXTENSIONS_METADATARow getSiteTableDetails(string table, string escapedColumn)
        {
            return (TablesExtensionsMetaData.VWTABLES_EXTENSIONS_METADATARow)SiteColumns()
                .Select("TABLE_NAME = '" + table.Replace("'", "''") + "' AND COLUMN_NAME = '" + escapedColumn + "'").FirstOrDefault();
        }

        private TablesExtensionsMetaData.VWTABLES_EXTENSIONS_METADATADataTable SiteColumns()
        {
            return ((TablesExtensionsMetaData)Cached(new TablesExtensionsMetaData().DataSetName, () => new TablesExtensionsMetaData())).VWTABLES_EXTENSIONS_METADATA;
        }

        /// <summary>
        /// One DataSet holding copies of the tables of all the given DataSets (typed rows stay typed) with their
        /// rows and relations, and a relation for each foreign key of the database between the tables it holds.
        /// </summary>
        public DataSet JoinDS(DataSet[] dataSets)
        {
            DataSet joined = new DataSet("JoinedDataSet");
            foreach (DataSet ds in dataSets)
            {
                foreach (DataTable table in ds.Tables)
                {
                    if (joined.Tables.Contains(table.TableName))
                    {
                        joined.Tables[table.TableName].Merge(table, false, MissingSchemaAction.Add);
                    }
                    else
                    {
                        joined.Tables.Add(table.Copy());
                    }
                }
                foreach (DataRelation relation in ds.Relations)
                {
                    Relate(joined, relation.RelationName, relation.ParentTable.TableName, relation.ParentColumns.Select(c => c.ColumnName),
                        relation.ChildTable.TableName, relation.ChildColumns.Select(c => c.ColumnName));
                }
            }
            foreach (FKMetaData fk in FKMetaData)
            {
                Relate(joined, fk.SrcTable + "_" + fk.SrcColumn, fk.DstTable, new[] { fk.DstColumn }, fk.SrcTable, new[] { fk.SrcColumn });
            }
            return joined;
        }

        /// <summary>Adds a relation (without constraints) when both tables and all columns are there and none relates them yet.</summary>
        private static void Relate(DataSet ds, string name, string parentTable, IEnumerable<string> parentColumns, string childTable, IEnumerable<string> childColumns)
        {
            DataTable parent = ds.Tables[parentTable];
            DataTable child = ds.Tables[childTable];
            if (parent == null || child == null || ds.Relations.Contains(name))
            {
                return;
            }
            DataColumn[] parents = parentColumns.Select(c => parent.Columns[c]).ToArray();
            DataColumn[] children = childColumns.Select(c => child.Columns[c]).ToArray();
            if (parents.Contains(null) || children.Contains(null) ||
                child.ParentRelations.Cast<DataRelation>().Any(r => r.ParentTable == parent && r.ChildColumns.SequenceEqual(children)))
            {
                return;
            }
            ds.Relations.Add(name, parents, children, false);
        }

        /// <summary>Fills every table of the DataSet, from the cache of its DataSetName or else from the server.</summary>
        public void loadLookupTable(DataSet ds)
        {
            CopyRows(Cached(ds.DataSetName, () => ds.Clone()), ds);
        }

        /// <summary>A copy of the lookup DataSet of that name (typed when this program knows the type).</summary>
        public DataSet getLookupTable(string dataSetName)
        {
            return Cached(dataSetName, () =>
            {
                Type type = ServerSchema.DataSetType(dataSetName);
                return type == null ? null : (DataSet)Activator.CreateInstance(type);
            }).Copy();
        }

        /// <summary>
        /// Fills the table of the DataSet with the rows whose column has the value, and the rows related to
        /// them through the DataSet's relations, straight from the server.
        /// </summary>
        public void getLookupTable(DataSet ds, DataTable table, DataColumn column, object value)
        {
            LoadLookupRows(ds, table, column, value);
        }

        /// <summary>Sends the DataSet's changes to the server; the DataSet then holds the server's keys.</summary>
        public void updateLookupTable(DataSet ds)
        {
            updateLookupTable(ds, false);
        }

        /// <summary>
        /// Sends the DataSet's changes to the server. With <paramref name="clearAllLookups"/> every cached
        /// lookup is dropped afterwards, not only those the changes touch.
        /// </summary>
        public void updateLookupTable(DataSet ds, bool clearAllLookups)
        {
            if (clearAllLookups)
            {
                clearLookupTableControl();
            }
            UpdateLookupDataSet(ds);
        }

        /// <summary>Drops the cached copies of the changed lookup DataSets and raises <see cref="LookupTableChanged"/>.</summary>
        protected override void LookupsChanged(List<string> dataSetNames)
        {
            lock (mCache)
            {
                dataSetNames.ForEach(name => mCache.Remove(name));
            }
            LookupTableChanged?.Invoke(dataSetNames);
        }

        /// <summary>
        /// The lookup DataSets the server knows, with when each last changed; cached ones changed since they
        /// were read are dropped, so they are read again.
        /// </summary>
        public LookupTableControl getLookupTableControl()
        {
            LookupTableControl control = new LookupTableControl();
            LoadLookupTableControl(control);
            lock (mCache)
            {
                foreach (LookupTableControl.LOOKUPTABLE_CONTROLRow row in control.LOOKUPTABLE_CONTROL.Rows)
                {
                    CachedLookup entry;
                    if (!row.IsLAST_UPDATEDNull() && mCache.TryGetValue(row.DATA_SET_NAME, out entry) && entry.ReadAt < row.LAST_UPDATED)
                    {
                        mCache.Remove(row.DATA_SET_NAME);
                    }
                }
            }
            return control;
        }

        /// <summary>Drops the cached lookup DataSet of that name.</summary>
        public void clearLookupTable(string dataSetName)
        {
            lock (mCache)
            {
                mCache.Remove(dataSetName);
            }
        }

        /// <summary>Drops every cached lookup DataSet, so each is read again from the server.</summary>
        public void clearLookupTableControl()
        {
            lock (mCache)
            {
                mCache.Clear();
            }
        }

        private DataSet Cached(string dataSetName, Func<DataSet> create)
        {
            lock (mCache)
            {
                CachedLookup entry;
                if (mCache.TryGetValue(dataSetName, out entry))
                {
                    return entry.Data;
                }
            }
            DataSet data = create();
            DateTime readAt;
            if (data == null)
            {
                data = LoadSiteTable(dataSetName);
                readAt = DateTime.Now;
            }
            else
            {
                readAt = LoadLookupDataSet(data);
            }
            lock (mCache)
            {
                mCache[dataSetName] = new CachedLookup { Data = data, ReadAt = readAt };
            }
            return data;
        }

        /// <summary>Copies every row of the source into the same tables and columns of the target, replacing
        /// rows with the same key (and any changes made to them).</summary>
        private static void CopyRows(DataSet source, DataSet target)
        {
            bool enforce = target.EnforceConstraints;
            target.EnforceConstraints = false;
            foreach (DataTable from in source.Tables)
            {
                DataTable to = target.Tables[from.TableName];
                if (to == null)
                {
                    continue;
                }
                int[] map = from.Columns.Cast<DataColumn>().Select(col => to.Columns.IndexOf(col.ColumnName)).ToArray();
                // Mono marks a read-only column of a row loaded again as modified, its value the same or not.
                DataColumn[] locked = to.Columns.Cast<DataColumn>().Where(col => col.ReadOnly && col.Expression.Length == 0).ToArray();
                Array.ForEach(locked, col => col.ReadOnly = false);
                to.BeginLoadData();
                foreach (DataRow row in from.Rows)
                {
                    object[] values = new object[to.Columns.Count];
                    for (int i = 0; i < map.Length; i++)
                    {
                        if (map[i] >= 0)
                        {
                            values[map[i]] = row[i];
                        }
                    }
                    to.LoadDataRow(values, LoadOption.OverwriteChanges);
                }
                to.EndLoadData();
                Array.ForEach(locked, col => col.ReadOnly = true);
            }
            try
            {
                target.EnforceConstraints = enforce;
            }
            catch (ConstraintException)
            {
                // Rows that break the DataSet's own constraints stay loaded with their row errors set.
            }
        }
    }
}
