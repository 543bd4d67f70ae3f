using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;

namespace Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers
{
    /// <summary>
    /// Keeps a grid's filters and sort order across a rebuild of its layout.
    /// </summary>
    public static class UltraGridFilterHelper
    {
        /// <summary>
        /// The filter conditions of the grid's first band, and its sorted columns (column index,
        /// true when descending) in sort order.
        /// </summary>
        public static void GetGridFiltersAndSorts(UltraGrid grid, out List<FilterConditionAndLogicalOp> filters, out Dictionary<int, bool> sorts)
        {
            filters = new List<FilterConditionAndLogicalOp>();
            sorts = new Dictionary<int, bool>();
            if (grid.DisplayLayout.Bands.Count == 0)
            {
                return;
            }
            UltraGridBand band = grid.DisplayLayout.Bands[0];
            foreach (ColumnFilter filter in band.ColumnFilters)
            {
                foreach (FilterCondition condition in filter.FilterConditions)
                {
                    filters.Add(new FilterConditionAndLogicalOp(filter.Column.Key, condition.ComparisionOperator, condition.CompareValue));
                }
            }
            foreach (UltraGridColumn column in band.SortedColumns)
            {
                sorts[column.Index] = column.SortIndicator == SortIndicator.Descending;
            }
        }

        /// <summary>
        /// Applies filters and sorts taken by <see cref="GetGridFiltersAndSorts"/> to the grid's
        /// first band; those of columns it no longer has are dropped.
        /// </summary>
        public static void ReloadGridFiltersAndSorts(UltraGrid grid, List<FilterConditionAndLogicalOp> filters, Dictionary<int, bool> sorts)
        {
            if (grid.DisplayLayout.Bands.Count == 0)
            {
                return;
            }
            UltraGridBand band = grid.DisplayLayout.Bands[0];
            band.ColumnFilters.ClearAllFilters();
            foreach (FilterConditionAndLogicalOp filter in filters)
            {
                if (band.Columns.Exists(filter.ColumnKey))
                {
                    band.ColumnFilters[filter.ColumnKey].FilterConditions.Add(filter.ComparisionOperator, filter.CompareValue);
                }
            }
            band.SortedColumns.Clear();
            foreach (KeyValuePair<int, bool> sort in sorts)
            {
                if (sort.Key < band.Columns.Count)
                {
                    band.SortedColumns.Add(band.Columns[sort.Key], sort.Value);
                }
            }
        }
    }
}
