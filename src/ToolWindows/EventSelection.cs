using System.Collections.Generic;
using System.Linq;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ToolWindows
{
    /// <summary>
    /// Lets the user add events to a transaction's event filter: it offers the server's event
    /// types that the filter does not hold yet.
    /// </summary>
    public class EventSelection : TransSelection
    {
        private readonly List<string> mCurrentEvents;

        /// <summary>Offers the event types missing from <paramref name="currentEvents"/>.</summary>
        public EventSelection(List<string> currentEvents)
        {
            mCurrentEvents = currentEvents;
            lstEvents.Items.AddRange(((ServiceWse)RISDataStore.getInstance()).GetEventTypes().Except(currentEvents).ToArray<object>());
            Name = "EventSelection";
            Text = GUIIntercept.ApplyTranslation("Select Events");
        }

        /// <summary>The events the filter held followed by the ones picked.</summary>
        public IEnumerable<string> ReturnList
        {
            get { return mCurrentEvents.Concat(lstEvents.SelectedItems.Cast<string>()).ToList(); }
        }
    }
}
