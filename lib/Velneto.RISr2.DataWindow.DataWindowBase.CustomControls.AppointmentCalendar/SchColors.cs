namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.AppointmentCalendar
{
    /// <summary>
    /// Where the schedule calendar finds its colours.
    /// </summary>
    public class SchColors
    {
        private static readonly SchColors msInstance = new SchColors();

        private SchColors()
        {
        }

        /// <summary>
        /// The shared instance.
        /// </summary>
        public static SchColors GetInstance()
        {
            return msInstance;
        }

        /// <summary>
        /// The column of the availability indicators that holds an indicator's colour.
        /// </summary>
        public string IndicatorColorColumn
        {
            get { return "COLOR"; }
        }
    }
}
