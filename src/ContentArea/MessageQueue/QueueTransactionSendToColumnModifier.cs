using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System;
using System.Data;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.Configuration;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.DataWindow.FormDesigner.ToolWindows;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    /// <summary>
    /// Base for queue actions that rewrite one send-to column. Subclasses supply the column name,
    /// menu texts, form setup and confirmation prompt.
    /// </summary>
    public abstract class QueueTransactionSendToColumnModifier : QueueTransactionColumnModifier
    {
        // Will be used to determine if the history page is displayed.
        private QueueManagement mQueueManagement = null;

        public QueueTransactionSendToColumnModifier(QueueManagement aQueueManagement)
        {
            this.mQueueManagement = aQueueManagement;
        }

        public abstract string getCurrentPageMenuItemText();

        public abstract string getHistoryPageMenuItemText();

        protected abstract void setupEditForm(EditTransactionSendTo aEditForm, bool aIsHistoryEdit);

        protected abstract string getSendToColumnName();

        public abstract string getAuthItemName();

        protected abstract bool confirmChanges(String aNewSendTo, Dictionary<decimal, string> aSelectedTxnKeysAndSendTos);

        public EventHandler getCurrentPageClickEventHandler()
        {
            return CurrentListMenuItem_Click;
        }

        public EventHandler getHistoryPageClickEventHandler()
        {
            return HistoryListMenuItem_Click;
        }

        public virtual string getNewSendTo(TextBoxSearch tbs)
        {
            // A missing key or decimal.MinValue means nothing was picked in the search box, so
            // null is returned instead of the typed text.
            if ((object)tbs.SelectedKey == null ||
                tbs.SelectedKey.Equals(decimal.MinValue))
            {
                return null;
            }
            else
            {
                StringBuilder lNewSendTo = new StringBuilder();
                String lRawInfo = tbs.Text;

                // Strips parentheses, dashes and spaces, so "(555) 123-4567" becomes "5551234567".
                // Every other character is kept.
                for (int i = 0; i < lRawInfo.Length; i++)
                {
                    char lCurrChar = lRawInfo[i];
                    if (!lCurrChar.Equals('(') 
                        && !lCurrChar.Equals(')') 
                        && !lCurrChar.Equals('-')
                        && !lCurrChar.Equals(' '))
                    {
                        lNewSendTo.Append(lCurrChar);
                    }
                }
                return lNewSendTo.ToString();
            }
        }

        private void CurrentListMenuItem_Click(object sender, EventArgs aArgs)
        {
            //get the key of this row
            Dictionary<decimal, string> lSelectedTxnKeysAndSendTos = getSelectedRowEventTxnKeysAndSendToValues();
            // The current page allows the "update other transactions" option. The history page
            // passes false so only the selected rows change.
            promptForNewSendToAndUpdate(lSelectedTxnKeysAndSendTos, true);
        }

        private void HistoryListMenuItem_Click(object sender, EventArgs aArgs)
        {
            //get the key of this row
            Dictionary<decimal, string> lSelectedTxnKeysAndSendTos = getSelectedRowEventTxnKeysAndSendToValues();
            // History keys are read before the dialog opens, because the refresh after editing can
            // change the grid selection.
            List<decimal> lQueueHistoryKeys = getSelectedRowQueueHistoryKeys();
            bool lSuccess = promptForNewSendToAndUpdate(lSelectedTxnKeysAndSendTos, false);

            // Requeueing happens only when the edit was not cancelled. A declined confirmation or
            // a failed update returns false, so those rows are not requeued.
            if (lSuccess)
            {
                requeueTransactions(lQueueHistoryKeys);
            }
        }

        /// <summary>
        /// Edits the selected SendTo values.
        /// </summary>
        /// <param name="aSelectedTxnKeysAndSendTos">A Dictionary with keys of the selected queue transaction rows matched to the
        /// SendTo values for those transactions.</param>
        private bool promptForNewSendToAndUpdate(Dictionary<decimal, string> aSelectedTxnKeysAndSendTos, bool aAllowGlobalUpdate)
        {
            EditTransactionSendTo lEditForm = new EditTransactionSendTo(this);

            string lOriginalValue = "";
            // Updating every entry with the same value needs exactly one original value to match
            // on. With several rows selected, the option is forced off.
            if (aSelectedTxnKeysAndSendTos.Count == 1)
            {
                lOriginalValue = aSelectedTxnKeysAndSendTos.Values.First();

                if (aAllowGlobalUpdate)
                {
                    lEditForm.chkUpdateOtherTxns.Enabled = true;
                }
                else
                {
                    lEditForm.chkUpdateOtherTxns.Checked = false;
                    lEditForm.chkUpdateOtherTxns.Enabled = false;
                }
            }
            else
            {
                lEditForm.chkUpdateOtherTxns.Checked = false;
                lEditForm.chkUpdateOtherTxns.Enabled = false;
            }

            setupEditForm(lEditForm, mQueueManagement.HistoryDisplayed);

            lEditForm.SendToValue = lOriginalValue;

            //Prevent the queue from polling for changes while the 
            //form is validating.
            setQueueActive(mQueueManagement.CurrentQueueName, false);
            lEditForm.ShowDialog();

            //Cancel
            if (!lEditForm.ApplyChanges)
            {
                setQueueActive(mQueueManagement.CurrentQueueName, true);
                return false;
            }

            string lNewSendTo = lEditForm.SendToValue;
            bool lConfirm = false;
            if (lEditForm.chkUpdateOtherTxns.Checked)
            {
                //=> Get all keys and current SendTos for the Queue in order to show them on message box.
                Dictionary<decimal, string> lEffectedTransactionKeys = new Dictionary<decimal, string>();
                // Paging starts at one row per page and a max of two, which makes the loop run
                // at least once. After the first call, TotalCount and RowsPerPage set the real bound. For
                // example, 45 rows at 20 per page gives (45+19)/20 = 3, so the loop reads pages 1
                // to 3.
                FilterData[] lFilterData = new FilterData[0];  //Filters not relevant here since [SendTo] = [lOriginalValue]
                int lRowsPerPage = 1;
                int lMaxPage = 2;
                try
                {
                    for (int lCurrentPage = 1; lCurrentPage <= (lMaxPage + lRowsPerPage - 1) / lRowsPerPage; lCurrentPage++)
                    {
                        EventQueueListContainer elc = ((ServiceWse)RISDataStore.getInstance()).getEventQueueListByQueueName(mQueueManagement.CurrentQueueName, lCurrentPage, "", lFilterData);
                        lMaxPage = elc.TotalCount;
                        lRowsPerPage = elc.RowsPerPage;

                        DataSet lEventQueueList = elc.EventQueueList;
                        if (lEventQueueList.Tables[0].Columns.Contains(getSendToColumnName()))
                        {
                            EventQueueList m_dsEventQueueList = new EventQueueList();
                            int lSendToIndex = lEventQueueList.Tables[0].Columns.IndexOf(getSendToColumnName());
                            foreach (System.Data.DataRow dr in lEventQueueList.Tables[0].Rows)
                            {
                                // Only rows whose send-to matches the single original value are listed
                                // in the confirmation.
                                if (dr[lSendToIndex].Equals(lOriginalValue))
                                {
                                    // Add throws if the same transaction key appears on two pages.
                                    lEffectedTransactionKeys.Add((decimal)dr[m_dsEventQueueList.EVENTQUEUELIST.EVENT_TRANSACTION_KEYColumn.ColumnName], (string)dr[lSendToIndex]);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    setQueueActive(mQueueManagement.CurrentQueueName, true);
                    throw;
                }
                lConfirm = confirmChanges(lNewSendTo, lEffectedTransactionKeys);
            }
            else
            {
                lConfirm = confirmChanges(lNewSendTo, aSelectedTxnKeysAndSendTos);
            }

            if (lConfirm)
            {
                try
                {
                    // The global update is done on the server by queue name and old value, not by
                    // the keys listed in the prompt. Rows changed since the listing are still
                    // affected.
                    if (lEditForm.chkUpdateOtherTxns.Checked)
                    {
                        ((ServiceWse)RISDataStore.getInstance()).updateSendTo(mQueueManagement.CurrentQueueName, lOriginalValue, lNewSendTo);
                    }
                    else
                    {
                        ((ServiceWse)RISDataStore.getInstance()).updateSendToByTransactionKeys(aSelectedTxnKeysAndSendTos.Keys.ToArray(),
                            lNewSendTo);
                    }
                }
                catch (Exception m)
                {
                    // Failures are shown to the user and not rethrown, so the queue is still
                    // reactivated and refreshed below.
                    MessageBoxCS.ShowException(new Form() { TopMost = true }, m, "Problem Updating Entries", "An error occurred while trying to update the queue entries.");
                    lConfirm = false;
                }
            }

            setQueueActive(mQueueManagement.CurrentQueueName, true);
            mQueueManagement.Refresh();
            return lConfirm;
        }

        /// <summary>
        /// This method changes queue's deciation.
        /// </summary>
        /// <param name="aQueueName">Queue name whose deciation to be changed as active/inactive</param>
        /// <param name="aQueueActive">If true, queue is active otherwise inactive</param>
        private void setQueueActive(string aQueueName, bool aQueueActive)
        {
            //Prevent the queue from polling for changes while the 
            //form is validating.
            QueueConfiguration lQueue = QueueConfigurationManager.GetQueue(aQueueName);
            lQueue.IsActive = aQueueActive;
            ((ServiceWse)RISDataStore.getInstance()).UpdateQueueConfiguration(lQueue);
        }


        /// <summary>
        /// Gets the SendTo values of the selected rows
        /// </summary>
        /// <returns>A Dictionary with the SendTo values of the selected queue transaction rows matched to the
        /// queue transaction keys for those transactions.</returns>
        private Dictionary<decimal, string> getSelectedRowEventTxnKeysAndSendToValues()
        {
            UltraGrid lGrid = mQueueManagement.TransactionUltraGrid;
            Dictionary<decimal, string> lSelectedTxnKeysAndSendTos = new Dictionary<decimal, string>();
            EventQueueList lEmptyDs = new EventQueueList();
            for (int i = 0; i < lGrid.Selected.Rows.Count; i++)
            {
                string lRowSendTo = "";
                // A DBNull send-to becomes an empty string, so the row can still be listed and
                // matched.
                if (lGrid.Selected.Rows[i].Cells[getSendToColumnName()].Value.GetType() != typeof(DBNull))
                {
                    lRowSendTo = lGrid.Selected.Rows[i].Cells[getSendToColumnName()].Value.ToString();
                }
                // Add throws if the same transaction key is selected twice.
                lSelectedTxnKeysAndSendTos.Add((decimal)lGrid.Selected.Rows[i].Cells[lEmptyDs.EVENTQUEUELIST.EVENT_TRANSACTION_KEYColumn.ColumnName].Value, lRowSendTo);
            }
            return lSelectedTxnKeysAndSendTos;
        }

        /// <summary>
        /// Gets the selected row's EventQueueHistoryKeys
        /// </summary>
        /// <returns>A List of the queue history keys of the
        /// selected queue transaction rows.</returns>
        private List<decimal> getSelectedRowQueueHistoryKeys()
        {
            UltraGrid lGrid = mQueueManagement.TransactionUltraGrid;
            List<decimal> lQueueHistoryKeys = new List<decimal>();
            EventQueueHistoryList lEmptyDs = new EventQueueHistoryList();
            for (int i = 0; i < lGrid.Selected.Rows.Count; i++)
            {
                // This assumes the grid is showing history rows, because the history key column
                // must exist in them.
                lQueueHistoryKeys.Add((decimal)lGrid.Selected.Rows[i].Cells[lEmptyDs.EVENTQUEUEHISTORYLIST.EVENT_QUEUE_HISTORY_KEYColumn.ColumnName].Value);
            }
            return lQueueHistoryKeys;
        }

        /// <summary>
        /// Reverts the event queue history to the event queue for each
        /// event queue history key in the provided list.
        /// </summary>
        /// <param name="aQueueHistoryKeys">A list of event queue history keys</param>
        private void requeueTransactions(List<decimal> aQueueHistoryKeys)
        {
            // Each key is reverted separately, so one failure shows an error and the rest still
            // run.
            foreach (decimal lQueueHistoryKey in aQueueHistoryKeys)
            {
                try
                {
                    ((ServiceWse)RISDataStore.getInstance()).RevertEventQueue(lQueueHistoryKey);
                }
                catch (Exception m)
                {
                    MessageBoxCS.ShowException(new Form() { TopMost = true }, m, "Problem Re-queuing Entries", "An error occurred while trying to re-queue the history.");
                }
            }
        }
    }
}
