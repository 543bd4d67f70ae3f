using Infragistics.Win.UltraWinGrid;

namespace Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers
{
    /// <summary>
    /// One condition of a grid column's filter, kept apart from the grid (the conditions of one
    /// column all apply together).
    /// </summary>
    public class FilterConditionAndLogicalOp
    {
        /// <summary>
        /// The condition on the column of the key.
        /// </summary>
        public FilterConditionAndLogicalOp(string columnKey, FilterComparisionOperator comparisionOperator, object compareValue)
        {
            ColumnKey = columnKey;
            ComparisionOperator = comparisionOperator;
            CompareValue = compareValue;
        }

        /// <summary>The key of the column.</summary>
        public string ColumnKey { get; private set; }

        /// <summary>How the cell is compared.</summary>
        public FilterComparisionOperator ComparisionOperator { get; private set; }

        /// <summary>The value the cell is compared with.</summary>
        public object CompareValue { get; private set; }
    }
}
