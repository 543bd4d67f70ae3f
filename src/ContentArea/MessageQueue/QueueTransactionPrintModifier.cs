/*
 * Adapts the send-to column editing of QueueTransactionSendToColumnModifier to printer
 * destinations. Its overrides supply the configured column name, the permission item, translated
 * menu and dialog texts, the new printer value read from the search box and a confirmation prompt
 * that lists every affected transaction.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Velneto.RISr2.Configuration;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Utils;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    class QueueTransactionPrintModifier : QueueTransactionSendToColumnModifier
    {
        public QueueTransactionPrintModifier(QueueManagement aQueueManagement)
            : base (aQueueManagement)
        {
        }

        protected override string getSendToColumnName()
        {
            // Reads the PrinterSendToColumnName setting and defaults to "SEND_TO".
            return ((SystemConfiguration)GUIConfiguration.getInstance()).getString("PrinterSendToColumnName", "SEND_TO");
        }

        public override string getAuthItemName()
        {
            return "Studio.Interfacing.QueueManager.Actions.EditPrinter";
        }

        public override string getCurrentPageMenuItemText()
        {
            return GUIIntercept.ApplyTranslation("Edit Printer");
        }

        public override string getHistoryPageMenuItemText()
        {
            return GUIIntercept.ApplyTranslation("Edit Printer and Resend");
        }

        public override string getNewSendTo(TextBoxSearch tbs)
        {
            // A null key or the specific decimal built here counts as no selection and returns
            // null. Otherwise the displayed text is returned rather than the key.
            if ((tbs.SelectedKey == null) || (tbs.SelectedKey.Equals(new decimal(-1, -1, -1, true, 0))))
            {
                return null;
            }
            else
            {
                return tbs.Text;
            }
        }

        protected override void setupEditForm(EditTransactionSendTo aEditForm, bool aIsHistoryEdit)
        {
            // A failure to load the configured search panel is reported and then passed over, so
            // the title and field description below are still set. An exception message containing
            // "Failed to load" produces a message that names the PrinterSearchPanelName value, and
            // any other exception shows its own message.
            try
            {
                aEditForm.SearchPanelName = ((SystemConfiguration)GUIConfiguration.getInstance()).PrinterSearchPanelName;
            }
            catch (System.Exception x)
            {
                if (x.Message.ToString().Contains("Failed to load"))
                {
                    MessageBoxCS.Show(new Form() { TopMost = true },
                        string.Format("The search panel name {0} specified by the PrinterSearchPanelName configuration detail value does not exist.", ((SystemConfiguration)GUIConfiguration.getInstance()).PrinterSearchPanelName),
                        "Vue RIS");
                }
                else
                {
                    MessageBoxCS.Show(new Form() { TopMost = true }, x.Message, "Vue RIS", false);
                }                
            }

            if (aIsHistoryEdit)
            {
                aEditForm.Text = GUIIntercept.ApplyTranslation("Edit Printer and Rerun");
            }
            else
            {
                aEditForm.Text = GUIIntercept.ApplyTranslation("Edit Printer");
            }
            aEditForm.FieldDescription = GUIIntercept.ApplyTranslation("Printer path");
        }

        /// <summary>
        /// Builds one line per selected transaction under the new printer value and returns true
        /// only when the user clicks OK. For example, key 101 with existing printer P1 adds the
        /// line "    101 - P1".
        /// </summary>
        protected override bool confirmChanges(string aNewSendTo, Dictionary<decimal, string> aSelectedTxnKeysAndSendTos)
        {
            string lMsg = "About to update Printer to: " + aNewSendTo + System.Environment.NewLine;
            lMsg = lMsg + "  for the following transaction keys with existing Printer path:" + System.Environment.NewLine;
            foreach (decimal lTxnKey in aSelectedTxnKeysAndSendTos.Keys)
            {
                lMsg = lMsg + "    " + lTxnKey + " - " + aSelectedTxnKeysAndSendTos[lTxnKey] + System.Environment.NewLine;
            }
            DialogResult lResult = MessageBoxCS.Show(lMsg, GUIIntercept.ApplyTranslation("Confirm Printer Updates"), MessageBoxButtons.OKCancel);
            if (lResult == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
