using System;
using System.Collections.Generic;

namespace Velneto.RISr2.Lib.ApplicationServer
{
    /// <summary>
    /// A trigger that runs on the given days of every n-th week.
    /// </summary>
    public class WeeklyAppServTrigger : ScheduleAppServTrigger
    {
        /// <summary>
        /// A weekly trigger at the time of day, every interval weeks, on the days.
        /// </summary>
        public WeeklyAppServTrigger(DateTime time, int interval, DayOfWeek[] days)
            : base(AppServTriggerType.WEEKLY_TRIGGER_TYPE, time, interval)
        {
            Days = days ?? new DayOfWeek[0];
        }

        /// <summary>The days of the week it runs on.</summary>
        public IList<DayOfWeek> Days { get; private set; }

        /// <summary>
        /// The stored form of the trigger.
        /// </summary>
        public override string ToString()
        {
            List<string> days = new List<string>();
            foreach (DayOfWeek day in Days)
            {
                days.Add(day.ToString());
            }
            return base.ToString() + Separator + string.Join(",", days.ToArray());
        }
    }
}
