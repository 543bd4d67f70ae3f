/*
 * A fixed-size dialog with a prompt, one text box, and OK and Cancel buttons whose DialogResult
 * closes the form. The form keeps its text box, so Value can still be read after it closes. The
 * prompt, caption and button texts pass through GUIIntercept.ApplyTranslation, but the initial
 * value does not.
 */
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.StandardInput
{
    /// <summary>
    /// Asks for one line of text.
    /// </summary>
    public class SimpleInput : Form
    {
        /// <summary>
        /// The only control kept as a field, because Value reads it after the dialog is shown.
        /// </summary>
        private TextBox txtValue;

        /// <summary>
        /// A dialog with the prompt, caption and initial value; a password character other than
        /// a space hides what is typed.
        /// </summary>
        public SimpleInput(string prompt, string caption, string value, char passwordChar)
        {
            Label lblPrompt = new Label();
            txtValue = new TextBox();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            SuspendLayout();

            lblPrompt.AutoSize = true;
            lblPrompt.Location = new Point(12, 12);
            // A height of 0 leaves the height unlimited, so the auto-sized label wraps long
            // prompts at 360 pixels.
            lblPrompt.MaximumSize = new Size(360, 0);
            lblPrompt.Name = "lblPrompt";
            lblPrompt.Text = GUIIntercept.ApplyTranslation(prompt);

            txtValue.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            txtValue.Location = new Point(12, 52);
            txtValue.Name = "txtValue";
            txtValue.Size = new Size(360, 20);
            txtValue.Text = value;
            // Both a space and '\0' mean the typed text is shown unmasked.
            if (passwordChar != ' ' && passwordChar != '\0')
            {
                txtValue.PasswordChar = passwordChar;
            }

            btnOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(216, 84);
            btnOK.Name = "btnOK";
            btnOK.Text = GUIIntercept.ApplyTranslation("OK");

            btnCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(297, 84);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = GUIIntercept.ApplyTranslation("Cancel");

            // Enter presses OK and Esc presses Cancel; each button's DialogResult closes a modally
            // shown form.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(384, 119);
            Controls.AddRange(new Control[] { lblPrompt, txtValue, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SimpleInput";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = GUIIntercept.ApplyTranslation(caption);
            ResumeLayout(false);
            // Lays out again after resuming, so the auto-sized prompt label takes its final size.
            PerformLayout();
        }

        /// <summary>
        /// The text entered.
        /// </summary>
        public string Value
        {
            get { return txtValue.Text; }
        }
    }
}
