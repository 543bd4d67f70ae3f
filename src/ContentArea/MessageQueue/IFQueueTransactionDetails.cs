using System.ComponentModel;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    /// <summary>
    /// Details of an immediate feedback message: its patient, last error, the message as sent on
    /// and the message as received.
    /// </summary>
    public class IFQueueTransactionDetails : MessageDetailsForm
    {
        private readonly TextBox txtPatientId;
        private readonly TextBox txtError;
        private readonly TextBox txtHtml;
        private readonly TextBox txtMessage;

        public IFQueueTransactionDetails()
            : base("Immediate Feedback Message Details")
        {
            txtPatientId = AddField("Patient ID");
            txtError = AddField("Last Failure Message");
            txtHtml = AddPage("Message");
            txtMessage = AddPage("Original Raw Message");
        }

        /// <summary>The patient's ID.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PatientId
        {
            set { txtPatientId.Text = value; }
        }

        /// <summary>The last failure message.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Error
        {
            set { txtError.Text = value; }
        }

        /// <summary>The message as an HTML page.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Html
        {
            set { txtHtml.Text = HtmlToText(value); }
        }

        /// <summary>The message as it was received.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Message
        {
            set { txtMessage.Text = value; }
        }
    }
}
