using Infragistics.Win.UltraWinGrid;

namespace Velneto.RISr2.DataWindow.FormDesigner.ToolWindows
{
    /// <summary>
    /// A filter condition on a message (CLOB) column that the server applies: the grid shows the
    /// column as filtered but keeps every row, since its cells hold only the start of each message.
    /// </summary>
    public class DummyCLOBFilterCondition : FilterCondition
    {
        /// <summary>Takes the column, operator and operand of the condition typed in the grid.</summary>
        public DummyCLOBFilterCondition(FilterCondition condition)
            : base(condition.Column, condition.ComparisionOperator, condition.CompareValue)
        {
        }

        /// <summary>Every row meets the condition; the server has filtered them already.</summary>
        public override bool MeetsCriteria(UltraGridRow row)
        {
            return true;
        }
    }
}
