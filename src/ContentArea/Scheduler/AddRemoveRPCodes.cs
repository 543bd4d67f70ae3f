/*
 * Lets the user link active study groups to a button. The caller fills SelectedRpCodes, shows the
 * form modally and reads SelectedRpCodes back only after OK. On Load the right list gets the
 * linked active codes in their stored order and the left list gets every other active code, so no
 * key is ever in both lists. The arrow buttons and double-clicks move the highlighted rows between
 * the lists through MoveSelected. OK rebuilds SelectedRpCodes from the right list alone, while
 * Cancel leaves it as the caller set it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.r2Common.ControlIntercept;
using KeyValuePair = Velneto.RISr2.r2Common.Utils.KeyValuePair;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Scheduler
{
    /// <summary>
    /// Chooses the active study groups (RP codes) linked to a button of the procedure selector.
    /// </summary>
    public class AddRemoveRPCodes : Form
    {
        private ListBox lstAvailable;
        private ListBox lstSelected;
        private Label lblAvailable;
        private Label lblSelected;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// RP_CODE_KEYs of the linked study groups: set before the dialog is shown, read after OK.
        /// </summary>
        public List<decimal> SelectedRpCodes = new List<decimal>();

        public AddRemoveRPCodes()
        {
            InitializeComponent();
            StudioGeneralStyler.StudioGeneralFormStyler(this);
        }

        /// <summary>
        /// The active study groups among the keys, in their order, as pairs of RP_CODE_KEY (Key) and
        /// description (Value).
        /// </summary>
        public static List<KeyValuePair> GetSelectedRPCodes(List<decimal> rpCodeKeys)
        {
            RPCodes rpCodes = (RPCodes)RISDataStore.getInstance().getLookupTable("RPCodes");
            List<KeyValuePair> pairs = new List<KeyValuePair>();
            foreach (decimal key in rpCodeKeys)
            {
                RPCodes.RP_CODERow row = rpCodes.RP_CODE.FindByRP_CODE_KEY(key);
                // Keys missing from the table, or whose ACTIVE value is not exactly "Y", are
                // dropped. For keys [5, 9] with 9 inactive, the result holds one pair, and a key
                // given twice yields two pairs.
                if (row != null && row[rpCodes.RP_CODE.ACTIVEColumn].ToString() == "Y")
                {
                    pairs.Add(new KeyValuePair(key, row.DESCRIPTION));
                }
            }
            return pairs;
        }

        private void AddRemoveRPCodes_Load(object sender, EventArgs e)
        {
            RPCodes rpCodes = (RPCodes)RISDataStore.getInstance().getLookupTable("RPCodes");
            // Inactive linked keys are left out here, and OK rebuilds the list from lstSelected,
            // so they are no longer in SelectedRpCodes after OK.
            foreach (KeyValuePair pair in GetSelectedRPCodes(SelectedRpCodes))
            {
                lstSelected.Items.Add(pair);
            }
            foreach (RPCodes.RP_CODERow row in rpCodes.RP_CODE)
            {
                // Keys already linked are skipped here so each active code shows in exactly one of
                // the two lists.
                if (row[rpCodes.RP_CODE.ACTIVEColumn].ToString() == "Y" && !SelectedRpCodes.Contains(row.RP_CODE_KEY))
                {
                    lstAvailable.Items.Add(new KeyValuePair(row.RP_CODE_KEY, row.DESCRIPTION));
                }
            }
        }

        private static void MoveSelected(ListBox from, ListBox to)
        {
            // The selection is copied first because removing items from the source list while
            // enumerating its SelectedItems would change the collection being walked.
            List<object> items = new List<object>();
            foreach (object item in from.SelectedItems)
            {
                items.Add(item);
            }
            foreach (object item in items)
            {
                from.Items.Remove(item);
                // lstAvailable is Sorted, so items moved back fall into text order; lstSelected is
                // not, so items added to it go to its end.
                to.Items.Add(item);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A new list is assigned rather than the old one cleared, so a reference the caller
            // kept to the earlier list keeps its contents.
            SelectedRpCodes = new List<decimal>();
            foreach (KeyValuePair pair in lstSelected.Items)
            {
                SelectedRpCodes.Add(pair.key);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void AddRemoveRPCodes_Layout(object sender, LayoutEventArgs e)
        {
            // Runs on every layout pass, so each caption is passed through ApplyTranslation again
            // each time.
            Text = GUIIntercept.ApplyTranslation(Text, true);
            lblAvailable.Text = GUIIntercept.ApplyTranslation(lblAvailable.Text, true);
            lblSelected.Text = GUIIntercept.ApplyTranslation(lblSelected.Text, true);
            btnOK.Text = GUIIntercept.ApplyTranslation(btnOK.Text, true);
            btnCancel.Text = GUIIntercept.ApplyTranslation(btnCancel.Text, true);
        }

        private void InitializeComponent()
        {
            lstAvailable = new ListBox();
            lstSelected = new ListBox();
            lblAvailable = new Label();
            lblSelected = new Label();
            btnAdd = new Button();
            btnRemove = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblAvailable.AutoSize = true;
            lblAvailable.Location = new Point(9, 9);
            lblAvailable.Name = "lblAvailable";
            lblAvailable.Text = "Available study groups";

            lblSelected.AutoSize = true;
            lblSelected.Location = new Point(294, 9);
            lblSelected.Name = "lblSelected";
            lblSelected.Text = "Linked study groups";

            lstAvailable.FormattingEnabled = true;
            lstAvailable.Location = new Point(12, 25);
            lstAvailable.Name = "lstAvailable";
            lstAvailable.SelectionMode = SelectionMode.MultiExtended;
            lstAvailable.Size = new Size(234, 264);
            lstAvailable.Sorted = true;
            lstAvailable.TabIndex = 0;
            lstAvailable.MouseDoubleClick += (s, e) => MoveSelected(lstAvailable, lstSelected);

            lstSelected.FormattingEnabled = true;
            lstSelected.Location = new Point(297, 25);
            lstSelected.Name = "lstSelected";
            lstSelected.SelectionMode = SelectionMode.MultiExtended;
            lstSelected.Size = new Size(234, 264);
            lstSelected.TabIndex = 3;
            lstSelected.MouseDoubleClick += (s, e) => MoveSelected(lstSelected, lstAvailable);

            btnAdd.Image = Resources.right;
            btnAdd.Location = new Point(257, 120);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(32, 23);
            btnAdd.TabIndex = 1;
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += (s, e) => MoveSelected(lstAvailable, lstSelected);

            btnRemove.Image = Resources.left;
            btnRemove.Location = new Point(257, 160);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(32, 23);
            btnRemove.TabIndex = 2;
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += (s, e) => MoveSelected(lstSelected, lstAvailable);

            btnOK.Location = new Point(375, 302);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 25);
            btnOK.TabIndex = 4;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(456, 302);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 25);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            AcceptButton = btnOK;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btnCancel;
            ClientSize = new Size(543, 339);
            Controls.AddRange(new Control[] { lblAvailable, lblSelected, lstAvailable, btnAdd, btnRemove, lstSelected, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddRemoveRPCodes";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Study groups linked to button";
            Load += AddRemoveRPCodes_Load;
            Layout += AddRemoveRPCodes_Layout;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
