using System;
using System.Windows.Forms;
using Infragistics.Win;

namespace Velneto.RISr2.r2Common.Controls.Grids
{
    /// <summary>
    /// Lets a check box editor edit a "Y"/"N" column: "Y" shows checked, "N" unchecked, an empty
    /// value indeterminate; a checked box is stored as "Y", any other state as "N".
    /// </summary>
    public class CheckEditorDataFilter : IEditorDataFilter
    {
        /// <summary>
        /// Converts between the column's "Y"/"N" and the editor's check state.
        /// </summary>
        public object Convert(EditorDataFilterConvertArgs args)
        {
            switch (args.Direction)
            {
                case ConversionDirection.OwnerToEditor:
                    args.Handled = true;
                    args.IsValid = true;
                    if (args.Value == null || args.Value is DBNull)
                    {
                        return CheckState.Indeterminate;
                    }
                    return string.Equals(System.Convert.ToString(args.Value).Trim(), "Y", StringComparison.OrdinalIgnoreCase) ? CheckState.Checked : CheckState.Unchecked;
                case ConversionDirection.EditorToOwner:
                    args.Handled = true;
                    args.IsValid = true;
                    return args.Value is CheckState ? ((CheckState)args.Value == CheckState.Checked ? "Y" : "N")
                        : (args.Value is bool && (bool)args.Value ? "Y" : "N");
                default:
                    return args.Value;
            }
        }
    }
}
