/*
 * A modal dialog for choosing a modality, entering a duration and moving study codes between an
 * available list and an assigned list. On load it fills the modality combo from a custom lookup
 * table, selects the modality whose code starts with modalityString, and puts every study code in
 * the available list. Buttons and double-clicks move items between the lists through addItem,
 * removeItem and two move-all handlers. OK copies the assigned keys and names into
 * SelectedStudyKeys and SelectedStudies and closes with DialogResult.OK, so the caller can read
 * them along with the public controls.
 */
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Utils.DataSet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ModalityDurationOverride
{
    public class EditModalityStudyOverrideList : Form
    {
        private Button btnCancel;
        private Button btnOK;
        private Button btnAddSelected;
        private Button btnRemoveSelected;
        private Label label3;
        private Label label1;
        private ListBox lstUnassignedStudies;
        /// <summary>
        /// Public, like cmbModality and txtDuration, so code outside the form can read the assigned
        /// list and the chosen values after the dialog closes.
        /// </summary>
        public ListBox lstAssignedStudies;
        private Label lblModality;
        private Label lblDuration;
        public Combobox cmbModality;
        private Button btnRemoveAll;
        private Button btnAddAll;
        /// <summary>
        /// Starts as "10", set in InitializeComponent.
        /// </summary>
        public TextBox txtDuration;
        private IContainer components = null;

        public EditModalityStudyOverrideList()
        {
            Logger.Log(101195m, "Load Start: " + DateTime.Today.TimeOfDay);

            InitializeComponent();
            StudioGeneralStyler.StudioGeneralFormStyler(this);
        }
        /// <summary>
        /// Read only in the Load handler, so it has to be set before the dialog is shown.
        /// </summary>
        public string modalityString = "";
        /// <summary>
        /// Filled only by btnOK_Click, in step with SelectedStudies, so index i in both lists
        /// describes the same study.
        /// </summary>
        public List<decimal> SelectedStudyKeys = new List<decimal>();
        public List<string> SelectedStudies = new List<string>();
        private bool blnLoading = false;

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Logger.Log(101198m);

            addItem();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            Logger.Log(101199m);

            removeItem();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Logger.Log(101200m);

            ModalityScheduleGroup msg = new ModalityScheduleGroup();
            RISDataStore.getInstance().loadLookupTable(msg);
            SelectedStudyKeys = new List<decimal>();
            // Each key and its name are appended together, and a leading asterisk is dropped from
            // the name, so "*ABC" is stored as "ABC".
            foreach (KeyValuePair pair in lstAssignedStudies.Items)
            {
                SelectedStudyKeys.Add(pair.Key);
                if (pair.Value.StartsWith("*"))
                {
                    SelectedStudies.Add(pair.Value.Substring(1));
                }
                else
                    SelectedStudies.Add(pair.Value);
            }


            // Setting DialogResult lets ShowDialog return OK to the caller, and Close ends the
            // modal loop.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Logger.Log(101201m);

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void EditModalityStudyOverrideList_Load(object sender, EventArgs e)
        {
            SPSCodes dsSPSCodes = new SPSCodes(); 
            RISDataStore.getInstance().loadLookupTable(dsSPSCodes);
            Modality m = new Modality();
            ModalityScheduleGroup msg = new ModalityScheduleGroup();
            RISDataStore.getInstance().loadLookupTable(m);
            ScheduleTemplate st = new ScheduleTemplate();
            RISDataStore.getInstance().loadLookupTable(st);
            
            blnLoading = true;
            // The view sorts by the modality code column, and the combo shows the code while
            // MODALITY_KEY is its value.
            cmbModality.DataSource = new DataView(ModalityLocation.GetCustomModalityLookupTable(), "", m.MODALITY.CODEColumn.ColumnName, DataViewRowState.CurrentRows);
            cmbModality.DisplayMember = m.MODALITY.CODEColumn.ColumnName;
            cmbModality.ValueMember = m.MODALITY.MODALITY_KEYColumn.ColumnName;
            blnLoading = false;

            // Rows are walked in code order and each match overwrites the selection, so with codes
            // A1 and A2 and modalityString "A" the combo ends on A2. With no match, the combo
            // keeps the selection the binding gave it.
            foreach (DataRow r in ((DataView)cmbModality.DataSource).Table.Select("", m.MODALITY.CODEColumn.ColumnName))
            {
                if (((string)r[cmbModality.DisplayMember]).StartsWith(modalityString))
                {
                    cmbModality.SelectedItem = r;
                    cmbModality.SelectedText = (string)r[cmbModality.DisplayMember];
                    cmbModality.SelectedValue = r[cmbModality.ValueMember];
                }
            }
            // m and msg are passed only so that LoadStudies can log them.
            LoadStudies(dsSPSCodes, m, msg);

            Logger.Log(101197m, "Load End: " + DateTime.Today.TimeOfDay);
        }

        /// <summary>
        /// Rebuilds both lists from scratch. The assigned list starts empty, and every SPS_CODE row
        /// goes to the available list, which orders itself by description because Sorted is set.
        /// </summary>
        private void LoadStudies(SPSCodes dsSPSCodes, Modality m, ModalityScheduleGroup msg)
        {
            string parameterValues = "SPSCodes: " + dsSPSCodes.ToString() + "\r\nModality: " + m.ToString()
            + "ModalityScheduleGroup: " + msg.ToString();

            Logger.Log(101202m, parameterValues);

            lstUnassignedStudies.Items.Clear();
            lstAssignedStudies.Items.Clear();
            foreach(SPSCodes.SPS_CODERow srow in dsSPSCodes.SPS_CODE)
            {
                // ToString returns Value, so the list box shows the description while Key carries
                // SPS_CODE_KEY.
                KeyValuePair p = new KeyValuePair();
                p.Value = srow.DESCRIPTION;
                p.Key = srow.SPS_CODE_KEY;
                lstUnassignedStudies.Items.Add(p);
            }
        }


        /// <summary>
        /// Wired to btnRemoveAll. It moves every assigned item, selected or not, back to the
        /// available list.
        /// </summary>
        private void btnRemoveSelected_Click(object sender, EventArgs e)
        {
            Logger.Log(101205m);

            if (lstAssignedStudies.SelectedItems == null)
                return;
            // The items are copied first because removing from a ListBox collection while
            // enumerating it throws InvalidOperationException.
            List<KeyValuePair> tmp = new List<KeyValuePair>();
            foreach (KeyValuePair p in lstAssignedStudies.Items) { tmp.Add(p);  }
            foreach (KeyValuePair p in tmp)
            {
                lstAssignedStudies.Items.Remove(p);
                lstUnassignedStudies.Items.Add(p);
            }
        }

        /// <summary>
        /// Moves every available item to the assigned list in the available list's sorted order,
        /// which the unsorted assigned list keeps.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            Logger.Log(101206m);

            if (lstUnassignedStudies.SelectedItems == null)
                return;
            List<KeyValuePair> tmp = new List<KeyValuePair>();
            foreach (KeyValuePair p in lstUnassignedStudies.Items) { tmp.Add(p); }
            foreach (KeyValuePair p in tmp)
            {
                lstUnassignedStudies.Items.Remove(p);
                lstAssignedStudies.Items.Add(p);
            }
        }

        private void lstUnassignedStudies_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Logger.Log(101198m);

            addItem();
        }

        private void lstAssignedStudies_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            removeItem();
        }

        /// <summary>
        /// Moves the selected available items to the assigned list, then puts the selection back at
        /// the same index so that repeated clicks walk down the list.
        /// </summary>
        public void addItem()
        {
            Logger.Log(101198m);

            int idx = lstUnassignedStudies.SelectedIndex;

            if (lstUnassignedStudies.SelectedItems == null)
                return;
            List<KeyValuePair> tmp = new List<KeyValuePair>();
            foreach (KeyValuePair p in lstUnassignedStudies.SelectedItems) { tmp.Add(p); }
            foreach (KeyValuePair p in tmp)
            {
                lstUnassignedStudies.Items.Remove(p);
                lstAssignedStudies.Items.Add(p);
            }
            // When the removed item was last, the one before it is selected. With 5 items and
            // index 4 selected, 4 items remain and index 3 is chosen. Moving the only item (index
            // 0) leaves 0 items, so index -1 is set and the selection is cleared.
            if (lstUnassignedStudies.Items.Count == idx)
                lstUnassignedStudies.SelectedIndex = idx - 1;
            else
                lstUnassignedStudies.SelectedIndex = idx;
        }

        /// <summary>
        /// Works like addItem but in the other direction, and the sorted available list places each
        /// returned item by its description rather than at its old position.
        /// </summary>
        public void removeItem()
        {
            Logger.Log(101199m);


            int idx = lstAssignedStudies.SelectedIndex;
            if (lstAssignedStudies.SelectedItems == null)
                return;
            List<KeyValuePair> tmp = new List<KeyValuePair>();
            foreach (KeyValuePair p in lstAssignedStudies.SelectedItems) { tmp.Add(p); }
            foreach (KeyValuePair p in tmp)
            {
                lstAssignedStudies.Items.Remove(p);
                lstUnassignedStudies.Items.Add(p);
            }
            if (lstAssignedStudies.Items.Count == idx)
                lstAssignedStudies.SelectedIndex = idx - 1;
            else
                lstAssignedStudies.SelectedIndex = idx;
        }

        /// <summary>
        /// Runs on every layout pass and sends the form caption, the OK and Cancel buttons and
        /// three labels through GUIIntercept.ApplyTranslation.
        /// </summary>
        private void EditModalityStudyOverrideList_Layout(object sender, LayoutEventArgs e)
        {
            this.Text = GUIIntercept.ApplyTranslation(this.Text, true);
            btnCancel.Text = GUIIntercept.ApplyTranslation(btnCancel.Text, true);
            btnOK.Text = GUIIntercept.ApplyTranslation(btnOK.Text, true);
            label1.Text = GUIIntercept.ApplyTranslation(label1.Text, true);
            label3.Text = GUIIntercept.ApplyTranslation(label3.Text, true);
            lblModality.Text = GUIIntercept.ApplyTranslation(lblModality.Text, true);
        }

        /// <summary>
        /// components holds the container-owned components and is disposed only when the call comes
        /// from Dispose() rather than from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Logger.Log(101207m);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires events: btnAddSelected calls btnAdd_Click, btnRemoveSelected
        /// calls btnRemove_Click, and btnRemoveAll calls btnRemoveSelected_Click. AcceptButton and
        /// CancelButton map Enter and Escape to OK and Cancel, and both lists allow extended
        /// multi-select.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.btnAddSelected = new Button();
            this.btnRemoveSelected = new Button();
            this.label3 = new Label();
            this.label1 = new Label();
            this.lstUnassignedStudies = new ListBox();
            this.lstAssignedStudies = new ListBox();
            this.cmbModality = new Combobox();
            this.lblModality = new Label();
            this.lblDuration = new Label();
            this.btnRemoveAll = new Button();
            this.btnAddAll = new Button();
            this.txtDuration = new TextBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(456, 348);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(375, 348);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnAddSelected
            // 
            this.btnAddSelected.Image = Properties.Resources.right;
            this.btnAddSelected.Location = new Point(257, 150);
            this.btnAddSelected.Name = "btnAddSelected";
            this.btnAddSelected.Size = new Size(32, 23);
            this.btnAddSelected.TabIndex = 4;
            this.btnAddSelected.UseVisualStyleBackColor = true;
            this.btnAddSelected.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnRemoveSelected
            // 
            this.btnRemoveSelected.Image = Properties.Resources.left;
            this.btnRemoveSelected.Location = new Point(257, 218);
            this.btnRemoveSelected.Name = "btnRemoveSelected";
            this.btnRemoveSelected.Size = new Size(32, 23);
            this.btnRemoveSelected.TabIndex = 7;
            this.btnRemoveSelected.UseVisualStyleBackColor = true;
            this.btnRemoveSelected.Click += new EventHandler(this.btnRemove_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(9, 70);
            this.label3.Name = "label3";
            this.label3.Size = new Size(88, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Available Studies";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(294, 70);
            this.label1.Name = "label1";
            this.label1.Size = new Size(88, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Assigned Studies";
            // 
            // lstUnassignedStudies
            // 
            this.lstUnassignedStudies.FormattingEnabled = true;
            this.lstUnassignedStudies.Location = new Point(12, 86);
            this.lstUnassignedStudies.Name = "lstUnassignedStudies";
            this.lstUnassignedStudies.SelectionMode = SelectionMode.MultiExtended;
            this.lstUnassignedStudies.Size = new Size(234, 251);
            this.lstUnassignedStudies.Sorted = true;
            this.lstUnassignedStudies.TabIndex = 3;
            this.lstUnassignedStudies.MouseDoubleClick += new MouseEventHandler(this.lstUnassignedStudies_MouseDoubleClick);
            // 
            // lstAssignedStudies
            // 
            this.lstAssignedStudies.FormattingEnabled = true;
            this.lstAssignedStudies.Location = new Point(297, 86);
            this.lstAssignedStudies.Name = "lstAssignedStudies";
            this.lstAssignedStudies.SelectionMode = SelectionMode.MultiExtended;
            this.lstAssignedStudies.Size = new Size(234, 251);
            this.lstAssignedStudies.TabIndex = 6;
            this.lstAssignedStudies.MouseDoubleClick += new MouseEventHandler(this.lstAssignedStudies_MouseDoubleClick);
            // 
            // cmbModality
            // 
            this.cmbModality.AllowDefaultsToAddInactiveItems = true;
            this.cmbModality.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbModality.FlatStyle = FlatStyle.Flat;
            this.cmbModality.FormattingEnabled = true;
            this.cmbModality.Location = new Point(136, 14);
            this.cmbModality.Name = "cmbModality";
            this.cmbModality.Size = new Size(246, 21);
            this.cmbModality.TabIndex = 0;
            // 
            // lblModality
            // 
            this.lblModality.Location = new Point(12, 17);
            this.lblModality.Name = "lblModality";
            this.lblModality.Size = new Size(118, 13);
            this.lblModality.TabIndex = 22;
            this.lblModality.Text = "Modality";
            this.lblModality.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDuration
            // 
            this.lblDuration.Location = new Point(12, 44);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new Size(118, 13);
            this.lblDuration.TabIndex = 23;
            this.lblDuration.Text = "Duration";
            this.lblDuration.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Image = Properties.Resources.doubleleft;
            this.btnRemoveAll.Location = new Point(257, 247);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new Size(32, 23);
            this.btnRemoveAll.TabIndex = 8;
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new EventHandler(this.btnRemoveSelected_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Image = Properties.Resources.doubleright;
            this.btnAddAll.Location = new Point(257, 174);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new Size(32, 23);
            this.btnAddAll.TabIndex = 5;
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new EventHandler(this.btnAddAll_Click);
            // 
            // txtDuration
            // 
            this.txtDuration.Location = new Point(136, 44);
            this.txtDuration.Name = "txtDuration";
            this.txtDuration.Size = new Size(100, 20);
            this.txtDuration.TabIndex = 24;
            this.txtDuration.Text = "10";
            // 
            // EditModalityStudyOverrideList
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(543, 383);
            this.Controls.Add(this.txtDuration);
            this.Controls.Add(this.btnAddAll);
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this.lblDuration);
            this.Controls.Add(this.lblModality);
            this.Controls.Add(this.cmbModality);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAddSelected);
            this.Controls.Add(this.btnRemoveSelected);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstUnassignedStudies);
            this.Controls.Add(this.lstAssignedStudies);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditModalityStudyOverrideList";
            this.Text = "Relate Studies to Modality for duration Override";
            this.Load += new EventHandler(this.EditModalityStudyOverrideList_Load);
            this.Layout += new LayoutEventHandler(this.EditModalityStudyOverrideList_Layout);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// List item type with no Equals override, so Items.Remove finds an item by reference, and
        /// the same instance moves back and forth between the lists.
        /// </summary>
        internal class KeyValuePair
        {
            public decimal Key;
            public string Value;
            public override string ToString()
            {
                return Value;
            }
        }
    }
}
