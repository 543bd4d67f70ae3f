/*
 * Edits preference fields of the ApplicationUser record held in mUser. ReadRecord fills the speech
 * recognition boxes from the record and the read-only external reporting box from the site
 * configuration, and getValues writes SM_ENABLED and SM_USER back. The scheduling part needs
 * getModalityScheduleGroupInfo first, which sets the group keys and person key and fills the combo
 * box. Choosing a default rewrites IS_DEFAULT on the user's USER_X_MOD_SCHED_GROUP rows, the
 * settings dialog edits each row's default patient class, and both raise
 * OnSchedulingSettingsChanges. mLoading is set while code fills the controls, so changes made by
 * code raise no events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.Configuration;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.r2Common.Utils
{
    /// <summary>
    /// The preferences page of a user record: speech recognition (SM_ENABLED, SM_USER), whether
    /// reports are written externally (a site setting), and the scheduling settings of the user's
    /// modality schedule groups (the default group, each group's default patient class).
    /// </summary>
    public class UserPreferencesView : UserControl
    {
        /// <summary>
        /// Handles a change of the scheduling settings.
        /// </summary>
        public delegate void SchedulingSettingsChanges(object sender, EventArgs e);

        /// <summary>
        /// The record is edited in place. It may be null, in which case reading gives empty values
        /// and getValues writes nothing.
        /// </summary>
        private readonly ApplicationUser mUser;
        /// <summary>
        /// Never null: both the setter and getModalityScheduleGroupInfo replace null with an empty
        /// array.
        /// </summary>
        private decimal[] mScheduleGroupKeys = new decimal[0];
        /// <summary>
        /// Membership matches USER_X_MOD_SCHED_GROUP rows by comparing their APPLICATION_USER_KEY
        /// with this value.
        /// </summary>
        private decimal mPersonKey;
        /// <summary>
        /// True while code sets control values, so the handlers raise no events.
        /// </summary>
        private bool mLoading;

        private CheckBox chkSmEnabled;
        private TextBox txtSmUserName;
        private Button btnGenerateSmUser;
        private CheckBox chkExternalReporting;
        private ComboBox cbxDefaultScheduleGroup;
        private Button btnSchedulingSettings;

        /// <summary>Resets the user's layouts in the RIS client; enabled once the page was shown.</summary>
        public Button btnResetAllLayoutsToDefault;

        /// <summary>
        /// The page of the user record.
        /// </summary>
        public UserPreferencesView(ApplicationUser user)
        {
            mUser = user;
            InitializeComponent();
            // The record is read before the page is shown; the schedule groups stay empty until
            // getModalityScheduleGroupInfo is called.
            ReadRecord();
        }

        /// <summary>Raised when speech recognition is switched on or off.</summary>
        public event EventHandler SmEnabled_Changed;

        /// <summary>Raised when the user asks for a speech recognition user name to be made.</summary>
        public event EventHandler GenerateSmUser_Clicked;

        /// <summary>Raised when the scheduling settings changed.</summary>
        public event SchedulingSettingsChanges OnSchedulingSettingsChanges;

        /// <summary>Speech recognition can be switched on.</summary>
        public bool AllowSMEnabled
        {
            get { return chkSmEnabled.Enabled; }
            set { chkSmEnabled.Enabled = value; }
        }

        /// <summary>Speech recognition is switched on (and may be).</summary>
        public bool SmEnabled
        {
            // False whenever the box is disabled, even if it is ticked; SmChecked gives the tick
            // alone.
            get { return chkSmEnabled.Enabled && chkSmEnabled.Checked; }
            set { chkSmEnabled.Checked = value; }
        }

        /// <summary>The speech recognition box is ticked.</summary>
        public bool SmChecked
        {
            get { return chkSmEnabled.Checked; }
        }

        /// <summary>The speech recognition user name.</summary>
        public string SmUserName
        {
            get { return txtSmUserName.Text; }
            set { txtSmUserName.Text = value ?? string.Empty; }
        }

        /// <summary>The speech recognition user name can be edited.</summary>
        public bool SmUserNameEnabled
        {
            set { txtSmUserName.Enabled = value; }
        }

        /// <summary>The button that makes a speech recognition user name can be used.</summary>
        public bool GenerateSmUserButtonEnabled
        {
            set { btnGenerateSmUser.Enabled = value; }
        }

        /// <summary>Reports are written in an external system (site setting UseExternalReporting).</summary>
        public bool IsExternalReportingChecked
        {
            get { return chkExternalReporting.Checked; }
        }

        /// <summary>The MODALITY_SCHEDULE_GROUP_KEYs of the user's schedule groups.</summary>
        public decimal[] UserModalityScheduleGroupsKeys
        {
            get { return mScheduleGroupKeys; }
            set { mScheduleGroupKeys = value ?? new decimal[0]; }
        }

        /// <summary>
        /// Lists the user's schedule groups (names from <paramref name="groups"/>, or the lookup
        /// when null) to choose the default one from.
        /// </summary>
        public void getModalityScheduleGroupInfo(ModalityScheduleGroup groups, decimal[] groupKeys, decimal personKey)
        {
            // When no group table is passed in, the lookup is loaded so that names can be shown.
            if (groups == null)
            {
                groups = new ModalityScheduleGroup();
                RISDataStore.getInstance().loadLookupTable(groups);
            }
            mScheduleGroupKeys = groupKeys ?? new decimal[0];
            mPersonKey = personKey;

            DataTable choices = new DataTable();
            choices.Columns.Add("KEY", typeof(decimal));
            choices.Columns.Add("NAME", typeof(string));
            object selected = null;
            foreach (decimal key in mScheduleGroupKeys)
            {
                ModalityScheduleGroup.MODALITY_SCHEDULE_GROUPRow group = groups.MODALITY_SCHEDULE_GROUP.FindByMODALITY_SCHEDULE_GROUP_KEY(key);
                // A group missing from the table, or without a name, is listed under its key as
                // text.
                choices.Rows.Add(key, group == null || group.IsNAMENull() ? key.ToString() : group.NAME);
                ApplicationUser.USER_X_MOD_SCHED_GROUPRow membership = Membership(key);
                // If several memberships are marked default, the last one in key order ends up
                // selected.
                if (membership != null && !membership.IsIS_DEFAULTNull() && membership.IS_DEFAULT == "Y")
                {
                    selected = key;
                }
            }
            mLoading = true;
            try
            {
                cbxDefaultScheduleGroup.DataSource = choices;
                cbxDefaultScheduleGroup.DisplayMember = "NAME";
                cbxDefaultScheduleGroup.ValueMember = "KEY";
                if (selected == null)
                {
                    // With no default, nothing is selected, rather than the first group.
                    cbxDefaultScheduleGroup.SelectedIndex = -1;
                }
                else
                {
                    cbxDefaultScheduleGroup.SelectedValue = selected;
                }
                // The settings dialog can be opened only when at least one group is listed.
                btnSchedulingSettings.Enabled = choices.Rows.Count > 0;
            }
            finally
            {
                mLoading = false;
            }
        }

        /// <summary>
        /// Writes the page into the user record; with <paramref name="resetEvents"/> the page is
        /// first read again from the record (it was never shown, so it holds nothing new).
        /// </summary>
        public void getValues(bool resetEvents)
        {
            if (resetEvents)
            {
                // Reading first replaces whatever the controls hold with the record's values, so
                // the record's own values are what gets written back.
                ReadRecord();
            }
            if (mUser == null || mUser.APPLICATION_USER.Count == 0)
            {
                return;
            }
            ApplicationUser.APPLICATION_USERRow user = mUser.APPLICATION_USER[0];
            user.SM_ENABLED = chkSmEnabled.Checked ? "Y" : "N";
            // SM_USER is written only while the box is ticked, so unticking keeps the stored user
            // name.
            if (chkSmEnabled.Checked)
            {
                user.SM_USER = txtSmUserName.Text;
            }
        }

        /// <summary>
        /// The user's preferences as the XML of a UserPreferencesDS.
        /// </summary>
        public string getUserPreferences()
        {
            return UserPreferenceContainer.getInstance(mUser).getMyUserPreferencesDS().GetXml();
        }

        /// <summary>
        /// Releases the page's hold on the user record.
        /// </summary>
        public void CleanUp()
        {
            // Removes the combo box's binding to its table of group choices.
            cbxDefaultScheduleGroup.DataSource = null;
        }

        /// <summary>
        /// Enables the layout reset once the page is shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Enabled only here, so a page that is built but never shown keeps the button
            // disabled.
            btnResetAllLayoutsToDefault.Enabled = true;
        }

        private void ReadRecord()
        {
            mLoading = true;
            try
            {
                // The box is disabled and only mirrors the site setting; nothing writes it back.
                chkExternalReporting.Checked = ((SystemConfiguration)GUIConfiguration.getInstance()).UseExternalReporting == "Y";
                ApplicationUser.APPLICATION_USERRow user = mUser == null || mUser.APPLICATION_USER.Count == 0 ? null : mUser.APPLICATION_USER[0];
                // A null value, or any value other than Y, counts as off.
                chkSmEnabled.Checked = user != null && !user.IsSM_ENABLEDNull() && user.SM_ENABLED == "Y";
                txtSmUserName.Text = user == null || user.IsSM_USERNull() ? string.Empty : user.SM_USER;
            }
            finally
            {
                mLoading = false;
            }
        }

        private ApplicationUser.USER_X_MOD_SCHED_GROUPRow Membership(decimal groupKey)
        {
            if (mUser == null)
            {
                return null;
            }
            foreach (ApplicationUser.USER_X_MOD_SCHED_GROUPRow row in mUser.USER_X_MOD_SCHED_GROUP)
            {
                // Deleted rows are skipped because reading their fields would throw. A matching
                // row must belong to mPersonKey and to the given group.
                if (row.RowState != DataRowState.Deleted && !row.IsAPPLICATION_USER_KEYNull() && row.APPLICATION_USER_KEY == mPersonKey
                    && !row.IsMODALITY_SCHEDULE_GROUP_KEYNull() && row.MODALITY_SCHEDULE_GROUP_KEY == groupKey)
                {
                    return row;
                }
            }
            return null;
        }

        private void RaiseSchedulingSettingsChanges()
        {
            // The handler is copied to a local first, so a handler removed in the meantime cannot
            // lead to a call on null.
            SchedulingSettingsChanges handler = OnSchedulingSettingsChanges;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void cbxDefaultScheduleGroup_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedValue is null when nothing is selected.
            if (mLoading || cbxDefaultScheduleGroup.SelectedValue == null)
            {
                return;
            }
            decimal chosen = Convert.ToDecimal(cbxDefaultScheduleGroup.SelectedValue);
            // Afterwards only the chosen group's membership is Y and every other listed membership
            // is N; groups without a membership row are skipped.
            foreach (decimal key in mScheduleGroupKeys)
            {
                ApplicationUser.USER_X_MOD_SCHED_GROUPRow membership = Membership(key);
                if (membership != null)
                {
                    membership.IS_DEFAULT = key == chosen ? "Y" : "N";
                }
            }
            RaiseSchedulingSettingsChanges();
        }

        private void btnSchedulingSettings_Click(object sender, EventArgs e)
        {
            PatientClass classes = new PatientClass();
            RISDataStore.getInstance().loadLookupTable(classes);
            List<ApplicationUser.USER_X_MOD_SCHED_GROUPRow> memberships = new List<ApplicationUser.USER_X_MOD_SCHED_GROUPRow>();
            foreach (decimal key in mScheduleGroupKeys)
            {
                ApplicationUser.USER_X_MOD_SCHED_GROUPRow membership = Membership(key);
                if (membership != null)
                {
                    memberships.Add(membership);
                }
            }

            using (Form dialog = new Form())
            {
                DataGridView grid = new DataGridView();
                grid.Name = "dgvSchedulingSettings";
                grid.Dock = DockStyle.Fill;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.RowHeadersVisible = false;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Group", HeaderText = GUIIntercept.ApplyTranslation("Schedule group"), ReadOnly = true });
                DataGridViewComboBoxColumn patientClass = new DataGridViewComboBoxColumn();
                patientClass.Name = "PatientClass";
                patientClass.HeaderText = GUIIntercept.ApplyTranslation("Default patient class");
                DataTable classChoices = new DataTable();
                classChoices.Columns.Add("KEY", typeof(decimal));
                classChoices.Columns.Add("DESCRIPTION", typeof(string));
                // The first choice has a DBNull key and empty text, so a group's default patient
                // class can be cleared.
                classChoices.Rows.Add(DBNull.Value, string.Empty);
                foreach (PatientClass.PATIENT_CLASSRow row in classes.PATIENT_CLASS)
                {
                    classChoices.Rows.Add(row.PATIENT_CLASS_KEY, row.IsDESCRIPTIONNull() ? row.PATIENT_CLASS_KEY.ToString() : row.DESCRIPTION);
                }
                patientClass.DataSource = classChoices;
                patientClass.DisplayMember = "DESCRIPTION";
                patientClass.ValueMember = "KEY";
                grid.Columns.Add(patientClass);
                foreach (ApplicationUser.USER_X_MOD_SCHED_GROUPRow membership in memberships)
                {
                    DataRowView choice = null;
                    // Group names come from the combo box's table, so getModalityScheduleGroupInfo
                    // must already have filled it; if several rows share a key, the last one wins.
                    foreach (DataRowView view in ((DataTable)cbxDefaultScheduleGroup.DataSource).DefaultView)
                    {
                        if ((decimal)view["KEY"] == membership.MODALITY_SCHEDULE_GROUP_KEY)
                        {
                            choice = view;
                        }
                    }
                    // Grid rows are added in the order of memberships, and the write-back below
                    // relies on that order by index.
                    grid.Rows.Add(choice == null ? membership.MODALITY_SCHEDULE_GROUP_KEY.ToString() : choice["NAME"],
                        membership.IsDEFAULT_PATIENT_CLASS_KEYNull() ? (object)DBNull.Value : membership.DEFAULT_PATIENT_CLASS_KEY);
                }

                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
                Button cancel = new Button { Name = "btnCancel", Text = GUIIntercept.ApplyTranslation("Cancel"), DialogResult = DialogResult.Cancel };
                Button ok = new Button { Name = "btnOK", Text = GUIIntercept.ApplyTranslation("OK"), DialogResult = DialogResult.OK };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                dialog.Controls.Add(grid);
                dialog.Controls.Add(buttons);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                dialog.ClientSize = new Size(420, 260);
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.Text = GUIIntercept.ApplyTranslation("Scheduling Settings");
                // Cancelling discards the grid edits; the record is left untouched and no event is
                // raised.
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return;
                }
                // Commits a value still being edited in a cell, so that OK picks it up.
                grid.EndEdit();
                for (int i = 0; i < memberships.Count; i++)
                {
                    object value = grid.Rows[i].Cells[1].Value;
                    // Null or DBNull, from the empty choice, clears the default patient class.
                    if (value == null || value is DBNull)
                    {
                        memberships[i].SetDEFAULT_PATIENT_CLASS_KEYNull();
                    }
                    else
                    {
                        memberships[i].DEFAULT_PATIENT_CLASS_KEY = Convert.ToDecimal(value);
                    }
                }
            }
            // Raised after OK even when no value changed.
            RaiseSchedulingSettingsChanges();
        }

        private void InitializeComponent()
        {
            GroupBox grpSpeech = new GroupBox();
            Label lblSmUserName = new Label();
            GroupBox grpScheduling = new GroupBox();
            Label lblDefaultScheduleGroup = new Label();
            chkSmEnabled = new CheckBox();
            txtSmUserName = new TextBox();
            btnGenerateSmUser = new Button();
            chkExternalReporting = new CheckBox();
            cbxDefaultScheduleGroup = new ComboBox();
            btnSchedulingSettings = new Button();
            btnResetAllLayoutsToDefault = new Button();
            SuspendLayout();

            chkSmEnabled.AutoSize = true;
            chkSmEnabled.Location = new Point(10, 20);
            chkSmEnabled.Name = "chkSmEnabled";
            chkSmEnabled.Text = GUIIntercept.ApplyTranslation("Dictate with speech recognition");
            chkSmEnabled.CheckedChanged += delegate
            {
                EventHandler handler = SmEnabled_Changed;
                if (!mLoading && handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            };
            lblSmUserName.AutoSize = true;
            lblSmUserName.Location = new Point(10, 50);
            lblSmUserName.Name = "lblSmUserName";
            lblSmUserName.Text = GUIIntercept.ApplyTranslation("Speech recognition user:");
            txtSmUserName.Location = new Point(160, 47);
            txtSmUserName.MaxLength = 15;
            txtSmUserName.Name = "txtSmUserName";
            txtSmUserName.Size = new Size(150, 20);
            btnGenerateSmUser.Location = new Point(316, 45);
            btnGenerateSmUser.Name = "btnGenerateSmUser";
            btnGenerateSmUser.Size = new Size(80, 23);
            btnGenerateSmUser.Text = GUIIntercept.ApplyTranslation("Generate");
            btnGenerateSmUser.Click += delegate
            {
                EventHandler handler = GenerateSmUser_Clicked;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            };
            grpSpeech.Controls.AddRange(new Control[] { chkSmEnabled, lblSmUserName, txtSmUserName, btnGenerateSmUser });
            grpSpeech.Location = new Point(8, 8);
            grpSpeech.Name = "grpSpeech";
            grpSpeech.Size = new Size(410, 80);
            grpSpeech.Text = GUIIntercept.ApplyTranslation("Speech Recognition");

            chkExternalReporting.AutoSize = true;
            chkExternalReporting.Enabled = false;
            chkExternalReporting.Location = new Point(14, 96);
            chkExternalReporting.Name = "chkExternalReporting";
            chkExternalReporting.Text = GUIIntercept.ApplyTranslation("Reports are written in an external system");

            lblDefaultScheduleGroup.AutoSize = true;
            lblDefaultScheduleGroup.Location = new Point(10, 24);
            lblDefaultScheduleGroup.Name = "lblDefaultScheduleGroup";
            lblDefaultScheduleGroup.Text = GUIIntercept.ApplyTranslation("Default schedule group:");
            cbxDefaultScheduleGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxDefaultScheduleGroup.Location = new Point(160, 21);
            cbxDefaultScheduleGroup.Name = "cbxDefaultScheduleGroup";
            cbxDefaultScheduleGroup.Size = new Size(150, 21);
            cbxDefaultScheduleGroup.SelectionChangeCommitted += new EventHandler(cbxDefaultScheduleGroup_SelectionChangeCommitted);
            btnSchedulingSettings.Enabled = false;
            btnSchedulingSettings.Location = new Point(316, 19);
            btnSchedulingSettings.Name = "btnSchedulingSettings";
            btnSchedulingSettings.Size = new Size(80, 23);
            btnSchedulingSettings.Text = GUIIntercept.ApplyTranslation("Settings...");
            btnSchedulingSettings.Click += new EventHandler(btnSchedulingSettings_Click);
            grpScheduling.Controls.AddRange(new Control[] { lblDefaultScheduleGroup, cbxDefaultScheduleGroup, btnSchedulingSettings });
            grpScheduling.Location = new Point(8, 122);
            grpScheduling.Name = "grpScheduling";
            grpScheduling.Size = new Size(410, 56);
            grpScheduling.Text = GUIIntercept.ApplyTranslation("Scheduling");

            btnResetAllLayoutsToDefault.AutoSize = true;
            btnResetAllLayoutsToDefault.Enabled = false;
            btnResetAllLayoutsToDefault.Location = new Point(8, 188);
            btnResetAllLayoutsToDefault.Name = "btnResetAllLayoutsToDefault";
            btnResetAllLayoutsToDefault.Text = GUIIntercept.ApplyTranslation("Reset All Layouts to Default");

            Controls.AddRange(new Control[] { grpSpeech, chkExternalReporting, grpScheduling, btnResetAllLayoutsToDefault });
            Name = "UserPreferencesView";
            Size = new Size(430, 224);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
