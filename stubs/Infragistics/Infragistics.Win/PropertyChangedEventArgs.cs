// Part of the stand-in for the Infragistics WinForms controls: property change notification.
using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// Arguments of a control's PropertyChanged event.
    /// </summary>
    public class PropertyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments for the change described by changeInfo.
        /// </summary>
        public PropertyChangedEventArgs(PropChangeInfo changeInfo)
        {
            ChangeInfo = changeInfo;
        }

        /// <summary>
        /// The change, as a chain from the control down to the property that changed.
        /// </summary>
        public PropChangeInfo ChangeInfo { get; private set; }
    }

    /// <summary>
    /// Handler of a control's PropertyChanged event.
    /// </summary>
    public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
}
