using System.ComponentModel;
using System.Windows.Forms;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    /// <summary>
    /// Details of an outbound queue entry: its event, transaction, patient, last error and
    /// distribution, the event's data and the message sent.
    /// </summary>
    public class QueueTransactionDetails : MessageDetailsForm
    {
        private readonly TextBox txtEvent;
        private readonly TextBox txtTransaction;
        private readonly TextBox txtPatientKey;
        private readonly TextBox txtError;
        private readonly TextBox txtDistribution;
        private readonly TextBox txtEventData;
        private readonly TextBox txtOutboundMessage;

        public QueueTransactionDetails()
            : base("Queue Transaction Details")
        {
            txtEvent = AddField("Event");
            txtTransaction = AddField("Transaction");
            txtPatientKey = AddField("Patient Key");
            txtError = AddField("Last Failure Message");
            txtDistribution = AddField("Distribution");
            txtEventData = AddPage("Event Data");
            txtOutboundMessage = AddPage("Outbound Message");
        }

        /// <summary>Name of the event.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Event
        {
            set { txtEvent.Text = value; }
        }

        /// <summary>Name of the transaction type.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Transaction
        {
            set { txtTransaction.Text = value; }
        }

        /// <summary>Key of the patient.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PatientKey
        {
            set { txtPatientKey.Text = value; }
        }

        /// <summary>The last failure message.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Error
        {
            set { txtError.Text = value; }
        }

        /// <summary>The event's data as an HTML page.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Html
        {
            set { txtEventData.Text = HtmlToText(value); }
        }

        /// <summary>The message sent for the transaction.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OutboundMessage
        {
            set { txtOutboundMessage.Text = value; }
        }

        /// <summary>The distribution rule, delivery method and recipient of the transaction.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DistributionDetails Distribution
        {
            set
            {
                txtDistribution.Text = value == null || value.RuleCode == null ? string.Empty
                    : string.Format("{0} ({1}), {2}: {3}", value.RuleCode, value.RuleName, value.DeliveryMethod, value.SendTo);
            }
        }
    }
}
