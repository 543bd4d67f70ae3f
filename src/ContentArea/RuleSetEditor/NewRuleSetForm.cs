/*
 * Dialog that collects the name and type of a new rule set. The type list is the sorted keys of
 * _RuleSetMain.RuleSetRepositoryDefinitions, and OK closes the dialog only after the name passes
 * the checks in btnOK_Click.
 */
using System;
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
    /// Asks for the name and type of a new rule set. The name must be new, and it may not hold a
    /// comma, since containers list their rule sets separated by commas.
    /// </summary>
    public class NewRuleSetForm : Form
    {
        private TextBox txtName;
        private ComboBox cbxType;

        /// <summary>
        /// The dialog, with the first rule set type chosen.
        /// </summary>
        public NewRuleSetForm()
        {
            InitializeComponent();
            cbxType.Items.AddRange(_RuleSetMain.RuleSetRepositoryDefinitions.Keys.OrderBy(k => k).ToArray<object>());
            // At least one definition is needed; with an empty list, selecting index 0 throws.
            cbxType.SelectedIndex = 0;
        }

        /// <summary>The name entered.</summary>
        public string RuleSetName
        {
            get { return txtName.Text.Trim(); }
        }

        /// <summary>The type chosen.</summary>
        public string RuleSetType
        {
            get { return (string)cbxType.SelectedItem; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string message = null;
            // Checks run in order and the first failure wins; the trimmed name is used throughout.
            if (RuleSetName.Length == 0)
            {
                message = "Please enter a RuleSet name.";
            }
            else if (RuleSetName.Contains(","))
            {
                message = "A RuleSet name cannot contain a comma.";
            }
            else
            {
                RuleSetEventContainers dsRuleSets = new RuleSetEventContainers();
                // The rule set table is loaded again on every OK press, so the check sees the
                // names stored at that moment; the match is exact and case-sensitive.
                RISDataStore.getInstance().loadLookupTable(dsRuleSets);
                if (dsRuleSets.RULESET_DATA.Cast<RuleSetEventContainers.RULESET_DATARow>().Any(r => !r.IsRULESET_NAMENull() && r.RULESET_NAME == RuleSetName))
                {
                    message = "A RuleSet with this name already exists.";
                }
            }
            if (message != null)
            {
                MessageBoxCS.Show(this, message, Text);
                txtName.Focus();
                return;
            }
            // OK has no DialogResult of its own, so a failed check leaves the dialog open; setting
            // it here closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Label lblName = new Label();
            Label lblType = new Label();
            txtName = new TextBox();
            cbxType = new ComboBox();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            SuspendLayout();

            lblName.AutoSize = true;
            lblName.Location = new Point(12, 15);
            lblName.Text = GUIIntercept.ApplyTranslation("Name:", true);

            txtName.Location = new Point(90, 12);
            txtName.Name = "txtName";
            txtName.Size = new Size(250, 20);

            lblType.AutoSize = true;
            lblType.Location = new Point(12, 44);
            lblType.Text = GUIIntercept.ApplyTranslation("Type:", true);

            cbxType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxType.Location = new Point(90, 41);
            cbxType.Name = "cbxType";
            cbxType.Size = new Size(250, 21);

            btnOK.Location = new Point(184, 76);
            btnOK.Name = "btnOK";
            btnOK.Text = GUIIntercept.ApplyTranslation("OK", true);
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(265, 76);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = GUIIntercept.ApplyTranslation("Cancel", true);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(352, 111);
            Controls.AddRange(new Control[] { lblName, txtName, lblType, cbxType, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NewRuleSetForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = GUIIntercept.ApplyTranslation("New RuleSet", true);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
