using System;
using System.Collections.Generic;

namespace Velneto.RIS.r2.Utilities
{
    /// <summary>
    /// How often named calls ran in this program and how long they took, kept per name.
    /// </summary>
    public static class CallStatistics
    {
        private static readonly Dictionary<string, KeyValuePair<int, TimeSpan>> msTotals = new Dictionary<string, KeyValuePair<int, TimeSpan>>();

        /// <summary>
        /// Adds one run of the named call; returns the average duration of all its runs, and their number in <paramref name="runs"/>.
        /// </summary>
        public static TimeSpan Record(string name, TimeSpan elapsed, out int runs)
        {
            lock (msTotals)
            {
                KeyValuePair<int, TimeSpan> total;
                msTotals.TryGetValue(name, out total);
                total = new KeyValuePair<int, TimeSpan>(total.Key + 1, total.Value + elapsed);
                msTotals[name] = total;
                runs = total.Key;
                return TimeSpan.FromTicks(total.Value.Ticks / total.Key);
            }
        }
    }
}
