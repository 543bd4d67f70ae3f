/*
 * Parses a semicolon-separated trigger text of the form type;time;interval, with an optional
 * comma-separated list of weekdays for weekly triggers. Any type other than weekly becomes a
 * ScheduleAppServTrigger; weekly becomes a WeeklyAppServTrigger.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Velneto.RISr2.Lib.ApplicationServer
{
    /// <summary>
    /// Reads triggers back from their stored form.
    /// </summary>
    public static class AppServTriggerFactory
    {
        /// <summary>
        /// The trigger the text describes.
        /// </summary>
        public static BaseAppServTrigger FromString(string text)
        {
            // Null is treated as empty text, which splits into one part and so throws
            // FormatException.
            string[] parts = (text ?? string.Empty).Split(';');
            if (parts.Length < 3)
            {
                throw new FormatException("Not a schedule trigger: " + text);
            }
            // The type must be an AppServTriggerType name; Enum.Parse is case-sensitive here and
            // throws on an unknown name.
            AppServTriggerType type = (AppServTriggerType)Enum.Parse(typeof(AppServTriggerType), parts[0]);
            DateTime time = DateTime.ParseExact(parts[1], "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            // Invariant culture means the decimal point is always '.', as in "1.5".
            decimal interval = decimal.Parse(parts[2], CultureInfo.InvariantCulture);
            if (type != AppServTriggerType.WEEKLY_TRIGGER_TYPE)
            {
                return new ScheduleAppServTrigger(type, time, interval);
            }
            List<DayOfWeek> days = new List<DayOfWeek>();
            // The weekday list is optional, with names such as "Monday,Friday". Empty entries are
            // dropped, a missing list gives no days, and any parts after the fourth are ignored.
            if (parts.Length > 3)
            {
                foreach (string day in parts[3].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    days.Add((DayOfWeek)Enum.Parse(typeof(DayOfWeek), day));
                }
            }
            // The decimal-to-int cast truncates, so an interval of 2.7 becomes 2.
            return new WeeklyAppServTrigger(time, (int)interval, days.ToArray());
        }
    }
}
