// Stands in for the Qualerex rule set editor (a host program): a window listing the repository definition's
// members and the rule set's rules, which can be added, changed or removed.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Qualerex.RulesEngine.Client
{
    /// <summary>
    /// Edits a rule set over a repository definition; OK keeps the changes in the rule set (blank lines are
    /// left out).
    /// </summary>
    public class RuleSetEditorForm : Form
    {
        private readonly RuleSet mRuleSet;
        private readonly DataTable mRules = new DataTable("Rules");
        private DataGridView dgvRules;
        private ListBox lstMembers;

        /// <summary>
        /// The editor for the rule set; the rules may use the members of the repository definition.
        /// </summary>
        public RuleSetEditorForm(RuleSet ruleSet, Type repositoryDefinition)
        {
            mRuleSet = ruleSet;
            mRules.Columns.Add("Name");
            mRules.Columns.Add("Condition");
            mRules.Columns.Add("Action");
            foreach (Rule rule in ruleSet.Rules)
            {
                mRules.Rows.Add(rule.Name, rule.Condition, rule.Action);
            }
            InitializeComponent();
            Text = "RuleSet - " + ruleSet.Name;
            foreach (PropertyInfo member in new[] { repositoryDefinition }.Concat(repositoryDefinition.GetInterfaces()).SelectMany(t => t.GetProperties()))
            {
                lstMembers.Items.Add(member.Name + " : " + member.PropertyType.Name);
            }
            dgvRules.DataSource = mRules;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dgvRules.EndEdit();
            BindingContext[mRules].EndCurrentEdit();
            List<Rule> rules = mRules.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted)
                .Select(r => new Rule { Name = r[0] as string, Condition = r[1] as string, Action = r[2] as string })
                .Where(r => !string.IsNullOrWhiteSpace(r.Name + r.Condition + r.Action)).ToList();
            if (rules.Any(r => string.IsNullOrWhiteSpace(r.Name) || string.IsNullOrWhiteSpace(r.Condition)))
            {
                MessageBox.Show(this, "Every rule needs a name and a condition.", Text);
                return;
            }
            mRuleSet.Rules = rules;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Label lblMembers = new Label();
            lstMembers = new ListBox();
            dgvRules = new DataGridView();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            ((ISupportInitialize)dgvRules).BeginInit();
            SuspendLayout();

            lblMembers.AutoSize = true;
            lblMembers.Location = new Point(12, 9);
            lblMembers.Text = "Repository:";

            lstMembers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lstMembers.Location = new Point(12, 28);
            lstMembers.Name = "lstMembers";
            lstMembers.Size = new Size(180, 330);

            dgvRules.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvRules.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvRules.Location = new Point(204, 28);
            dgvRules.Name = "dgvRules";
            dgvRules.Size = new Size(560, 330);

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(608, 368);
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(689, 368);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";

            CancelButton = btnCancel;
            ClientSize = new Size(776, 403);
            Controls.AddRange(new Control[] { lblMembers, lstMembers, dgvRules, btnOK, btnCancel });
            MinimizeBox = false;
            Name = "RuleSetEditorForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)dgvRules).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
