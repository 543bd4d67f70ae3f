/*
 * A modal dialog for choosing which studies to tie to a modality, with a schedule template and a
 * priority beside them. On load it fills the modality and template drop-downs from lookup tables,
 * preselects a modality by the public modalityString prefix, and puts every SPS code into the
 * available list. The arrow buttons and double-clicks move KeyValuePair items between the two
 * lists. OK copies the assigned list into SelectedStudyKeys and SelectedStudies and closes with
 * DialogResult.OK, so a caller sets modalityString before showing the form and reads the public
 * lists and controls once it closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


using Velneto.RISr2.Datastore;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ModalityScheduleGroupUsers
{
    public partial class EditModalityStudyList : Form
    {
        /// <summary>
        /// Matched as a prefix against modality codes during load, so it must be set before the
        /// form loads; the empty default matches every code.
        /// </summary>
        public string modalityString = "";
        /// <summary>
        /// Filled by btnOK_Click in step with SelectedStudies, so index i of both lists describes
        /// the same assigned study.
        /// </summary>
        public List<Decimal> SelectedStudyKeys = new List<Decimal>();
        public List<string> SelectedStudies = new List<String>();
        /// <summary>
        /// Set to true only while the two combo boxes are being bound in
        /// EditModalityStudyList_Load.
        /// </summary>
        private bool blnLoading = false;

        /// <summary>
        /// The styler runs after InitializeComponent because it works on controls that only exist
        /// once that method has built them.
        /// </summary>
        public EditModalityStudyList()
        {
            Logger.Log(101195, "Load Start: " + DateTime.Now.TimeOfDay);
            InitializeComponent();
            Velneto.RISr2.DataWindow.FormDesigner.Forms.StudioGeneralStyler.StudioGeneralFormStyler(this);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Logger.Log(101198);
            addItem();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            Logger.Log(101199);
            removeItem();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Logger.Log(101200);

            ModalityScheduleGroup dsInstitutions = new ModalityScheduleGroup();
            RISDataStore.getInstance().loadLookupTable(dsInstitutions);

            SelectedStudyKeys = new List<decimal>();

            // Walks the assigned list in its displayed order. Keys are added as they are, and a
            // leading * is dropped from the text, so "*ABC" is stored as "ABC".
            foreach (KeyValuePair kvp in lstAssignedStudies.Items)
            {
                SelectedStudyKeys.Add(kvp.Key);
                if (kvp.Value.StartsWith("*"))
                {
                    // This is a custom so add it without the * indicator
                    SelectedStudies.Add(kvp.Value.Substring(1));
                }
                else
                {
                    SelectedStudies.Add(kvp.Value);
                }
            }
            // Setting DialogResult before Close is what makes the caller's ShowDialog return OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Logger.Log(101201);
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void EditModalityStudyList_Load(object sender, EventArgs e)
        {
            SPSCodes dsSPSCodes = new SPSCodes();
            RISDataStore.getInstance().loadLookupTable(dsSPSCodes);


            Modality m = new Modality();
            ModalityScheduleGroup msg = new ModalityScheduleGroup();
            RISDataStore.getInstance().loadLookupTable(m);

            ScheduleTemplate st = new ScheduleTemplate();
            RISDataStore.getInstance().loadLookupTable(st);

            blnLoading = true;

            // populate combo boxes
            cmbModality.DataSource = new DataView(Velneto.RISr2.r2Common.Utils.DataSet.ModalityLocation.GetCustomModalityLookupTable(), "", m.MODALITY.CODEColumn.ColumnName, DataViewRowState.CurrentRows);
            ((System.Windows.Forms.ListControl)cmbModality).DisplayMember = m.MODALITY.CODEColumn.ColumnName;
            ((System.Windows.Forms.ListControl)cmbModality).ValueMember = m.MODALITY.MODALITY_KEYColumn.ColumnName;

            // Both combos are bound to sorted DataViews, showing code or name while SelectedValue
            // yields the row key.
            cmbScheduleTemplate.DataSource = new DataView(st.SCHEDULE_TEMPLATE, "", st.SCHEDULE_TEMPLATE.NAMEColumn.ColumnName, DataViewRowState.CurrentRows);
            ((System.Windows.Forms.ListControl)cmbScheduleTemplate).DisplayMember = st.SCHEDULE_TEMPLATE.NAMEColumn.ColumnName;
            ((System.Windows.Forms.ListControl)cmbScheduleTemplate).ValueMember = st.SCHEDULE_TEMPLATE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName;

            blnLoading = false;

            // Rows are visited in code order and every one whose code starts with modalityString
            // is selected in turn, so the last match wins; with an empty modalityString that is
            // the last code in the table.
            foreach (DataRow row in ((System.Data.DataView)cmbModality.DataSource).Table.Select("", m.MODALITY.CODEColumn.ColumnName))
            {
                if (((string)row[((System.Windows.Forms.ListControl)cmbModality).DisplayMember]).StartsWith(modalityString))
                {
                    cmbModality.SelectedItem = row;
                    cmbModality.SelectedText = (string)row[((System.Windows.Forms.ListControl)cmbModality).DisplayMember];
                    ((System.Windows.Forms.ListControl)cmbModality).SelectedValue = row[((System.Windows.Forms.ListControl)cmbModality).ValueMember];
                }
            }
            // The study lists are built only after the modality selection above.
            LoadStudies(dsSPSCodes, m, msg);

            Logger.Log(101197, "Load End: " + DateTime.Now.TimeOfDay);
        }

        /// <summary>
        /// Clears both lists, then adds every SPS code to the available list, so each call leaves
        /// the assigned list empty. msg is used only in the log text.
        /// </summary>
        private void LoadStudies(SPSCodes dsSPSCodes, Modality m, ModalityScheduleGroup msg)
        {
            string logString = "SPSCodes: " + dsSPSCodes.ToString() +
                                "\r\nModality: " + m.ToString() +
                                "ModalityScheduleGroup: " + msg.ToString();
            Logger.Log(101202, logString);

            lstUnassignedStudies.Items.Clear();
            lstAssignedStudies.Items.Clear();

            foreach (SPSCodes.SPS_CODERow spsRow in dsSPSCodes.SPS_CODE)
            {
                decimal iSPSKey = spsRow.SPS_CODE_KEY;
                KeyValuePair thisKVP = new KeyValuePair();
                thisKVP.Value = spsRow.DESCRIPTION;
                thisKVP.Key = spsRow.SPS_CODE_KEY;
                // The available list is sorted, so each item lands by its description rather than
                // in table order.
                lstUnassignedStudies.Items.Add(thisKVP);
            }
        }

        private void lblModality_Click(object sender, EventArgs e)
        {

        }

        private void lblSchedTemplate_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the double-left button: it moves every assigned item back, whatever is
        /// selected. Items are first copied to a separate list so the loop never enumerates the
        /// collection it is changing.
        /// </summary>
        private void btnRemoveSelected_Click(object sender, EventArgs e)
        {
            Logger.Log(101205);
            if(lstAssignedStudies.SelectedItems == null)
            {
                return;
            }
            List<KeyValuePair> itemsToRemove = new List<KeyValuePair>();
            foreach (KeyValuePair item in lstAssignedStudies.Items)
            {
                itemsToRemove.Add(item);
            }
            foreach (KeyValuePair kvp in itemsToRemove)
            {
                lstAssignedStudies.Items.Remove(kvp);
                lstUnassignedStudies.Items.Add(kvp);
            }
        }

        /// <summary>
        /// Mirror of btnRemoveSelected_Click: moves every available item to the assigned list,
        /// regardless of selection.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            Logger.Log(101206);
            if (lstUnassignedStudies.SelectedItems == null)
            {
                return;
            }
            List<KeyValuePair> itemsToRemove = new List<KeyValuePair>();
            foreach (KeyValuePair item in lstUnassignedStudies.Items)
            {
                itemsToRemove.Add(item);
            }
            foreach (KeyValuePair kvp in itemsToRemove)
            {
                lstUnassignedStudies.Items.Remove(kvp);
                lstAssignedStudies.Items.Add(kvp);
            }
        }

        private void lstUnassignedStudies_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Logger.Log(101198);
            addItem();
        }

        /// <summary>
        /// removeItem writes its own log entry.
        /// </summary>
        private void lstAssignedStudies_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            removeItem();
        }

        /// <summary>
        /// Moves every selected available item to the assigned list, then reselects near the old
        /// spot so repeated clicks keep working down the list. idx is the first selected index,
        /// read before any item moves.
        /// </summary>
        public void addItem()
        {
            Logger.Log(101198);
            int idx = lstUnassignedStudies.SelectedIndex;

            // User pressed double-click, or the Add Study button
            if (lstUnassignedStudies.SelectedItems == null)
            {
                return;
            }
            List<KeyValuePair> itemsToRemove = new List<KeyValuePair>();
            foreach (KeyValuePair item in lstUnassignedStudies.SelectedItems)
            {
                itemsToRemove.Add(item);
            }
            foreach (KeyValuePair kvp in itemsToRemove)
            {
                lstUnassignedStudies.Items.Remove(kvp);
                lstAssignedStudies.Items.Add(kvp);
            }
            // With five items and the last (index 4) moved, the count becomes 4, equal to idx, so
            // index 3 is chosen. With index 2 moved the count is 4, so index 2 stays selected and
            // now holds the next item. Moving the only item gives count 0 with idx 0, so the
            // selection is cleared with -1.
            if (lstUnassignedStudies.Items.Count == idx)
                lstUnassignedStudies.SelectedIndex = idx - 1;
            else
                lstUnassignedStudies.SelectedIndex = idx;
        }

        /// <summary>
        /// Reverse of addItem: returns the selected assigned items to the sorted available list and
        /// reselects by the same index rule.
        /// </summary>
        public void removeItem()
        {
            Logger.Log(101199);
            int idx = lstAssignedStudies.SelectedIndex;

            // User pressed double-click, or the Remove Study button
            if (lstAssignedStudies.SelectedItems == null)
            {
                return;
            }
            List<KeyValuePair> itemsToRemove = new List<KeyValuePair>();
            foreach (KeyValuePair item in lstAssignedStudies.SelectedItems)
            {
                itemsToRemove.Add(item);
            }
            foreach (KeyValuePair kvp in itemsToRemove)
            {
                lstAssignedStudies.Items.Remove(kvp);
                lstUnassignedStudies.Items.Add(kvp);
            }
            if (lstAssignedStudies.Items.Count == idx)
                lstAssignedStudies.SelectedIndex = idx - 1;
            else
                lstAssignedStudies.SelectedIndex = idx;
        }

        /// <summary>
        /// Runs on every Layout event, passing the title, both buttons and all captions through
        /// GUIIntercept.ApplyTranslation.
        /// </summary>
        private void EditModalityStudyList_Layout(object sender, LayoutEventArgs e)
        {
            this.Text = GUIIntercept.ApplyTranslation(this.Text, true);
            btnCancel.Text = GUIIntercept.ApplyTranslation(btnCancel.Text, true);
            btnOK.Text = GUIIntercept.ApplyTranslation(btnOK.Text, true);
            label1.Text = GUIIntercept.ApplyTranslation(label1.Text, true);
            label3.Text = GUIIntercept.ApplyTranslation(label3.Text, true);
            lblModality.Text = GUIIntercept.ApplyTranslation(lblModality.Text, true);
            lblPriority.Text = GUIIntercept.ApplyTranslation(lblPriority.Text, true);
            lblSchedTemplate.Text = GUIIntercept.ApplyTranslation(lblSchedTemplate.Text, true);
        }

        // Create a new KeyValuePair of the type we want, since it doesn't exist
        internal class KeyValuePair
        {
            /// <summary>
            /// Holds the SPS code key, which btnOK_Click copies into SelectedStudyKeys.
            /// </summary>
            public decimal Key;
            public string Value;

            /// <summary>
            /// The ListBox shows and sorts items by this text. Equals is not overridden, so
            /// Items.Remove finds an item only when it is the same instance.
            /// </summary>
            public override string ToString()
            {
                return Value;
            }
        }
    }
}
