/*
 * Keeps the per-column actions in a transaction context menu in step with the queue being shown.
 * Each time the queue management control reports updated results, every item this class built and
 * the shared separator are hidden. The current queue's configured types are then walked, and
 * matching items are shown again. A type seen for the first time gets a pair of items built from a
 * column modifier: one for the current list and one for history. All of these items sit directly
 * above a single separator that is found again by name in the menu.
 */
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Lib.util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    public class QueueManagementContextMenuManager
    {
        /// <summary>
        /// Holds the items used while the current list is displayed, keyed by queue type. A key is
        /// added here and to the history map in the same step, so both maps always hold the same
        /// keys.
        /// </summary>
        private Dictionary<string, ToolStripMenuItem> mCurrentListMenuItems = new Dictionary<string, ToolStripMenuItem>();
        private Dictionary<string, ToolStripMenuItem> mHistoryListMenuItems = new Dictionary<string, ToolStripMenuItem>();
        /// <summary>
        /// Lets addToContextMenu find the separator again among the menu's items.
        /// </summary>
        private string mSeperatorName = "columnModifierSeperator";
        private ToolStripSeparator mSeperator = null;


        public QueueManagementContextMenuManager(QueueManagement aQueueManagement)
        {
            // Items are only built or toggled in response to this event, so the menu gains nothing
            // until results first update.
            aQueueManagement.ResultsUpdated += new EventHandler(aQueueManagement_ResultsUpdated);
        }

        private void aQueueManagement_ResultsUpdated(object sender, EventArgs aArgs)
        {
            if (!(sender is QueueManagement)) throw new ArgumentException("sender is not of type QueueManagement");
            QueueManagement aQueueManagement = sender as QueueManagement;

            // hide all the column modifier menu items
            foreach (ToolStripMenuItem aMenuItem in mCurrentListMenuItems.Values)
            {
                aMenuItem.Visible = false;
            }
            foreach (ToolStripMenuItem aMenuItem in mHistoryListMenuItems.Values)
            {
                aMenuItem.Visible = false;
            }

            // hide the seperator
            if (mSeperator != null) mSeperator.Visible = false;

            // get the list of column definitions for the queue
            string queueName = aQueueManagement.CurrentQueueName;
            // The configured queue types decide which column actions this queue offers.
            QueueConfiguration configuration = Velneto.RISr2.DataWindow.FormDesigner.ToolWindows.QueueConfigurationManager.GetQueue(queueName);
            string[] queueTypes = configuration.QueueTypes;
            foreach (string columnName in queueTypes)
            {
                // Only processColumn turns the separator back on, so it stays hidden when no type
                // has an action.
                processColumn(columnName, aQueueManagement);
            }
        }

        private void processColumn(string aColumnName, QueueManagement aQueueManagement)
        {
            Dictionary<string, ToolStripMenuItem> aListOfMenuItems = null;
            if (aQueueManagement.HistoryDisplayed)
            {
                aListOfMenuItems = mHistoryListMenuItems;
            }
            else
            {
                aListOfMenuItems = mCurrentListMenuItems;
            }

            // Checking just the active map is enough, because both maps receive each key together.
            if (aListOfMenuItems.ContainsKey(aColumnName))
            {
                aListOfMenuItems[aColumnName].Visible = true;
                if (mSeperator != null) mSeperator.Visible = true;
            }
            else
            {
                QueueTransactionColumnModifier aColumnModifier = getQueueTransactionColumnModifier(aColumnName, aQueueManagement);
                // Types other than FAX, EMAIL and PRINT get no modifier and nothing is stored, so
                // they are looked up again on every update.
                if (aColumnModifier != null)
                {
                    if (mSeperator != null) mSeperator.Visible = true;
                    // add current page context menu item
                    string currentPageMenuItemText = aColumnModifier.getCurrentPageMenuItemText();
                    ToolStripMenuItem currentPageMenuItem = new ToolStripMenuItem(currentPageMenuItemText);
                    currentPageMenuItem.Name = currentPageMenuItemText;
                    currentPageMenuItem.AccessibleName = aColumnModifier.getAuthItemName();
                    EventHelper.RegisterEvent(currentPageMenuItem, "Click", aColumnModifier.getCurrentPageClickEventHandler());
                    addToContextMenu(currentPageMenuItem, aQueueManagement.TransactionContextMenu);
                    // Both items of the pair go into the menu, but only the one that matches the
                    // current view stays visible.
                    if (aQueueManagement.HistoryDisplayed)
                    {
                        currentPageMenuItem.Visible = false;
                    }
                    mCurrentListMenuItems.Add(aColumnName, currentPageMenuItem);

                    // add history menu item
                    ToolStripMenuItem historyPageMenuItem = new ToolStripMenuItem(aColumnModifier.getHistoryPageMenuItemText());
                    historyPageMenuItem.Name = currentPageMenuItemText;
                    EventHelper.RegisterEvent(historyPageMenuItem, "Click", aColumnModifier.getHistoryPageClickEventHandler());
                    addToContextMenu(historyPageMenuItem, aQueueManagement.TransactionContextMenu);
                    if (aQueueManagement.HistoryDisplayed == false)
                    {
                        historyPageMenuItem.Visible = false;
                    }
                    mHistoryListMenuItems.Add(aColumnName, historyPageMenuItem);
                }
            }
        }

        private void addToContextMenu(ToolStripMenuItem aMenuItem,ContextMenuStrip aMenu)
        {
            ToolStripItemCollection aCollection = aMenu.Items;

            // The first call creates the separator at the top of the menu. Later calls look it up
            // by name, and First throws if the separator is no longer in the collection.
            if(mSeperator == null)
            {
                mSeperator = new ToolStripSeparator();
                mSeperator.Name = mSeperatorName;
                aCollection.Insert(0, mSeperator);
            }
            else
            {
                mSeperator = (ToolStripSeparator)aCollection.Find(mSeperatorName, false).First();
            }
            // Inserting at the separator's index places the item just above it, after earlier
            // items. For example, with [sep, A], X goes in at 0 to give [X, sep, A], then Y goes
            // in at 1 to give [X, Y, sep, A].
            aCollection.Insert(aCollection.IndexOf(mSeperator), aMenuItem);
        }

        private QueueTransactionColumnModifier getQueueTransactionColumnModifier(string aColumnName, QueueManagement aQueueManagement)
        {
            // Matching is exact and case-sensitive, so "fax" returns null.
            if (aColumnName.Equals("FAX")) return new QueueTransactionFaxNumberModifier(aQueueManagement);
            else if (aColumnName.Equals("EMAIL")) return new QueueTransactionEmailAddressModifier(aQueueManagement);
            else if (aColumnName.Equals("PRINT")) return new QueueTransactionPrintModifier(aQueueManagement);
            else return null;
        }
    }
}
