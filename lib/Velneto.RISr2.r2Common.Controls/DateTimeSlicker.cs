using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// A date and/or time picker whose display follows a date format of tokens: "{DATE}",
    /// "{TIME}" or "{DATE} {TIME}" show the date, the time or both in the user's culture.
    /// </summary>
    public class DateTimeSlicker : DateTimePicker
    {
        private string msDateFormat = "{DATE}";

        /// <summary>
        /// A picker showing the date.
        /// </summary>
        public DateTimeSlicker()
        {
            ApplyDateFormat();
        }

        /// <summary>
        /// The date format: "{DATE}", "{TIME}" or "{DATE} {TIME}".
        /// </summary>
        [DefaultValue("{DATE}")]
        public string DateFormat
        {
            get { return msDateFormat; }
            set
            {
                msDateFormat = string.IsNullOrEmpty(value) ? "{DATE}" : value;
                ApplyDateFormat();
            }
        }

        private void ApplyDateFormat()
        {
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            Format = DateTimePickerFormat.Custom;
            CustomFormat = msDateFormat.Replace("{DATE}", format.ShortDatePattern).Replace("{TIME}", format.ShortTimePattern);
            ShowUpDown = !msDateFormat.Contains("{DATE}");
        }
    }
}
