using System;
using System.Globalization;

namespace Velneto.RISr2.Lib.ApplicationServer
{
    /// <summary>
    /// A trigger that repeats every <see cref="Interval"/> periods (days for a daily trigger).
    /// </summary>
    public class ScheduleAppServTrigger : BaseAppServTrigger
    {
        /// <summary>
        /// A trigger of the kind at the time, repeating every interval periods.
        /// </summary>
        public ScheduleAppServTrigger(AppServTriggerType triggerType, DateTime time, decimal interval)
            : base(triggerType, time)
        {
            Interval = interval;
        }

        /// <summary>Periods between runs.</summary>
        public decimal Interval { get; private set; }

        /// <summary>
        /// The stored form of the trigger.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + Separator + Interval.ToString(CultureInfo.InvariantCulture);
        }
    }
}
