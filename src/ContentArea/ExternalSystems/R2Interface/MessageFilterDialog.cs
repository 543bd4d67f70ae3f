/*
 * Lets the user query the messages logged for one channel, identified by its channel, device and
 * server keys, within a time range, optionally only failed ones or those containing a text. The
 * query runs on the server through the data store's ServiceWse. Its first table is bound to the
 * grid. Selecting a grid row copies that row's hidden full message into a monospaced text box
 * below. The keys are fixed for the dialog's life; each Search replaces the grid's data source.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExternalSystems.R2Interface
{
    /// <summary>
    /// Searches the messages a channel logged: between two times, only failed ones, or those holding
    /// a text; the selected message is shown in full.
    /// </summary>
    public class MessageFilterDialog : Form
    {
        /// <summary>
        /// These three keys are passed unchanged to every search, so one dialog always queries the
        /// same channel.
        /// </summary>
        private readonly decimal mChannelKey;
        private readonly decimal mDeviceKey;
        private readonly decimal mServerKey;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private TextBox txtContains;
        private CheckBox chkErrorsOnly;
        private DataGridView dgvMessages;
        private TextBox txtMessage;

        /// <summary>Searches the messages of the channel of the device of the server.</summary>
        public MessageFilterDialog(decimal channelKey, decimal deviceKey, decimal serverKey)
        {
            mChannelKey = channelKey;
            mDeviceKey = deviceKey;
            mServerKey = serverKey;
            InitializeComponent();
            // The default period is the last day, ending one minute from now so that messages
            // logged while the dialog is open are still found. For example, opened at 10:00, it
            // covers 10:00 yesterday to 10:01.
            dtpTo.Value = DateTime.Now.AddMinutes(1);
            dtpFrom.Value = DateTime.Now.AddDays(-1);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // An inverted range is refused before any call to the server; equal times are allowed.
            if (dtpTo.Value < dtpFrom.Value)
            {
                MessageBox.Show(GUIIntercept.ApplyTranslation("The end of the period must not be before its start."), Text);
                return;
            }
            // The wait cursor is reset in finally, so it is restored even when the service call
            // throws; that exception is not caught here.
            Cursor = Cursors.WaitCursor;
            try
            {
                // The contains text is trimmed before sending, so a text of only spaces is sent as
                // empty.
                dgvMessages.DataSource = ((ServiceWse)RISDataStore.getInstance()).GetR2IMessages(mChannelKey, mDeviceKey, mServerKey,
                    dtpFrom.Value, dtpTo.Value, txtContains.Text.Trim(), chkErrorsOnly.Checked).Tables[0];
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs after every bind. The key and the full message columns are hidden because the
        /// message is shown in the text box below. The time column is formatted with the general
        /// date and long time pattern.
        /// </summary>
        private void dgvMessages_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            dgvMessages.Columns["r2i_message_log_key"].Visible = false;
            dgvMessages.Columns["message"].Visible = false;
            dgvMessages.Columns["message_datetime"].DefaultCellStyle.Format = "G";
            Statistics.SetCaptions(dgvMessages);
        }

        private void dgvMessages_SelectionChanged(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty or has just been rebound, which clears the
            // text box.
            DataRowView row = dgvMessages.CurrentRow == null ? null : dgvMessages.CurrentRow.DataBoundItem as DataRowView;
            // Line breaks are normalised in three steps so that each break shows exactly once. For
            // example, "a\rb\r\nc" becomes "a\nb\nc" and then "a", "b" and "c" on separate lines
            // with Environment.NewLine. A database null turns into an empty string.
            txtMessage.Text = row == null ? string.Empty : Convert.ToString(row["message"]).Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", Environment.NewLine);
        }

        /// <summary>
        /// Adds the filling grid first, then the bottom text box and the top criteria panel, so the
        /// grid gets the space left between them. AcceptButton makes Enter run the search.
        /// </summary>
        private void InitializeComponent()
        {
            dtpFrom = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Location = new Point(55, 10), Width = 160 };
            dtpTo = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Location = new Point(255, 10), Width = 160 };
            txtContains = new TextBox { Location = new Point(495, 10), Width = 160 };
            chkErrorsOnly = new CheckBox { Text = GUIIntercept.ApplyTranslation("Errors only"), Location = new Point(670, 10), AutoSize = true };
            Button btnSearch = new Button { Text = GUIIntercept.ApplyTranslation("Search"), Location = new Point(770, 8) };
            btnSearch.Click += new EventHandler(btnSearch_Click);
            Panel criteria = new Panel { Dock = DockStyle.Top, Height = 40 };
            criteria.Controls.AddRange(new Control[]
            {
                new Label { Text = GUIIntercept.ApplyTranslation("From:"), Location = new Point(10, 14), AutoSize = true }, dtpFrom,
                new Label { Text = GUIIntercept.ApplyTranslation("To:"), Location = new Point(225, 14), AutoSize = true }, dtpTo,
                new Label { Text = GUIIntercept.ApplyTranslation("Containing:"), Location = new Point(425, 14), AutoSize = true }, txtContains,
                chkErrorsOnly, btnSearch
            });
            dgvMessages = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgvMessages.SelectionChanged += new EventHandler(dgvMessages_SelectionChanged);
            dgvMessages.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dgvMessages_DataBindingComplete);
            txtMessage = new TextBox
            {
                Dock = DockStyle.Bottom, Height = 180, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
                Font = new Font(FontFamily.GenericMonospace, 9F)
            };
            Controls.Add(dgvMessages);
            Controls.Add(txtMessage);
            Controls.Add(criteria);
            AcceptButton = btnSearch;
            ClientSize = new Size(860, 560);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "MessageFilterDialog";
            Text = GUIIntercept.ApplyTranslation("Message Search");
        }
    }
}
