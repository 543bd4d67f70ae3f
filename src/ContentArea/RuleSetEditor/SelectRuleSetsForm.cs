/*
 * Dialog for one trigger of a rule set container. The constructor loads the rule set lookup data
 * once, fills the type list and the checked rule set list, and refills that list whenever the type
 * changes. The caller's list is both the input (the rule sets already run) and the output: OK
 * rewrites it in place, so the caller must keep the same list object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RuleSetEditor
{
    /// <summary>
    /// Edits one trigger of a rule set container: its name, unique within the container, its type
    /// (for a new trigger only) and the rule sets of that type it runs, in order. OK puts the
    /// chosen rule sets into the caller's list.
    /// </summary>
    public class SelectRuleSetsForm : Form
    {
        /// <summary>
        /// The caller's own list object, changed only in btnOK_Click.
        /// </summary>
        private readonly List<string> mRuleSets;
        /// <summary>
        /// Null for a new trigger, which makes the uniqueness check in btnOK_Click always run.
        /// </summary>
        private readonly string mOrgEventName;
        private readonly RuleSetEventContainers mDsRuleSets = new RuleSetEventContainers();
        private TextBox txtEventName;
        private ComboBox cbxType;
        private CheckedListBox clbRuleSets;

        /// <summary>
        /// A new trigger of the container.
        /// </summary>
        public SelectRuleSetsForm(ref List<string> ruleSets, string containerName)
            : this(ref ruleSets, containerName, null, null)
        {
        }

        /// <summary>
        /// The container's trigger of that name and type, running the rule sets of the list.
        /// </summary>
        public SelectRuleSetsForm(ref List<string> ruleSets, string containerName, string containerType, string eventName)
        {
            mRuleSets = ruleSets;
            mOrgEventName = eventName;
            ContainerName = containerName;
            InitializeComponent();
            RISDataStore.getInstance().loadLookupTable(mDsRuleSets);

            cbxType.Items.AddRange(_RuleSetMain.RuleSetRepositoryDefinitions.Keys.OrderBy(k => k).ToArray<object>());
            // A stored type that is no longer among the definitions is still added, so an existing
            // trigger keeps showing its type.
            if (containerType != null && !cbxType.Items.Contains(containerType))
            {
                cbxType.Items.Add(containerType);
            }
            // A new trigger starts on the first sorted type, so at least one definition is needed.
            cbxType.SelectedItem = containerType ?? cbxType.Items[0];
            // The type is fixed for an existing trigger and can be changed only for a new one.
            cbxType.Enabled = eventName == null;
            txtEventName.Text = eventName ?? string.Empty;
            FillRuleSets();
            // The handler is attached after the first fill, so setting the initial type does not
            // fill the list twice.
            cbxType.SelectedIndexChanged += (sender, e) => FillRuleSets();
        }

        /// <summary>The container the trigger belongs to.</summary>
        public string ContainerName { get; private set; }

        /// <summary>The trigger's rule set type.</summary>
        public string ContainerType
        {
            get { return (string)cbxType.SelectedItem; }
        }

        /// <summary>The trigger's name.</summary>
        public string EventName
        {
            get { return txtEventName.Text.Trim(); }
        }

        /// <summary>
        /// Lists the chosen rule sets first, in their order, then the other active rule sets of
        /// the type by name.
        /// </summary>
        private void FillRuleSets()
        {
            clbRuleSets.Items.Clear();
            // The current rule sets come from mRuleSets whatever the type, so switching type
            // rebuilds the list and drops any checks changed before. For example, mRuleSets "B",
            // "A" with active rule sets A and C of the type gives B and A checked, then C
            // unchecked.
            foreach (string name in mRuleSets.Where(n => n.Length > 0))
            {
                clbRuleSets.Items.Add(name, true);
            }
            // A rule set counts as active unless ACTIVE is exactly "N"; a null ACTIVE counts as
            // active.
            IEnumerable<string> others = mDsRuleSets.RULESET_DATA.Cast<RuleSetEventContainers.RULESET_DATARow>()
                .Where(r => !r.IsRULESET_NAMENull() && !r.IsRULESET_TYPENull() && r.RULESET_TYPE == ContainerType && (r.IsACTIVENull() || r.ACTIVE != "N"))
                .Select(r => r.RULESET_NAME).Where(n => !mRuleSets.Contains(n)).OrderBy(n => n);
            foreach (string name in others)
            {
                clbRuleSets.Items.Add(name, false);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string message = null;
            // The name must not be empty. Unless it equals the trigger's original name, it also
            // must not match another trigger of the same container in the data loaded at
            // construction. Comparisons are exact.
            if (EventName.Length == 0)
            {
                message = "Please enter a Trigger Name.";
            }
            else if (EventName != mOrgEventName && mDsRuleSets.RULESET_CONTAINERS.Cast<RuleSetEventContainers.RULESET_CONTAINERSRow>()
                .Any(r => !r.IsCONTAINER_NAMENull() && r.CONTAINER_NAME == ContainerName && !r.IsEVENT_NAMENull() && r.EVENT_NAME == EventName))
            {
                message = "Trigger Name should be unique.";
            }
            if (message != null)
            {
                MessageBoxCS.Show(this, message, Text);
                txtEventName.Focus();
                return;
            }
            // Checked items keep their display order, so the result lists the previously chosen
            // rule sets first, then newly checked ones alphabetically.
            mRuleSets.Clear();
            mRuleSets.AddRange(clbRuleSets.CheckedItems.Cast<string>());
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Label lblEventName = new Label();
            Label lblType = new Label();
            Label lblRuleSets = new Label();
            txtEventName = new TextBox();
            cbxType = new ComboBox();
            clbRuleSets = new CheckedListBox();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            SuspendLayout();

            lblEventName.AutoSize = true;
            lblEventName.Location = new Point(12, 15);
            lblEventName.Text = GUIIntercept.ApplyTranslation("Trigger Name:", true);

            txtEventName.Location = new Point(140, 12);
            txtEventName.Name = "txtEventName";
            txtEventName.Size = new Size(250, 20);

            lblType.AutoSize = true;
            lblType.Location = new Point(12, 44);
            lblType.Text = GUIIntercept.ApplyTranslation("Type:", true);

            cbxType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxType.Location = new Point(140, 41);
            cbxType.Name = "cbxType";
            cbxType.Size = new Size(250, 21);

            lblRuleSets.AutoSize = true;
            lblRuleSets.Location = new Point(12, 72);
            lblRuleSets.Text = GUIIntercept.ApplyTranslation("RuleSets to execute:", true);

            clbRuleSets.CheckOnClick = true;
            clbRuleSets.Location = new Point(140, 72);
            clbRuleSets.Name = "clbRuleSets";
            clbRuleSets.Size = new Size(250, 184);

            btnOK.Location = new Point(234, 266);
            btnOK.Name = "btnOK";
            btnOK.Text = GUIIntercept.ApplyTranslation("OK", true);
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(315, 266);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = GUIIntercept.ApplyTranslation("Cancel", true);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(402, 301);
            Controls.AddRange(new Control[] { lblEventName, txtEventName, lblType, cbxType, lblRuleSets, clbRuleSets, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectRuleSetsForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = GUIIntercept.ApplyTranslation("Trigger", true);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
