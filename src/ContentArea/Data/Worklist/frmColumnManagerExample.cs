/*
 * Shows a fixed help text that walks through defining a worklist column by picking a table and a
 * column in a tree, with a single Close button; the form and its controls are built entirely in
 * code.
 */
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.Worklist
{
    /// <summary>
    /// Help of the column picker: a worked example of defining a worklist column through the navigator.
    /// </summary>
    public class frmColumnManagerExample : Form
    {
        /// <summary>
        /// The help text is written in English and run through GUIIntercept.ApplyTranslation when
        /// shown. Its lines are joined with CRLF because a multiline TextBox only breaks lines on
        /// CRLF.
        /// </summary>
        private const string csExample =
            "A worklist column shows one column of a table that the worklist reaches from SITE_WORKLIST.\r\n\r\n" +
            "Example: the patient's last name.\r\n\r\n" +
            "1. In the tree, select SITE_WORKLIST and expand it. Each table below it is joined to its parent: " +
            "PERSON is joined on SITE_WORKLIST.PATIENT_PERSON_KEY = PERSON.PERSON_KEY.\r\n" +
            "2. Select PERSON; its columns are listed on the right. Select LAST_NAME.\r\n" +
            "3. Optionally pick a function in Function (for example UPPER); the worklist shows UPPER(LAST_NAME).\r\n" +
            "4. A table that holds several rows for one worklist row (one to many) can be given a filter on its node, " +
            "for example REPORT(IS_MAX_VERSION='Y'), so that one row is shown.\r\n\r\n" +
            "The column is saved as the path SITE_WORKLIST.PERSON (PATIENT_PERSON_KEY)(PERSON_KEY) and the column LAST_NAME.\r\n\r\n" +
            "When the value is computed, press SQL instead and write the SQL of the value.";

        /// <summary>
        /// Builds the whole form here instead of in a designer method; it has no state beyond its
        /// controls.
        /// </summary>
        public frmColumnManagerExample()
        {
            TextBox text = new TextBox();
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Vertical;
            text.Dock = DockStyle.Fill;
            // TabStop is off so that focus goes to the Close button when the form opens.
            text.TabStop = false;
            text.Text = GUIIntercept.ApplyTranslation(csExample);
            Button btnClose = new Button();
            btnClose.Text = GUIIntercept.ApplyTranslation("Close", true);
            // Cancel as the DialogResult, together with CancelButton below, lets either Close or
            // Escape close the dialog without any handler.
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Dock = DockStyle.Bottom;
            // The filling TextBox is added before the bottom-docked button. Docking lays out
            // later-added controls first, so the button takes the bottom edge and the text fills
            // the rest.
            Controls.Add(text);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            ClientSize = new Size(520, 320);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }
    }
}
