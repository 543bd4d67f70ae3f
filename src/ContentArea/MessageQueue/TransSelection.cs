/*
 * A code-built modal picker. The caller fills lstEvents, shows the dialog and, on OK, reads
 * lstEvents.SelectedItems. Because StartPosition is Manual, the form opens wherever its Location
 * puts it.
 */
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    /// <summary>
    /// Lets the user pick one or more transaction types from a list the caller fills; OK leaves
    /// the picked ones selected in <see cref="lstEvents"/>.
    /// </summary>
    public class TransSelection : Form
    {
        /// <summary>The transaction types to pick from.</summary>
        public ListBox lstEvents;

        public TransSelection()
        {
            ClientSize = new Size(284, 297);
            // Sorted orders the items by text whatever the fill order. MultiExtended allows Shift
            // and Ctrl selection. With IntegralHeight off, the anchored list can resize to any
            // height.
            lstEvents = new ListBox
            {
                Name = "lstEvents",
                Location = new Point(12, 12),
                Size = new Size(260, 240),
                SelectionMode = SelectionMode.MultiExtended,
                Sorted = true,
                IntegralHeight = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            // A double-click accepts only when something is selected. Setting DialogResult closes
            // the modal form.
            lstEvents.DoubleClick += (sender, e) => { if (lstEvents.SelectedItems.Count > 0) DialogResult = DialogResult.OK; };
            // Through AcceptButton, Enter confirms the same way as this button.
            Button btnOK = new Button { Name = "btnOK", Text = GUIIntercept.ApplyTranslation("OK"), DialogResult = DialogResult.OK, Location = new Point(116, 262), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button btnCancel = new Button { Name = "btnCancel", Text = GUIIntercept.ApplyTranslation("Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(197, 262), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Controls.AddRange(new Control[] { lstEvents, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Name = "TransSelection";
            Text = GUIIntercept.ApplyTranslation("Select Transactions");
        }
    }
}
