/*
 * Dialog that collects how passwords are set for a batch of users. After OK, the caller reads
 * passwordText together with the three flags, which read the controls directly. The four radio
 * buttons share one container, so exactly one is checked, and when none of the flags is true the
 * typed text is used alone. OK refuses an empty box unless the user ID alone is chosen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserMaint
{
    /// <summary>
    /// Asks for the password given to the selected users: a text, the text with each user's ID
    /// before or after it, or the user ID alone.
    /// </summary>
    public class SetUsersPasswords : Form
    {
        private TextBox mTxtPassword;
        private RadioButton mRbTextOnly;
        private RadioButton mRbPrepend;
        private RadioButton mRbAppend;
        private RadioButton mRbOnlyUserID;

        /// <summary>
        /// Creates the dialog with the text alone chosen.
        /// </summary>
        public SetUsersPasswords()
        {
            Label lblPassword = new Label { Text = "Password:", Location = new Point(12, 15), AutoSize = true };
            mTxtPassword = new TextBox { Name = "txtPassword", Location = new Point(90, 12), Size = new Size(222, 20), UseSystemPasswordChar = true };
            mRbTextOnly = new RadioButton { Name = "rbTextOnly", Text = "The password as typed", Location = new Point(12, 42), Size = new Size(300, 20), Checked = true };
            mRbPrepend = new RadioButton { Name = "rbPrepend", Text = "User ID followed by the password", Location = new Point(12, 64), Size = new Size(300, 20) };
            mRbAppend = new RadioButton { Name = "rbAppend", Text = "Password followed by the user ID", Location = new Point(12, 86), Size = new Size(300, 20) };
            mRbOnlyUserID = new RadioButton { Name = "rbOnlyUserID", Text = "The user ID only", Location = new Point(12, 108), Size = new Size(300, 20) };
            // Choosing the user ID alone disables the box but keeps its text, so passwordText can
            // still return typed text; callers must check bOnlyUserID first.
            mRbOnlyUserID.CheckedChanged += (sender, e) => mTxtPassword.Enabled = !mRbOnlyUserID.Checked;
            Button btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(156, 140), Size = new Size(75, 25) };
            // Cancel closes the dialog through its DialogResult without running the empty-text
            // check.
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(237, 140), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.AddRange(new Control[] { lblPassword, mTxtPassword, mRbTextOnly, mRbPrepend, mRbAppend, mRbOnlyUserID, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(324, 177);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Set Password";
        }

        /// <summary>The text typed.</summary>
        public string passwordText
        {
            get { return mTxtPassword.Text; }
        }

        /// <summary>Whether each user's ID goes before the text.</summary>
        public bool bPrependUserID
        {
            // At most one of bPrependUserID, bAppendUserID and bOnlyUserID is true, since they
            // read radio buttons of one group.
            get { return mRbPrepend.Checked; }
        }

        /// <summary>Whether each user's ID goes after the text.</summary>
        public bool bAppendUserID
        {
            get { return mRbAppend.Checked; }
        }

        /// <summary>Whether each user's password is the user's ID.</summary>
        public bool bOnlyUserID
        {
            get { return mRbOnlyUserID.Checked; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With the user ID alone chosen, an empty box passes. With any other option, an empty
            // box shows a message, puts the focus back on the box and leaves the dialog open.
            if (!bOnlyUserID && mTxtPassword.Text.Length == 0)
            {
                MessageBoxCS.Show("Please type a password.", "Set Password");
                mTxtPassword.Focus();
                return;
            }
            // Setting DialogResult is what closes the modal dialog, and AcceptButton makes Enter
            // run this same check.
            DialogResult = DialogResult.OK;
        }
    }
}
