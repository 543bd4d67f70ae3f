using System;
using System.Collections.Generic;
using System.Data;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// The data sets a data window can be mapped to (the typed data sets of the RIS), their
    /// tables and their columns. A table that has a site table (custom fields, "SITE_" and the
    /// table's name) lists it beside itself.
    /// </summary>
    public static class TablesAndFields
    {
        /// <summary>Start of the name of a site table.</summary>
        public const string SITE_PREFIX = "SITE_";

        private static Dictionary<string, Type> msDataSetTypes;
        private static string[] msSiteTables;
        private static bool msBlnWatching;
        private static readonly Dictionary<string, DataSet> msSchemas = new Dictionary<string, DataSet>();

        /// <summary>Names of the data sets, sorted.</summary>
        public static IEnumerable<string> GetDataSets()
        {
            List<string> lrgNames = new List<string>(DataSetTypes.Keys);
            lrgNames.Sort(StringComparer.Ordinal);
            return lrgNames;
        }

        /// <summary>The typed data set class of that name, or null.</summary>
        public static Type GetDataSetTypeFromName(string dataSetName)
        {
            Type loType;
            return dataSetName != null && DataSetTypes.TryGetValue(dataSetName, out loType) ? loType : null;
        }

        /// <summary>Names of the tables of the data set and of their site tables; none when it is unknown.</summary>
        public static string[] GetDataTablesBySet(string dataSetName)
        {
            DataSet loSchema = GetSchema(dataSetName);
            if (loSchema == null)
                return new string[0];
            List<string> lrgSiteTables = new List<string>(GetSiteTables());
            List<string> lrgTables = new List<string>();
            foreach (DataTable loTable in loSchema.Tables)
            {
                lrgTables.Add(loTable.TableName);
                if (lrgSiteTables.Contains(loTable.TableName))
                    lrgTables.Add(SITE_PREFIX + loTable.TableName);
            }
            return lrgTables.ToArray();
        }

        /// <summary>Names of the columns of the table (or site table); none when it is unknown.</summary>
        public static string[] GetDataFieldsByTable(string dataSetName, string tableName)
        {
            DataSet loSchema = GetSchema(dataSetName);
            if (loSchema == null || tableName == null)
                return new string[0];
            List<string> lrgColumns = new List<string>();
            if (loSchema.Tables.Contains(tableName))
            {
                foreach (DataColumn loColumn in loSchema.Tables[tableName].Columns)
                    lrgColumns.Add(loColumn.ColumnName);
            }
            else if (tableName.StartsWith(SITE_PREFIX) && loSchema.Tables.Contains(tableName.Substring(SITE_PREFIX.Length)))
            {
                foreach (SiteTableDetails.MetaDataRow loRow in GetSiteColumns(tableName.Substring(SITE_PREFIX.Length)))
                    lrgColumns.Add(loRow.ColumnName);
            }
            return lrgColumns.ToArray();
        }

        /// <summary>
        /// Names of the tables that have a site table (without "SITE_"), from the server's lookup
        /// table control; kept until a lookup changes.
        /// </summary>
        public static IEnumerable<string> GetSiteTables()
        {
            lock (msSchemas)
            {
                if (msSiteTables == null)
                {
                    RISDataStore loStore = RISDataStore.getInstance();
                    if (!msBlnWatching)
                    {
                        loStore.LookupTableChanged += delegate { lock (msSchemas) { msSiteTables = null; } };
                        msBlnWatching = true;
                    }
                    SortedSet<string> lrgTables = new SortedSet<string>(StringComparer.Ordinal);
                    foreach (LookupTableControl.LOOKUPTABLE_CONTROLRow loRow in loStore.getLookupTableControl().LOOKUPTABLE_CONTROL.Rows)
                    {
                        if (loRow.DATA_SET_NAME.StartsWith(SITE_PREFIX, StringComparison.OrdinalIgnoreCase))
                            lrgTables.Add(loRow.DATA_SET_NAME.Substring(SITE_PREFIX.Length).ToUpperInvariant());
                    }
                    msSiteTables = new List<string>(lrgTables).ToArray();
                }
                return msSiteTables;
            }
        }

        /// <summary>The columns of the site table of a table.</summary>
        public static SiteTableDetails.MetaDataDataTable GetSiteColumns(string tableName)
        {
            return RISDataStore.getInstance().getSiteTableDetailsObj(tableName).MetaData;
        }

        private static DataSet GetSchema(string dataSetName)
        {
            Type loType = GetDataSetTypeFromName(dataSetName);
            if (loType == null)
                return null;
            lock (msSchemas)
            {
                DataSet loSchema;
                if (!msSchemas.TryGetValue(loType.Name, out loSchema))
                {
                    loSchema = (DataSet)Activator.CreateInstance(loType);
                    msSchemas[loType.Name] = loSchema;
                }
                return loSchema;
            }
        }

        private static Dictionary<string, Type> DataSetTypes
        {
            get
            {
                lock (msSchemas)
                {
                    if (msDataSetTypes == null)
                    {
                        msDataSetTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                        foreach (Type loType in typeof(TablesAndFields).Assembly.GetTypes())
                        {
                            if (loType.IsSubclassOf(typeof(DataSet)) && !loType.IsAbstract && (loType.Namespace ?? "").EndsWith(".WebReference"))
                                msDataSetTypes[loType.Name] = loType;
                        }
                    }
                    return msDataSetTypes;
                }
            }
        }
    }
}
