/*
 * Builds two message edit items from an IFQueueMessageModifier over the given queue management and
 * puts them at the top of its transaction context menu, above a separator. The constructor does
 * all the wiring. After that, each ResultsUpdated raised by the queue management keeps exactly one
 * item visible, chosen by its HistoryDisplayed flag.
 */
using System;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.ToolWindows;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    /// <summary>
    /// Adds the message edit entries to an immediate feedback queue's message menu: "Edit Message
    /// and Unblock" over the current messages, "Edit Message and Rerun" over the history.
    /// </summary>
    public class ImmediateFeedbackContextMenuManager
    {
        /// <summary>
        /// Both items are kept as fields so the ResultsUpdated handler can switch their visibility
        /// later.
        /// </summary>
        private readonly ToolStripMenuItem mCurrentListMenuItem;
        private readonly ToolStripMenuItem mHistoryListMenuItem;

        public ImmediateFeedbackContextMenuManager(ImmediateFeedbackManagement aQueueManagement)
        {
            // A single modifier supplies the texts, the accessible name and the click handlers for
            // both items, so the two items share one AccessibleName.
            IFQueueMessageModifier modifier = new IFQueueMessageModifier(aQueueManagement);
            mCurrentListMenuItem = new ToolStripMenuItem(GUIIntercept.ApplyTranslation(modifier.getCurrentPageMenuItemText()));
            mCurrentListMenuItem.AccessibleName = modifier.getAuthItemName();
            EventHelper.RegisterEvent(mCurrentListMenuItem, "Click", modifier.getCurrentPageClickEventHandler());
            mHistoryListMenuItem = new ToolStripMenuItem(GUIIntercept.ApplyTranslation(modifier.getHistoryPageMenuItemText()));
            mHistoryListMenuItem.AccessibleName = modifier.getAuthItemName();
            EventHelper.RegisterEvent(mHistoryListMenuItem, "Click", modifier.getHistoryPageClickEventHandler());

            // Each Insert at index 0 pushes the earlier inserts down. The final order is the
            // current item, the history item, the separator, then the menu's existing entries.
            ToolStripItemCollection items = aQueueManagement.TransactionContextMenu.Items;
            items.Insert(0, new ToolStripSeparator());
            items.Insert(0, mHistoryListMenuItem);
            items.Insert(0, mCurrentListMenuItem);
            aQueueManagement.ResultsUpdated += new EventHandler(aQueueManagement_ResultsUpdated);
            // Calling the handler once here sets visibility for the view already shown, before any
            // update is raised.
            aQueueManagement_ResultsUpdated(aQueueManagement, EventArgs.Empty);
        }

        /// <summary>Shows the entry that fits the view the results were shown in.</summary>
        private void aQueueManagement_ResultsUpdated(object sender, EventArgs aArgs)
        {
            // The sender is cast to ImmediateFeedbackManagement, so the event must be raised with
            // that object as sender, or the cast throws.
            bool history = ((ImmediateFeedbackManagement)sender).HistoryDisplayed;
            mCurrentListMenuItem.Visible = !history;
            mHistoryListMenuItem.Visible = history;
        }
    }
}
