using System;

namespace NavigationBarAwareControl
{
    /// <summary>
    /// Tells the navigation bar's listeners that a date was clicked on a date control of the bar.
    /// </summary>
    public class DateEventArgs : EventArgs
    {
    }
}
