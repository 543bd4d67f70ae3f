// Stands in for the RIS client's tab base class, which TabFocusOrCreateForm looks up by name in the program it
// runs in: here one tab that shows any data window container and takes every flag.
using System.Collections.Generic;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor
{
    /// <summary>
    /// A tab of the RIS showing a data window container, which a TabFocusOrCreate action focuses or
    /// creates.
    /// </summary>
    public class ContextAwareForm
    {
        /// <summary>
        /// The flags of a TabFocusOrCreate action the tab takes, by their captions in the dialog.
        /// </summary>
        public static List<string> GetListOfFlags()
        {
            return new List<string> { "PullContextFromShell", "ReadOnly", "StatusDependent", "AutoPACSSync", "AutoPopupOrderScanRequisition",
                "ForceScheduled", "HideCalendar", "LoadPatientHistory", "AllowBookingInCloseTimeForWalkin", "DocumentTogether",
                "AutoSavePreviousNext", "MultiContexts", "Conference Presented By Default", "Save Presentation Changes" };
        }
    }
}
