using System.ComponentModel;
using System.Data;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Search
{
    /// <summary>
    /// Number of rows of each search DataSet, kept in table RowCountData (DATA_SET_NAME, ROW_COUNT)
    /// for grids that bind to it.
    /// </summary>
    [DesignerCategory("code")]
    public class SearchDataSetsRowCountsCache : DataSet
    {
        public SearchDataSetsRowCountsCache()
        {
            DataTable rowCounts = Tables.Add("RowCountData");
            rowCounts.Columns.Add("DATA_SET_NAME", typeof(string));
            rowCounts.Columns.Add("ROW_COUNT", typeof(decimal));
            rowCounts.PrimaryKey = new[] { rowCounts.Columns["DATA_SET_NAME"] };
        }
    }
}
