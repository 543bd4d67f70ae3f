using System;

namespace Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers
{
    /// <summary>
    /// Checks on values of any type.
    /// </summary>
    public static class TypeHelper
    {
        /// <summary>
        /// True for null, a database null and an empty string.
        /// </summary>
        public static bool IsNullOrEmpty(object value)
        {
            return value == null || value is DBNull || (value is string && ((string)value).Length == 0);
        }
    }
}
