/*
 * Modal picker for the type of a new RIS action: the list holds fixed type names with the first
 * preselected, double-clicking an entry presses OK, and the caller reads the choice afterwards.
 */
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor
{
    /// <summary>
    /// Asks for the type (SHELL_ACTION) of a new RIS action.
    /// </summary>
    public class AddRISActionTypeForm : Form
    {
        private ListBox lstTypes;

        /// <summary>
        /// The dialog with every action type the editor has a dialog for.
        /// </summary>
        public AddRISActionTypeForm()
        {
            InitializeComponent();
            lstTypes.Items.AddRange(new object[] { "OpenWorkList", "ChangeStatusTo", "LaunchExternalApp", "LabelsAndFormsActions",
                "AcquireScanAction", "ViewScanAction", "TabFocusOrCreate", "DynamicTabFocusOrCreate", "MassSchedulingApplication" });
            // Preselecting the first entry means pressing OK without clicking still gives a type.
            lstTypes.SelectedIndex = 0;
        }

        /// <summary>
        /// The type chosen.
        /// </summary>
        public string getRISActionType()
        {
            return (string)lstTypes.SelectedItem;
        }

        private void InitializeComponent()
        {
            lstTypes = new ListBox();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            SuspendLayout();

            lstTypes.Location = new Point(12, 12);
            lstTypes.Name = "lstTypes";
            lstTypes.Size = new Size(260, 160);
            lstTypes.DoubleClick += (sender, e) => btnOK.PerformClick();

            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(116, 182);
            btnOK.Name = "btnOK";
            btnOK.Text = GUIIntercept.ApplyTranslation("OK", true);

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(197, 182);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = GUIIntercept.ApplyTranslation("Cancel", true);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(284, 217);
            Controls.AddRange(new Control[] { lstTypes, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddRISActionTypeForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = GUIIntercept.ApplyTranslation("RIS Action Type", true);
            ResumeLayout(false);
        }
    }
}
