using System;
using System.Globalization;

namespace Velneto.RISr2.Lib.ApplicationServer
{
    /// <summary>
    /// When the application server runs a scheduled task. The string form
    /// ("TYPE;yyyy-MM-ddTHH:mm:ss;..." ) is what is stored and what
    /// <see cref="AppServTriggerFactory.FromString"/> reads back.
    /// </summary>
    public abstract class BaseAppServTrigger
    {
        /// <summary>Separator of the string form.</summary>
        protected const char Separator = ';';

        /// <summary>Date format of the string form.</summary>
        protected const string TimeFormat = "yyyy-MM-ddTHH:mm:ss";

        /// <summary>
        /// A trigger of the kind, first due at the time.
        /// </summary>
        protected BaseAppServTrigger(AppServTriggerType triggerType, DateTime time)
        {
            TriggerType = triggerType;
            Time = time;
        }

        /// <summary>The kind of schedule.</summary>
        public AppServTriggerType TriggerType { get; private set; }

        /// <summary>The first run; its time of day is the time of every run.</summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// The stored form of the trigger.
        /// </summary>
        public override string ToString()
        {
            return TriggerType.ToString() + Separator + Time.ToString(TimeFormat, CultureInfo.InvariantCulture);
        }
    }
}
