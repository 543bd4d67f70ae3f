/*
 * Specializes the queue send-to editing flow for fax numbers. It supplies the grid column, menu
 * texts, authorization name, an input mask, search panel setup and a confirmation prompt. The base
 * class calls setupEditForm before showing the edit dialog and confirmChanges after it closes, and
 * applies the new number only on a true result. The base class's getNewSendTo then strips
 * parentheses, dashes and spaces from the entered text, so a masked entry like "(555) 123-4567" is
 * stored as "5551234567".
 */
using Velneto.RISr2.r2Common.ControlIntercept;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    class QueueTransactionFaxNumberModifier : QueueTransactionSendToColumnModifier
    {
        public QueueTransactionFaxNumberModifier(QueueManagement aQueueManagement) : base(aQueueManagement) { }

        protected override string getSendToColumnName()
        {
            // Reads the FaxViewSendToColumnName setting, passing "SEND_TO" as the fallback value.
            // The base class uses the name both for selected grid cells and for matching rows
            // across the whole queue.
            return ((Configuration.SystemConfiguration)r2Common.Utils.GUIConfiguration.getInstance()).getString("FaxViewSendToColumnName", "SEND_TO");
        }

        public override string getAuthItemName()
        {
            return "Studio.Interfacing.QueueManager.Actions.EditFax";
        }

        public override string getCurrentPageMenuItemText()
        {
            return GUIIntercept.ApplyTranslation("Edit Fax Number...");
        }

        public override string getHistoryPageMenuItemText()
        {
            return GUIIntercept.ApplyTranslation("Edit Fax Number and Resend...");
        }

        protected override void setupEditForm(EditTransactionSendTo aEditForm, bool aIsHistoryEdit)
        {
            // The mask is assigned outside the try block, so an exception while reading it
            // propagates out of setupEditForm rather than being shown in a message box.
            aEditForm.SendToMask = ((Configuration.SystemConfiguration)r2Common.Utils.GUIConfiguration.getInstance()).FaxNumberMask;
            try
            {
                aEditForm.SearchPanelName = ((Configuration.SystemConfiguration)r2Common.Utils.GUIConfiguration.getInstance()).FaxNumberSearchPanelName;
            }
            catch (Exception e)
            {
                // Errors whose message contains "Failed to load" get an explanation naming the
                // configured search panel. Other errors show their raw message, and the dialog
                // setup still continues.
                if (e.Message.ToString().Contains("Failed to load"))
                {
                    r2Common.Controls.MessageBoxCS.Show(new System.Windows.Forms.Form() { TopMost = true },
                        string.Format("The search panel name {0} specified by the {1} configuration detail value does not exist.",
                        ((Configuration.SystemConfiguration)r2Common.Utils.GUIConfiguration.getInstance()).FaxNumberSearchPanelName, "FaxNumberSearchPanelName"),
                        "Vue RIS");
                }
                else
                {
                    r2Common.Controls.MessageBoxCS.Show(new System.Windows.Forms.Form() { TopMost = true }, e.Message,
                        "Vue RIS", false);
                }
            }

            // This follows the base class's HistoryDisplayed flag, so editing from history is
            // titled as a rerun.
            if (aIsHistoryEdit)
            {
                aEditForm.Text = GUIIntercept.ApplyTranslation("Edit Fax Number and Rerun");
            }
            else
            {
                aEditForm.Text = GUIIntercept.ApplyTranslation("Edit Fax Number");
            }
            aEditForm.FieldDescription = GUIIntercept.ApplyTranslation("Fax Number");
        }

        protected override bool confirmChanges(String aNewSendTo, Dictionary<decimal, String> aSelectedTxnKeysAndSendTos)
        {
            string lMsg = "About to update Fax Numbers to: " + aNewSendTo + Environment.NewLine;
            lMsg += "  for the following transaction keys with existing Fax Numbers:" + Environment.NewLine;
            // Lists each affected transaction key with its existing number. When all matching
            // queue rows are being updated, this covers every row whose send-to equals the
            // original value.
            foreach (decimal lKey in aSelectedTxnKeysAndSendTos.Keys)
            {
                lMsg += "    " + lKey + " - " + aSelectedTxnKeysAndSendTos[lKey] + Environment.NewLine;
            }
            DialogResult lResult = Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show(
                lMsg,
                GUIIntercept.ApplyTranslation("Confirm Fax Number Updates"),
                MessageBoxButtons.OKCancel);
            // Returning true lets the base class call the update service. Any other dialog result
            // skips the update and any requeue.
            if (lResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
    }
}
