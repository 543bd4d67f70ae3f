/*
 * Modal dialog for a new schedule group's name. Clicking OK validates the name: it rejects blank
 * text and any name that, trimmed and compared without case, matches a non-deleted row of the data
 * set. Only a valid name is written back into txtScheduleGroup, after which the dialog closes with
 * OK. The data set is only read.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ModalityScheduleGroupUsers
{
    /// <summary>
    /// Asks for the name of a new schedule group; the name must be given and must not be the name of
    /// another group of the data set.
    /// </summary>
    public class ScheduleGroupEditForm : Form
    {
        /// <summary>
        /// Read only by the duplicate check in btnOK_Click.
        /// </summary>
        private ModalityScheduleGroup mdsScheduleGroup;
        private Label lblScheduleGroup;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// The group's name; trimmed when the dialog is confirmed.
        /// </summary>
        public TextBox txtScheduleGroup;

        /// <summary>
        /// A dialog for a new group of the given data set.
        /// </summary>
        public ScheduleGroupEditForm(ModalityScheduleGroup scheduleGroups)
        {
            mdsScheduleGroup = scheduleGroups;
            InitializeComponent();
            StudioGeneralStyler.StudioGeneralFormStyler(this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Surrounding spaces are ignored, so "  MRI " is checked as "MRI".
            string name = txtScheduleGroup.Text.Trim();
            if (name.Length == 0)
            {
                MessageBoxCS.Show("Please enter a name for the Schedule Group.", "Schedule Group");
                // btnOK has no DialogResult of its own, so returning here leaves the dialog open
                // for correction.
                return;
            }
            foreach (ModalityScheduleGroup.MODALITY_SCHEDULE_GROUPRow row in mdsScheduleGroup.MODALITY_SCHEDULE_GROUP)
            {
                // Deleted rows are skipped because their fields cannot be read, and rows with a
                // null name are skipped too. For example, " mri" in the table matches an entered
                // "MRI".
                if (row.RowState != DataRowState.Deleted && !row.IsNAMENull() && string.Equals(row.NAME.Trim(), name, StringComparison.OrdinalIgnoreCase))
                {
                    // The translated notice keeps a {0} placeholder, which is filled with the
                    // entered name.
                    string notice = GUIIntercept.ApplyTranslation("A Schedule Group named {0} already exists.", true);
                    MessageBoxCS.Show(string.Format(notice, name), "Schedule Group", false);
                    return;
                }
            }
            // The trimmed name is written back, so the caller reads it without surrounding spaces.
            txtScheduleGroup.Text = name;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ScheduleGroupEditForm_Layout(object sender, LayoutEventArgs e)
        {
            // This runs on every layout pass and passes the current texts through
            // GUIIntercept.ApplyTranslation each time.
            Text = GUIIntercept.ApplyTranslation(Text, true);
            lblScheduleGroup.Text = GUIIntercept.ApplyTranslation(lblScheduleGroup.Text, true);
            btnOK.Text = GUIIntercept.ApplyTranslation(btnOK.Text, true);
            btnCancel.Text = GUIIntercept.ApplyTranslation(btnCancel.Text, true);
        }

        private void InitializeComponent()
        {
            lblScheduleGroup = new Label();
            txtScheduleGroup = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblScheduleGroup.AutoSize = true;
            lblScheduleGroup.Location = new Point(12, 15);
            lblScheduleGroup.Name = "lblScheduleGroup";
            lblScheduleGroup.Text = "Schedule group name";

            txtScheduleGroup.Location = new Point(12, 33);
            txtScheduleGroup.Name = "txtScheduleGroup";
            txtScheduleGroup.Size = new Size(276, 20);
            txtScheduleGroup.TabIndex = 0;

            btnOK.Location = new Point(132, 67);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 25);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(213, 67);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 25);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            AcceptButton = btnOK;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btnCancel;
            ClientSize = new Size(300, 104);
            Controls.Add(lblScheduleGroup);
            Controls.Add(txtScheduleGroup);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ScheduleGroupEditForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New Schedule Group";
            Layout += ScheduleGroupEditForm_Layout;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
