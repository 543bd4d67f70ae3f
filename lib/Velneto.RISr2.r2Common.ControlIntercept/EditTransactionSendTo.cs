using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;

namespace Velneto.RISr2.r2Common.ControlIntercept
{
    /// <summary>
    /// Asks for the new destination (e-mail address, fax number, printer ...) of queued
    /// transactions. The value is looked up through a search panel; the queue action that opens
    /// the dialog turns the search box into the value (its getNewSendTo). Without a search panel
    /// the typed text is taken, checked against <see cref="SendToMask"/> when one is set.
    /// </summary>
    public class EditTransactionSendTo : Form
    {
        private readonly object mColumnModifier;
        private Label lblFieldDescription;
        private TextBoxSearch txtSendTo;
        private Label lblMessage;

        /// <summary>Also change the other queued transactions with the same destination.</summary>
        public CheckBox chkUpdateOtherTxns;

        /// <summary>
        /// The dialog of the queue action (an object with a getNewSendTo(TextBoxSearch) method).
        /// </summary>
        public EditTransactionSendTo(object columnModifier)
        {
            mColumnModifier = columnModifier;
            InitializeComponent();
        }

        /// <summary>True when the user confirmed a new value.</summary>
        public bool ApplyChanges { get; private set; }

        /// <summary>The caption of the value.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FieldDescription
        {
            get { return lblFieldDescription.Text; }
            set { lblFieldDescription.Text = value; }
        }

        /// <summary>
        /// The search panel the value is looked up with; a panel that does not exist throws
        /// ("Failed to load ...").
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SearchPanelName
        {
            get { return txtSendTo.SearchPanel; }
            set
            {
                if (!string.IsNullOrEmpty(value) && !File.Exists(value + ".dws.xml"))
                {
                    throw new FileNotFoundException("Failed to load search panel " + value + ".", value + ".dws.xml");
                }
                txtSendTo.SearchPanel = value;
            }
        }

        /// <summary>Input mask a typed value must fit (e.g. "(999) 000-0000").</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SendToMask { get; set; }

        /// <summary>The value: the current one on opening, the new one after OK.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SendToValue
        {
            get { return txtSendTo.Text; }
            set { txtSendTo.Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            MethodInfo getNewSendTo = mColumnModifier == null ? null : mColumnModifier.GetType().GetMethod("getNewSendTo", new Type[] { typeof(TextBoxSearch) });
            string value = getNewSendTo == null ? null : (string)getNewSendTo.Invoke(mColumnModifier, new object[] { txtSendTo });
            if (value == null)
            {
                if (txtSendTo.SearchControl != null)
                {
                    ShowMessage("Please pick the " + FieldDescription + " from the search.");
                    return;
                }
                value = txtSendTo.Text.Trim();
                if (!string.IsNullOrEmpty(SendToMask))
                {
                    MaskedTextProvider mask = new MaskedTextProvider(SendToMask);
                    if (!mask.Set(value) || !mask.MaskCompleted)
                    {
                        ShowMessage("The " + FieldDescription + " must have the form " + SendToMask + ".");
                        return;
                    }
                    value = mask.ToString(false, false);
                }
            }
            if (value.Length == 0)
            {
                ShowMessage("Please enter the " + FieldDescription + ".");
                return;
            }
            txtSendTo.Text = value;
            ApplyChanges = true;
            DialogResult = DialogResult.OK;
        }

        private void ShowMessage(string message)
        {
            lblMessage.Text = GUIIntercept.ApplyTranslation(message);
        }

        private void InitializeComponent()
        {
            lblFieldDescription = new Label();
            txtSendTo = new TextBoxSearch();
            chkUpdateOtherTxns = new CheckBox();
            lblMessage = new Label();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            SuspendLayout();

            lblFieldDescription.AutoSize = true;
            lblFieldDescription.Location = new Point(12, 15);
            lblFieldDescription.Name = "lblFieldDescription";

            txtSendTo.Location = new Point(12, 34);
            txtSendTo.Name = "txtSendTo";
            txtSendTo.Size = new Size(360, 20);

            chkUpdateOtherTxns.AutoSize = true;
            chkUpdateOtherTxns.Location = new Point(12, 64);
            chkUpdateOtherTxns.Name = "chkUpdateOtherTxns";
            chkUpdateOtherTxns.Text = GUIIntercept.ApplyTranslation("Update all other queued transactions with the same value");

            lblMessage.ForeColor = Color.Firebrick;
            lblMessage.Location = new Point(12, 90);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(360, 30);

            btnOK.Location = new Point(216, 126);
            btnOK.Name = "btnOK";
            btnOK.Text = GUIIntercept.ApplyTranslation("OK");
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(297, 126);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = GUIIntercept.ApplyTranslation("Cancel");

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(384, 161);
            Controls.AddRange(new Control[] { lblFieldDescription, txtSendTo, chkUpdateOtherTxns, lblMessage, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditTransactionSendTo";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
