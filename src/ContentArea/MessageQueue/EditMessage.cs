/*
 * Offers a monospaced multiline editor for one message text under a caption. The caller sets
 * FieldDescription and MsgValue, shows the dialog, and reads ApplyChanges and MsgValue afterwards.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    /// <summary>
    /// Edits the text of a queued message; OK keeps the edit (<see cref="ApplyChanges"/>).
    /// </summary>
    public class EditMessage : Form
    {
        /// <summary>
        /// Shows the caption set through FieldDescription.
        /// </summary>
        private Label lblFieldDescription;
        private TextBox txtMessage;

        /// <summary>
        /// The form is built in code. The text box is anchored on all sides, and the buttons at the
        /// bottom right, so resizing enlarges the editor.
        /// </summary>
        public EditMessage()
        {
            ClientSize = new Size(584, 433);
            lblFieldDescription = new Label { Name = "lblFieldDescription", AutoSize = true, Location = new Point(12, 9) };
            txtMessage = new TextBox
            {
                Name = "txtMessage",
                Multiline = true,
                AcceptsReturn = true,
                AcceptsTab = true,
                WordWrap = false,
                ScrollBars = ScrollBars.Both,
                Font = new Font(FontFamily.GenericMonospace, 9F),
                Location = new Point(12, 28),
                Size = new Size(560, 360),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            Button btnOK = new Button { Name = "btnOK", Text = GUIIntercept.ApplyTranslation("OK"), DialogResult = DialogResult.OK, Location = new Point(416, 398), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button btnCancel = new Button { Name = "btnCancel", Text = GUIIntercept.ApplyTranslation("Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(497, 398), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // ApplyChanges becomes true only through OK; Cancel, Escape and closing the window
            // leave it false.
            btnOK.Click += (sender, e) => ApplyChanges = true;
            Controls.AddRange(new Control[] { lblFieldDescription, txtMessage, btnOK, btnCancel });
            // No AcceptButton is set, so Enter inserts a line break in the message instead of
            // confirming.
            CancelButton = btnCancel;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "EditMessage";
        }

        /// <summary>True when the user confirmed the edit.</summary>
        public bool ApplyChanges { get; private set; }

        /// <summary>The caption of the edited text.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FieldDescription
        {
            // Returns the translated caption, which may differ from the value last set.
            get { return lblFieldDescription.Text; }
            set { lblFieldDescription.Text = GUIIntercept.ApplyTranslation(value); }
        }

        /// <summary>The message: the current one on opening, the edited one after OK.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string MsgValue
        {
            // The text is read and written unchanged, without translation, so the message keeps
            // its exact content.
            get { return txtMessage.Text; }
            set { txtMessage.Text = value; }
        }
    }
}
