/*
 * Captures one key combination in a read-only text box by intercepting its key presses, keeps it
 * in mKeys, and shows it through KeysConverter, so the text read back from ShortcutKeyString is
 * the same form SetShortCutKey accepts. Pressing only a modifier does nothing. Back or Delete
 * clears the choice, and so does the Clear button. OK and Cancel only set the DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// Asks for a keyboard shortcut: the user presses the key combination in the key box (or
    /// clears it), and OK returns it in the text form of <see cref="KeysConverter"/> ("Ctrl+S").
    /// </summary>
    public class ContextMenuShortCutSelectorPopup : Form
    {
        private readonly KeysConverter mConverter = new KeysConverter();
        /// <summary>
        /// Keys.None means no shortcut, and ShortcutKeyString then gives an empty string instead of
        /// the converter's text for None.
        /// </summary>
        private Keys mKeys = Keys.None;
        private TextBox txtShortcut;
        private Button btnClear;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// An empty selector.
        /// </summary>
        public ContextMenuShortCutSelectorPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chosen shortcut; empty for none.
        /// </summary>
        public string ShortcutKeyString
        {
            get { return mKeys == Keys.None ? string.Empty : mConverter.ConvertToString(mKeys); }
            set { SetShortCutKey(value); }
        }

        /// <summary>
        /// Shows the given shortcut ("Ctrl+S"); text that is no shortcut shows none.
        /// </summary>
        public void SetShortCutKey(string shortcut)
        {
            mKeys = Keys.None;
            if (!string.IsNullOrEmpty(shortcut))
            {
                try
                {
                    // Unreadable text leaves mKeys at None because of the reset above; only the
                    // two exception types below are caught.
                    mKeys = (Keys)mConverter.ConvertFromString(shortcut.Trim());
                }
                catch (ArgumentException)
                {
                }
                catch (FormatException)
                {
                }
            }
            txtShortcut.Text = ShortcutKeyString;
        }

        private void txtShortcut_KeyDown(object sender, KeyEventArgs e)
        {
            // The key never reaches the box as input, and the shown text always comes from mKeys
            // instead.
            e.SuppressKeyPress = true;
            e.Handled = true;
            Keys key = e.KeyCode;
            // A bare Ctrl, Shift or Alt press would give a shortcut that is only a modifier, so
            // the previous choice stays until a real key arrives with the modifiers held; for
            // example, holding Ctrl and pressing S gives Control|S, shown as Ctrl+S.
            if (key == Keys.ControlKey || key == Keys.ShiftKey || key == Keys.Menu)
            {
                return;
            }
            if (key == Keys.Back || key == Keys.Delete)
            {
                mKeys = Keys.None;
            }
            else
            {
                mKeys = key | e.Modifiers;
            }
            txtShortcut.Text = ShortcutKeyString;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            mKeys = Keys.None;
            txtShortcut.Text = string.Empty;
            txtShortcut.Focus();
        }

        private void InitializeComponent()
        {
            Label lblPrompt = new Label();
            txtShortcut = new TextBox();
            btnClear = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblPrompt.AutoSize = true;
            lblPrompt.Location = new Point(12, 12);
            lblPrompt.Name = "lblPrompt";
            lblPrompt.Text = GUIIntercept.ApplyTranslation("Press the shortcut keys:", true);

            txtShortcut.Location = new Point(12, 32);
            txtShortcut.Name = "txtShortcut";
            txtShortcut.ReadOnly = true;
            txtShortcut.BackColor = SystemColors.Window;
            txtShortcut.Size = new Size(200, 20);
            txtShortcut.ShortcutsEnabled = false;
            txtShortcut.KeyDown += new KeyEventHandler(txtShortcut_KeyDown);

            btnClear.Location = new Point(218, 30);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(60, 23);
            btnClear.Text = GUIIntercept.ApplyTranslation("Clear", true);
            btnClear.Click += new EventHandler(btnClear_Click);

            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(122, 66);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.Text = GUIIntercept.ApplyTranslation("OK", true);

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(203, 66);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = GUIIntercept.ApplyTranslation("Cancel", true);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(290, 100);
            Controls.AddRange(new Control[] { lblPrompt, txtShortcut, btnClear, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ContextMenuShortCutSelectorPopup";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = GUIIntercept.ApplyTranslation("Shortcut Keys", true);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
