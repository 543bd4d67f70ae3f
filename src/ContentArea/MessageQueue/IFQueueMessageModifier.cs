/*
 * Edits the message text of one selected immediate feedback transaction and then either unblocks
 * it in the live queue or reruns it from history. Both menu click handlers read the selected grid
 * rows into a key-to-message map and stop if more than one row is selected. When the row's
 * inclusion flag cell reads "N", the handlers load the full text from the datastore.
 * promptForNewSendToAndUpdate then shows the EditMessage dialog, sends the edited text to the
 * unblock or rerun service and refreshes the grid. The tool window passed to the constructor
 * supplies the grid, the HistoryDisplayed flag and the refresh that every step relies on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.Datastore.WebReference;
using System.Linq;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.Configuration;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    class IFQueueMessageModifier : QueueTransactionColumnModifier
    {
        /// <summary>
        /// Tool window whose TransactionUltraGrid, HistoryDisplayed flag and RefreshGrid are used
        /// by every handler, so the modifier cannot work before the constructor sets it.
        /// </summary>
        private ToolWindows.ImmediateFeedbackManagement mIFQueueManagement = null;

        public IFQueueMessageModifier(ToolWindows.ImmediateFeedbackManagement aQueueManagement)
        {
            mIFQueueManagement = aQueueManagement;
        }

        public virtual string getCurrentPageMenuItemText()
        {
            return "Edit Message and Unblock...";
        }

        public virtual string getHistoryPageMenuItemText()
        {
            return "Edit Message and Rerun...";
        }

        public EventHandler getCurrentPageClickEventHandler()
        {
            return new EventHandler(CurrentListMenuItem_Click);
        }

        public EventHandler getHistoryPageClickEventHandler()
        {
            return new EventHandler(HistoryListMenuItem_Click);
        }

        /// <summary>
        /// The dialog title reflects the action that will follow the edit: rerun for history rows
        /// and unblock for live queue rows.
        /// </summary>
        protected virtual void setupEditForm(EditMessage aEditForm, bool aIsHistoryEdit)
        {
            if (aIsHistoryEdit)
            {
                aEditForm.Text = "Edit Message and Rerun";
            }
            else
            {
                aEditForm.Text = "Edit Message and Unblock";
            }
            aEditForm.FieldDescription = "Message";
        }

        public virtual string getAuthItemName()
        {            
            return "Studio.Interfacing.ImmediateFeedback.Actions.EditMessage";
        }

        /// <summary>
        /// The column is read from the MessageViewColumnName setting, and a null or blank value
        /// falls back to "MESSAGE". For example, a configured value of "   " trims to empty and
        /// yields "MESSAGE".
        /// </summary>
        protected virtual string getColumnName()
        {
            string columnname = ((SystemConfiguration)GUIConfiguration.getInstance()).getString("MessageViewColumnName", "MESSAGE");
            if (columnname == null || columnname.Trim() == String.Empty)
            {
                columnname = "MESSAGE";
            }
            return columnname;
        }

        /// <summary>
        /// Returns true without asking, so this class applies an edit with no extra confirmation
        /// step; it is virtual so a derived class can add one.
        /// </summary>
        protected virtual bool confirmChanges(string aNewSendTo, Dictionary<decimal, string> aSelectedTxnKeysAndSendTos)
        {
            return true;
        }

        private void CurrentListMenuItem_Click(object sender, EventArgs aArgs)
        {
            Dictionary<decimal, string> txnKeysAndMsgs = getSelectedRowEventTxnKeysAndMessageValues();
            // Editing only supports one transaction, so selecting several rows shows a notice and
            // returns before any dialog or service call.
            if (txnKeysAndMsgs.Keys.Count > 1)
            {
                MessageBoxCS.Show("Please select a single row", "Vue RIS", MessageBoxButtons.OK, global::Utils.MessageBoxExLib.MessageBoxExIcon.Information, false);
                return;
            }
            else if (txnKeysAndMsgs.Keys.Count == 1)  
            {
                string colname = getColumnName();
                // The full text is fetched only when the configured column is "MESSAGE" or
                // "RAW_MESSAGE", the selected row has the matching inclusion flag cell and that
                // cell reads "N". For example, "RAW_MESSAGE" with ALL_RAW_MESSAGE_INCLUDED set to
                // "Y" keeps the grid text. Selected.Rows[0] is the same row as the map's single
                // entry.
                if ((colname.Equals("MESSAGE") && mIFQueueManagement.TransactionUltraGrid.Selected.Rows[0].Cells.Exists("ALL_MESSAGE_INCLUDED") && mIFQueueManagement.TransactionUltraGrid.Selected.Rows[0].Cells["ALL_MESSAGE_INCLUDED"].Value.ToString().Equals("N"))
                     || (colname.Equals("RAW_MESSAGE") && mIFQueueManagement.TransactionUltraGrid.Selected.Rows[0].Cells.Exists("ALL_RAW_MESSAGE_INCLUDED") && mIFQueueManagement.TransactionUltraGrid.Selected.Rows[0].Cells["ALL_RAW_MESSAGE_INCLUDED"].Value.ToString().Equals("N")))
                {                    
                    ImmediateFeedbackQueue queueFields = ((ServiceWse)RISDataStore.getInstance()).GetIFQRecordByKey(txnKeysAndMsgs.First().Key, mIFQueueManagement.HistoryDisplayed);
                    // The flag passed to the fetch decides which table is filled, and the full text
                    // is read from the configured column. If the matching table is empty, the
                    // message from the grid is kept.
                    if (!mIFQueueManagement.HistoryDisplayed && (queueFields.IMMEDIATE_FEEDBACK_QUEUE.Count > 0))
                    {
                        txnKeysAndMsgs[txnKeysAndMsgs.First().Key] = queueFields.IMMEDIATE_FEEDBACK_QUEUE[0][colname].ToString();
                    }
                    else
                        if (mIFQueueManagement.HistoryDisplayed && (queueFields.IMMEDIATE_FEEDBACK_HISTORY.Count > 0))
                    {
                        txnKeysAndMsgs[txnKeysAndMsgs.First().Key] = queueFields.IMMEDIATE_FEEDBACK_HISTORY[0][colname].ToString();
                    }
                }
            }
            promptForNewSendToAndUpdate(txnKeysAndMsgs);
           }

        /// <summary>
        /// Follows the same steps as the current-page handler. Whether the edit reruns or unblocks
        /// is decided by HistoryDisplayed, not by which menu item was clicked.
        /// </summary>
        private void HistoryListMenuItem_Click(object sender, EventArgs aArgs)
        {
            Dictionary<decimal,string> txnKeysAndMsgs = getSelectedRowEventTxnKeysAndMessageValues();
            if (txnKeysAndMsgs.Keys.Count > 1)
            {
                MessageBoxCS.Show("Please select a single row", "Vue RIS", MessageBoxButtons.OK, global::Utils.MessageBoxExLib.MessageBoxExIcon.Information, false);
                return;
            }
            else if (txnKeysAndMsgs.Keys.Count == 1)
            {
                string colname = getColumnName();
                if ((colname.Equals("MESSAGE") && mIFQueueManagement.TransactionUltraGrid.Selected.Rows[0].Cells.Exists("ALL_MESSAGE_INCLUDED") && mIFQueueManagement.TransactionUltraGrid.Selected.Rows[0].Cells["ALL_MESSAGE_INCLUDED"].Value.ToString().Equals("N"))
                     || (colname.Equals("RAW_MESSAGE") && mIFQueueManagement.TransactionUltraGrid.Selected.Rows[0].Cells.Exists("ALL_RAW_MESSAGE_INCLUDED") && mIFQueueManagement.TransactionUltraGrid.Selected.Rows[0].Cells["ALL_RAW_MESSAGE_INCLUDED"].Value.ToString().Equals("N")))
                {
                    ImmediateFeedbackQueue queueFields = ((ServiceWse)RISDataStore.getInstance()).GetIFQRecordByKey(txnKeysAndMsgs.First().Key, mIFQueueManagement.HistoryDisplayed);
                    if (!mIFQueueManagement.HistoryDisplayed && (queueFields.IMMEDIATE_FEEDBACK_QUEUE.Count > 0))
                    {
                        txnKeysAndMsgs[txnKeysAndMsgs.First().Key] = queueFields.IMMEDIATE_FEEDBACK_QUEUE[0][colname].ToString();
                    }
                    else
                        if (mIFQueueManagement.HistoryDisplayed && (queueFields.IMMEDIATE_FEEDBACK_HISTORY.Count > 0))
                    {
                        txnKeysAndMsgs[txnKeysAndMsgs.First().Key] = queueFields.IMMEDIATE_FEEDBACK_HISTORY[0][colname].ToString();
                    }
                }
            }
                promptForNewSendToAndUpdate(txnKeysAndMsgs);
            }

        /// <summary>
        /// The old message is taken from the map's first value, which is the single selected row
        /// after the click handlers' checks. Returns false when the dialog is cancelled or the
        /// service call fails; in both cases the grid is not refreshed.
        /// </summary>
        private bool promptForNewSendToAndUpdate(Dictionary<decimal, string> aSelectedTxnKeysAndMessages)
        {
            string strNewEventMsg;
            string strOldEventMsg = aSelectedTxnKeysAndMessages.Values.First();
            using (EditMessage lEditForm = new EditMessage())
            {
                setupEditForm(lEditForm, mIFQueueManagement.HistoryDisplayed);
                lEditForm.MsgValue = strOldEventMsg;
                lEditForm.ShowDialog();
                // Closing the dialog without applying leaves the stored message untouched.
                if (!lEditForm.ApplyChanges)
                {
                    return false;
                }
                strNewEventMsg = lEditForm.MsgValue;
            }
            
                // HistoryDisplayed is read again here to pick the service call. Live rows are
                // updated and unblocked, while history rows are updated and rerun.
                if (!mIFQueueManagement.HistoryDisplayed)
                {
                    // The key is passed through ToString and Decimal.Parse, which gives back the
                    // same decimal value taken from the grid.
                    try
                    {
                        ((ServiceWse)RISDataStore.getInstance()).updateIFQMessageAndUnblock(Decimal.Parse(aSelectedTxnKeysAndMessages.Keys.First().ToString()), strNewEventMsg);
                    }
                    catch (Exception ex)
                    {
                        // The service reports an update that matched no row through this exception
                        // text. The user is told that the event has left the queue or is being
                        // processed, and is asked to refresh.
                        if (ex.Message.Contains("updateIFQMessageAndUnblock exception: No rows were changed"))
                        {
                            MessageBoxCS.Show("Operation failed because the selected event is not in queue anymore or currently being processed. Please refresh the queue.", "Vue RIS", MessageBoxButtons.OK, global::Utils.MessageBoxExLib.MessageBoxExIcon.Error, false);
                        }
                        else
                        {

                            // A new topmost Form is used as the owner so the error box stays above
                            // other windows.
                            MessageBoxCS.ShowException(new Form() { TopMost = true },
                            ex, "Problem Updating Entries", "An error occurred while trying to update the queue entries.", false);
                        }
                        return false;
                    }
                }
                else
                {
                    try
                    { 
                        ((ServiceWse)RISDataStore.getInstance()).updateIFQHistoryMessageAndRerun(decimal.Parse(aSelectedTxnKeysAndMessages.Keys.First().ToString()), strNewEventMsg);
                    }
                    catch (Exception ex)
                    {
                        MessageBoxCS.ShowException(new Form() { TopMost = true },
                            ex, "Problem Updating Entries", "An error occurred while trying to update the queue entries.", false);
                        return false;
                    }
                }
            // The refresh runs only after a successful update, because every failure path has
            // already returned false.
            mIFQueueManagement.RefreshGrid();
            return true;
        }

        /// <summary>
        /// Builds a map from each selected row's transaction key to its message cell text, and a
        /// DBNull cell becomes an empty string. The key column comes from the queue list or the
        /// history list depending on HistoryDisplayed. Keys must be distinct, since Dictionary.Add
        /// throws on a repeated key.
        /// </summary>
        private Dictionary<decimal, string> getSelectedRowEventTxnKeysAndMessageValues()
        {
            UltraGrid lGrid = mIFQueueManagement.TransactionUltraGrid;
            Dictionary<decimal, string> txnkeysandmessagevalues = new Dictionary<decimal, string>();
            // These typed list instances are only used to look up their key column names.
            ImmediateFeedbackQueueList queueTable = new ImmediateFeedbackQueueList();
            ImmediateFeedbackQueueHistoryList historyTable = new ImmediateFeedbackQueueHistoryList();
            for (int i = 0; i < lGrid.Selected.Rows.Count; i++)
            {
                string strSendToValue = "";
                if (lGrid.Selected.Rows[i].Cells[getColumnName()].Value.GetType() != typeof(System.DBNull))
                {
                    strSendToValue = lGrid.Selected.Rows[i].Cells[getColumnName()].Value.ToString();
                }

                if (!mIFQueueManagement.HistoryDisplayed)
                {
                    txnkeysandmessagevalues.Add((decimal)lGrid.Selected.Rows[i].Cells[queueTable.IMMEDIATEFEEDBACKQUEUELIST.IMMEDIATE_FEEDBACK_QUEUE_KEYColumn.ColumnName].Value, strSendToValue);
                }
                else
                {
                    txnkeysandmessagevalues.Add((decimal)lGrid.Selected.Rows[i].Cells[historyTable.IMMEDIATEFEEDBACKQUEUEHISTORYLIST.IMMEDIATE_FEEDBACK_HISTORY_KEYColumn.ColumnName].Value, strSendToValue);
                }
            }
            return txnkeysandmessagevalues;
        }
        /// <summary>
        /// Collects the history key of every selected row in grid selection order, casting each
        /// cell value to decimal.
        /// </summary>
        private List<decimal> getSelectedRowQueueHistoryKeys()
        {
            UltraGrid lGrid = mIFQueueManagement.TransactionUltraGrid;
            List<decimal> queueHistoryKeys = new List<decimal>();
            ImmediateFeedbackQueueHistoryList lTable = new ImmediateFeedbackQueueHistoryList();
            for (int i = 0; i < lGrid.Selected.Rows.Count; i++)
            {
                queueHistoryKeys.Add((decimal)lGrid.Selected.Rows[i].Cells[lTable.IMMEDIATEFEEDBACKQUEUEHISTORYLIST.IMMEDIATE_FEEDBACK_HISTORY_KEYColumn.ColumnName].Value);
            }
            return queueHistoryKeys;
        }
    }
}
