using System;
using System.Collections.Generic;
using System.Data;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// The data sets a data window can be mapped to (the typed data sets of the RIS), their
    /// tables and their columns.
    /// </summary>
    public static class TablesAndFields
    {
        private static Dictionary<string, Type> msDataSetTypes;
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

        /// <summary>Names of the tables of the data set; none when it is unknown.</summary>
        public static string[] GetDataTablesBySet(string dataSetName)
        {
            DataSet loSchema = GetSchema(dataSetName);
            if (loSchema == null)
                return new string[0];
            List<string> lrgTables = new List<string>();
            foreach (DataTable loTable in loSchema.Tables)
                lrgTables.Add(loTable.TableName);
            return lrgTables.ToArray();
        }

        /// <summary>Names of the columns of the table; none when it is unknown.</summary>
        public static string[] GetDataFieldsByTable(string dataSetName, string tableName)
        {
            DataSet loSchema = GetSchema(dataSetName);
            if (loSchema == null || tableName == null || !loSchema.Tables.Contains(tableName))
                return new string[0];
            List<string> lrgColumns = new List<string>();
            foreach (DataColumn loColumn in loSchema.Tables[tableName].Columns)
                lrgColumns.Add(loColumn.ColumnName);
            return lrgColumns.ToArray();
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
