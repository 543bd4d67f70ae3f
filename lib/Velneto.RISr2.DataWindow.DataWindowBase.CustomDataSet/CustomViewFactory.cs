using System;
using System.Collections.Generic;
using System.Data;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomDataSet
{
    /// <summary>
    /// Gives a data set its custom views: for each of its tables that has a site table, that site
    /// table ("SITE_" and the table's name) with the table's key and the custom columns, related
    /// to the table by the key. While the data set is watched, each row added to the table gets
    /// its site row and each deleted row loses it.
    /// </summary>
    public static class CustomViewFactory
    {
        private static readonly Dictionary<DataSet, List<DataTable>> msWatched = new Dictionary<DataSet, List<DataTable>>();

        /// <summary>Adds the site tables of the data set's tables and starts watching it.</summary>
        public static void PopulateCustomViews(DataSet dataSet)
        {
            List<string> lrgSiteTables = new List<string>(TablesAndFields.GetSiteTables());
            List<DataTable> lrgWatched = new List<DataTable>();
            foreach (DataTable loTable in new List<DataTable>(TablesOf(dataSet)))
            {
                string lstrSite = TablesAndFields.SITE_PREFIX + loTable.TableName;
                if (!lrgSiteTables.Contains(loTable.TableName) || dataSet.Tables.Contains(lstrSite) || loTable.PrimaryKey.Length == 0)
                    continue;
                DataTable loSite = new DataTable(lstrSite);
                List<DataColumn> lrgKey = new List<DataColumn>();
                foreach (DataColumn loKey in loTable.PrimaryKey)
                    lrgKey.Add(loSite.Columns.Add(loKey.ColumnName, loKey.DataType));
                foreach (SiteTableDetails.MetaDataRow loColumn in TablesAndFields.GetSiteColumns(loTable.TableName))
                {
                    if (!loSite.Columns.Contains(loColumn.ColumnName))
                        loSite.Columns.Add(loColumn.ColumnName, ColumnType(loColumn.Type));
                }
                loSite.PrimaryKey = lrgKey.ToArray();
                dataSet.Tables.Add(loSite);
                dataSet.Relations.Add(lstrSite, loTable.PrimaryKey, loSite.PrimaryKey, false);
                foreach (DataRow loRow in loTable.Rows)
                    AddSiteRow(loRow, loSite);
                loTable.RowChanged += new DataRowChangeEventHandler(Table_RowChanged);
                loTable.RowDeleting += new DataRowChangeEventHandler(Table_RowDeleting);
                lrgWatched.Add(loTable);
            }
            msWatched[dataSet] = lrgWatched;
        }

        /// <summary>Stops watching the data set.</summary>
        public static void RemoveListners(DataSet dataSet)
        {
            List<DataTable> lrgWatched;
            if (!msWatched.TryGetValue(dataSet, out lrgWatched))
                return;
            foreach (DataTable loTable in lrgWatched)
            {
                loTable.RowChanged -= new DataRowChangeEventHandler(Table_RowChanged);
                loTable.RowDeleting -= new DataRowChangeEventHandler(Table_RowDeleting);
            }
            msWatched.Remove(dataSet);
        }

        private static IEnumerable<DataTable> TablesOf(DataSet dataSet)
        {
            foreach (DataTable loTable in dataSet.Tables)
                yield return loTable;
        }

        private static void Table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
                AddSiteRow(e.Row, e.Row.Table.DataSet.Tables[TablesAndFields.SITE_PREFIX + e.Row.Table.TableName]);
        }

        private static void Table_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            foreach (DataRow loSiteRow in e.Row.GetChildRows(TablesAndFields.SITE_PREFIX + e.Row.Table.TableName))
                loSiteRow.Delete();
        }

        private static void AddSiteRow(DataRow row, DataTable site)
        {
            if (row.RowState == DataRowState.Deleted || row.GetChildRows(site.TableName).Length > 0)
                return;
            DataRow loSiteRow = site.NewRow();
            foreach (DataColumn loKey in site.PrimaryKey)
                loSiteRow[loKey] = row[loKey.ColumnName];
            site.Rows.Add(loSiteRow);
        }

        /// <summary>The column type of a site column type as the studio names them.</summary>
        private static Type ColumnType(string siteType)
        {
            switch ((siteType ?? "").ToUpperInvariant())
            {
                case "NUMBER":
                    return typeof(decimal);
                case "DATE":
                    return typeof(DateTime);
                case "BLOB":
                    return typeof(byte[]);
                default:
                    return typeof(string);
            }
        }
    }
}
