/*
 * Specializes the queue send-to editing flow for email addresses by supplying the grid column,
 * menu texts, authorization name, edit-form setup and confirmation prompt. The base class's
 * promptForNewSendToAndUpdate calls setupEditForm before showing the dialog, then calls
 * confirmChanges, and writes the new value only when confirmChanges returns true.
 */
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    class QueueTransactionEmailAddressModifier : QueueTransactionSendToColumnModifier
    {
        public QueueTransactionEmailAddressModifier(QueueManagement aQueueManagement) : base(aQueueManagement) { }

        protected override string getSendToColumnName()
        {
            // The column name comes from the EmailViewSendToColumnName setting, with "SEND_TO" as
            // the fallback value; the base class uses it to read selected grid cells and to match
            // rows when updating other transactions.
            return ((Configuration.SystemConfiguration)r2Common.Utils.GUIConfiguration.getInstance()).getString("EmailViewSendToColumnName", "SEND_TO");
        }

        public override string getAuthItemName()
        {
            return "Studio.Interfacing.QueueManager.Actions.EditEmail";
        }

        public override string getCurrentPageMenuItemText()
        {
            return GUIIntercept.ApplyTranslation("Edit Email Address...");
        }

        public override string getHistoryPageMenuItemText()
        {
            return GUIIntercept.ApplyTranslation("Edit Email Address and Resend...");
        }

        protected override void setupEditForm(EditTransactionSendTo aEditForm, bool aIsHistoryEdit)
        {
            try
            {
                aEditForm.SearchPanelName = ((Configuration.SystemConfiguration)r2Common.Utils.GUIConfiguration.getInstance()).EmailAddressSearchPanelName;
            }
            catch (Exception e)
            {
                // A message containing "Failed to load" gets a targeted explanation naming the
                // configured panel. Any other error shows its raw message. Either way, setup
                // continues with the title and field label.
                if (e.Message.ToString().Contains("Failed to load"))
                {
                    r2Common.Controls.MessageBoxCS.Show(new System.Windows.Forms.Form() { TopMost = true },
                        string.Format("The search panel name {0} specified by the EmailAddressSearchPanelName configuration detail value does not exist.",
                        ((Configuration.SystemConfiguration)r2Common.Utils.GUIConfiguration.getInstance()).EmailAddressSearchPanelName),
                        "Vue RIS");
                }
                else
                {
                    r2Common.Controls.MessageBoxCS.Show(new System.Windows.Forms.Form() { TopMost = true }, e.Message,
                        "Vue RIS", false);
                }
            }

            // The flag is the base class's mQueueManagement.HistoryDisplayed, so the history page
            // gets the "Rerun" title.
            if (aIsHistoryEdit)
            {
                aEditForm.Text = GUIIntercept.ApplyTranslation("Edit Email Address and Rerun");
            }
            else
            {
                aEditForm.Text = GUIIntercept.ApplyTranslation("Edit Email Address");
            }
            aEditForm.FieldDescription = GUIIntercept.ApplyTranslation("Email Address");
        }

        protected override bool confirmChanges(String aNewSendTo, Dictionary<decimal, String> aSelectedTxnKeysAndSendTos)
        {
            string lMsg = "About to update Email Address to: " + aNewSendTo + Environment.NewLine;
            lMsg += "  for the following transaction keys with existing Email Addresses:" + Environment.NewLine;

            // Adds one line per transaction key with its current address, such as "    101 - old
            // value".
            foreach (decimal lKey in aSelectedTxnKeysAndSendTos.Keys)
            {
                lMsg += "    " + lKey + " - " + aSelectedTxnKeysAndSendTos[lKey] + Environment.NewLine;
            }
            DialogResult lResult = Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show(
                lMsg,
                GUIIntercept.ApplyTranslation("Confirm Email Address Updates"),
                MessageBoxButtons.OKCancel);
            // Only OK returns true and lets the update run. Cancel or closing the box returns
            // false, so nothing is written and history rows are not requeued.
            if (lResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
    }
}
