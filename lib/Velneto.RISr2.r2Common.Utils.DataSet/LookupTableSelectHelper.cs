using System;
using System.Data;
using System.Threading;

namespace Velneto.RISr2.r2Common.Utils.DataSet
{
    /// <summary>
    /// Selects rows of a shared lookup table that another thread may be refreshing.
    /// </summary>
    public static class LookupTableSelectHelper
    {
        /// <summary>
        /// The rows matching the filter, in the sort order (the table's typed rows). When the
        /// table is being changed meanwhile, the selection is tried again for up to the given
        /// number of milliseconds.
        /// </summary>
        public static DataRow[] Select(DataTable table, string filter, string sort, int maxWaitMilliseconds)
        {
            DateTime giveUp = DateTime.Now.AddMilliseconds(maxWaitMilliseconds);
            while (true)
            {
                try
                {
                    return table.Select(filter, sort);
                }
                catch (Exception ex)
                {
                    if (!(ex is InvalidOperationException || ex is IndexOutOfRangeException || ex is ArgumentOutOfRangeException) || DateTime.Now >= giveUp)
                    {
                        throw;
                    }
                    Thread.Sleep(10);
                }
            }
        }
    }
}
