/*
 * Edits an organization-structure hierarchy: a tree browser on the left picks a row and the
 * right-hand panel edits that row through WinForms data bindings. Activating a node builds its
 * parent path, fills the two lookup combo boxes, rebinds every field to the new row and lists its
 * provider IDs, with mBlnLoadingData muting change handlers meanwhile. User edits write into the
 * shared dataset and raise FireDataChange, and leaving a node or saving first runs the text-box
 * validation. Save then tidies facility flags and zero lookup keys, sends the dataset to
 * RISDataStore, reloads that lookup table and reloads the active node.
 */
using Velneto.RISr2.Datastore.WebReference;
using ORG_STRUCTURERow = Velneto.RISr2.Datastore.WebReference.OrganizationStructure.ORG_STRUCTURERow;
using ORG_STRUCTURE_X_PROVIDER_IDRow = Velneto.RISr2.Datastore.WebReference.OrganizationStructure.ORG_STRUCTURE_X_PROVIDER_IDRow;
using OrgStructureDetails = Velneto.RISr2.Datastore.DSDetails.OrgStructure;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Base;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ProviderID;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.DSDetails;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;
using Infragistics.Win.UltraWinTree;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.OrgStructure
{
    public class OrgStructureMaintenanceForm : ContentAreaBase
    {
        /// <summary>
        /// Row of the active tree node; every binding, combo handler and provider-ID edit writes
        /// into it, so it must be set by node activation before any of those run.
        /// </summary>
        private ORG_STRUCTURERow mdrOrgStructure;
        private TextBox txtDescription;
        private Label lblDescription;
        private TextBox txtCode;
        private TextBox txtDestination;
        private TextBox txtStreet;
        private TextBox txtBuilding;
        private TextBox txtFloor;
        private TextBox txtCity;
        private TextBox txtProvince;
        private TextBox txtPostalCode;
        private Label lblCode;
        private Label lblFloor;
        private Label lblBuilding;
        private Label lblStreet;
        private Label lblOtherDestination;
        private Label lblCity;
        private Label lblProvince;
        private Label lblPostalCode;
        private SplitContainer splitContainer1;
        private BaseOrgStructureBrowser baseOrgStructureBrowser1;
        private ErrorProviderFixed errorProvider1;
        private CheckBox chkUseParentLocation;
        private Label label1;
        private CheckBox chkAllowOrder;
        private Label lblAllowOrder;
        private Label lblName;
        private TextBox txtFullName;
        private Panel pnlAddress;
        private CheckBox chkFacility;
        private Label label2;
        private ToolTip toolTip1;
        private Label label3;
        private ComboBox cbxFolderLocation;
        private Label label4;
        private ListBox listBoxProviderIDs;
        private Button btnProviderRemove;
        private Button btnProviderAdd;
        private ComboBox cbxCertificateNumber;
        private Label label8;
        private Label label5;
        private Label label7;
        private Label label6;
        private CheckBox chkAllowProtocols;
        private Label lblAllowProtocols;

        /// <summary>
        /// List entry pairing a join-row key with its display text; the list box shows ToString, so
        /// the key travels with the item for removal.
        /// </summary>
        private struct ProviderIDListBoxItem
        {
            public decimal OrgStructureXProviderIDKey;
            public string DisplayText;

            public override string ToString()
            {
                return DisplayText;
            }
        }

        /// <summary>
        /// True while a node's data is being bound, so change handlers skip validation and
        /// FireDataChange for values the code itself pushes in.
        /// </summary>
        private bool mBlnLoadingData = false;

        /// <summary>
        /// True while ClearFields empties controls, muting the same handlers as mBlnLoadingData.
        /// </summary>
        private bool mBlnClearFields = false;

        /// <summary>
        /// Code value as it stood before the latest edit, used to tell whether the display path
        /// still follows the automatically built form.
        /// </summary>
        private string sCodeChangeTrackingValues = "";

        /// <summary>
        /// Lookup datasets for the two combo boxes, kept for the life of the form and filled from
        /// the store only when empty.
        /// </summary>
        private PatientFolderLocation folderLocations = new PatientFolderLocation();
        private CertificationNumber certificationNumbers = new CertificationNumber();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// ShowInSolutionExplorer is set after InitializeComponent, so false replaces the true the
        /// designer code assigns.
        /// </summary>
        public OrgStructureMaintenanceForm()
        {
            Logger.Log(101040, "Load Start: " + DateTime.Today.TimeOfDay);
            InitializeComponent();
            ShowInSolutionExplorer = false;
        }

        /// <summary>
        /// Writes the chosen folder location key straight into the active row; a selected value of
        /// 5 becomes 5m. Ignored while loading or clearing.
        /// </summary>
        private void cbxFolderLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Abort if we are loading data
            if (mBlnLoadingData || mBlnClearFields)
                return;

            ComboBox wInput = (ComboBox)sender;
            mdrOrgStructure.DEFAULT_FOLDER_LOCATION_KEY = Convert.ToDecimal(wInput.SelectedValue.ToString());
            FireDataChange();

        }

        /// <summary>
        /// Same pattern as the folder location handler, for the certification number key.
        /// </summary>
        private void cbxCertificateNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Abort if we are loading data
            if (mBlnLoadingData || mBlnClearFields)
                return;

            ComboBox wInput = (ComboBox)sender;
            mdrOrgStructure.CERTIFICATION_NUMBER_KEY = Convert.ToDecimal(wInput.SelectedValue.ToString());
            FireDataChange();

        }


        /// <summary>
        /// Checked disables the whole address panel; unchecked re-enables the panel and each
        /// control inside it, since disabling elsewhere may have switched children off one by one.
        /// </summary>
        private void chkUseParentLocation_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUseParentLocation.Checked)
            {
                pnlAddress.Enabled = false;
            }
            else
            {
                pnlAddress.Enabled = true;
                foreach (Control output in pnlAddress.Controls)
                    output.Enabled = true;
            }
        }

        #region Overridden Methods


        /// <summary>
        /// Returns false without saving when any text box fails validation, leaving the error marks
        /// in place. Bindings are detached before the dataset is touched so later row changes do
        /// not flow back into the controls.
        /// </summary>
        public override bool Save()
        {
            Logger.Log(101042);
            if (ValidateTextBoxes())
            {
                ClearBindings(splitContainer1.Panel2);

                // Must run before the update so the stored rows keep facility flags only on the
                // topmost facility of each branch.
                ClearAllFacilityFlagsFromChildrenOfFacilities();

                //Sets DEFAULT_FOLDER_LOCATION_KEY to NULL if we have an empty string--ie User Blank Choice from dropdown Menu
                foreach (ORG_STRUCTURERow wRow in baseOrgStructureBrowser1.OrgStructureDataset.ORG_STRUCTURE.Rows)
                {
                    // BindControls writes 0 for a blank lookup key so the combo binding has a
                    // value; here 0 goes back to DBNull before saving.
                    if (wRow.RowState != DataRowState.Deleted && !wRow.IsDEFAULT_FOLDER_LOCATION_KEYNull() && wRow.DEFAULT_FOLDER_LOCATION_KEY == 0)
                        wRow[baseOrgStructureBrowser1.OrgStructureDataset.ORG_STRUCTURE.DEFAULT_FOLDER_LOCATION_KEYColumn.ColumnName] = DBNull.Value;
                }

                //Sets CERTIFICATION_NUMBER_KEY to NULL if we have an empty string--ie User Blank Choice from dropdown Menu
                foreach (ORG_STRUCTURERow wRow in baseOrgStructureBrowser1.OrgStructureDataset.ORG_STRUCTURE.Rows)
                {
                    // Same 0-to-DBNull rule for the certification number key.
                    if (wRow.RowState != DataRowState.Deleted && !wRow.IsCERTIFICATION_NUMBER_KEYNull() && wRow.CERTIFICATION_NUMBER_KEY == 0)
                        wRow[baseOrgStructureBrowser1.OrgStructureDataset.ORG_STRUCTURE.CERTIFICATION_NUMBER_KEYColumn.ColumnName] = DBNull.Value;
                }

                
                // Persists the dataset; the lookup table is then cleared and reloaded so other
                // lookups see the edited structure.
                RISDataStore.getInstance().updateLookupTable(baseOrgStructureBrowser1.OrgStructureDataset);

                //Clear out the OrgStruct lookup table and reload it because we've made UI changes to the Org Structure and need to
                // refresh our abilities to look them up.  We can't refresh the whole thing like we can in Login because if
                // we don't keep the active node for any length of time, we don't save any edited data
                RISDataStore.getInstance().clearLookupTable(baseOrgStructureBrowser1.OrgStructureDataset.DataSetName);
                RISDataStore.getInstance().loadLookupTable(baseOrgStructureBrowser1.OrgStructureDataset);
                // Reloads the current node so the editor is rebound after the bindings were
                // cleared above.
                baseOrgStructureBrowser1.ReloadActiveNode();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any live row with a facility ancestor gets FACILITY_FLAG "N"; the flag is only written
        /// when it differs, so unchanged rows are not marked modified.
        /// </summary>
        private void ClearAllFacilityFlagsFromChildrenOfFacilities()
        {
            foreach (ORG_STRUCTURERow wOrgStructureRow in baseOrgStructureBrowser1.OrgStructureDataset.ORG_STRUCTURE.Rows)
                if (wOrgStructureRow.RowState != DataRowState.Deleted)
                    if (GetParentFacility(wOrgStructureRow.ORG_STRUCTURE_KEY) != null)
                        if (wOrgStructureRow.FACILITY_FLAG != "N")
                            wOrgStructureRow.FACILITY_FLAG = "N";
        }


        /// <summary>
        /// Walks up the parent chain, excluding the starting row, and returns the nearest ancestor
        /// whose FACILITY_FLAG is "Y", or null on reaching a root. Example: A(Y) &gt; B(N) &gt; C;
        /// for C it checks B, recurses on B, then finds A and returns it.
        /// </summary>
        private ORG_STRUCTURERow GetParentFacility(decimal orgKey)
        {
            ORG_STRUCTURERow wParentOrgStructureRow = baseOrgStructureBrowser1.OrgStructureDataset.ORG_STRUCTURE.FindByORG_STRUCTURE_KEY(orgKey);
            if (wParentOrgStructureRow.IsPARENT_ORG_STRUCTURE_KEYNull())
                return null;

            wParentOrgStructureRow = baseOrgStructureBrowser1.OrgStructureDataset.ORG_STRUCTURE.FindByORG_STRUCTURE_KEY(wParentOrgStructureRow.PARENT_ORG_STRUCTURE_KEY);

            if (wParentOrgStructureRow.FACILITY_FLAG == "Y")
                return wParentOrgStructureRow;
            else
                return GetParentFacility(wParentOrgStructureRow.ORG_STRUCTURE_KEY);
        }                   

        /// <summary>
        /// Ignores fileName and returns a fresh form; all data comes from the tree browser's
        /// dataset.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            return new OrgStructureMaintenanceForm();
        }

        #endregion

        #region Binding & Field Clearing

        /// <summary>
        /// Unbinds the editor controls so they stop reading from and writing to the previously
        /// active row before a new row is bound or the dataset is saved.
        /// </summary>
        private void ClearBindings(SplitterPanel splitterPanel)
        {
            foreach (Control output in ControlHelper.GetControls(splitterPanel))
            {
                // Mono leaves a cleared binding attached to its control, still writing to its old row.
                foreach (Binding binding in output.DataBindings)
                    binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                // Only text box, check box and combo box bindings are removed; bindings on other
                // control types stay but no longer update their source.
                if (output is TextBox)
                    output.DataBindings.Clear();
                if (output is CheckBox)
                    output.DataBindings.Clear();
                if (output is ComboBox)
                    output.DataBindings.Clear();
            }
        }


        /// <summary>
        /// Empties text boxes and list boxes and unchecks and disables check boxes among the
        /// panel's direct children, clearing their error marks; controls inside pnlAddress and the
        /// combo boxes are not visited. The flag stops the resulting change events from marking
        /// data dirty.
        /// </summary>
        private void ClearFields(SplitterPanel splitterPanel)
        {
            mBlnClearFields = true;
            foreach (Control output in splitterPanel.Controls)
            {
                errorProvider1.SetError(output, "");
                if (output is TextBox)
                {
                    ((TextBox)output).Clear();
                }
                else if (output is CheckBox)
                {
                    ((CheckBox)output).Checked = false;
                    ((CheckBox)output).Enabled = false;
                }
                else if (output is ListBox)
                {
                    ((ListBox)output).Items.Clear();
                }
            }
            mBlnClearFields = false;
        }

        /// <summary>
        /// Revalidates the edited box and marks data changed. For the code box it renames the tree
        /// node and, if the display path still equals parent path plus the old code, rebuilds it:
        /// parent "/HOSP/RAD", old code "CT", path "/HOSP/RAD/CT"; typing "CT1" gives
        /// "/HOSP/RAD/CT1".
        /// </summary>
        private void txtBox_TextChanged(object sender, EventArgs e)
        {
            // Abort if we are loading data
            if (mBlnLoadingData || mBlnClearFields)
                return;

            ValidateTextBox(sender as TextBox);
            FireDataChange();

            if ((sender is TextBox) && (((TextBox)sender).Name == txtCode.Name))
            {
                baseOrgStructureBrowser1.ActiveNode.Text = ((TextBox)sender).Text;

                //using "/" in lblName here to separate node paths - this box isn't user-edittable so shouldn't cause any problems
                if (baseOrgStructureBrowser1.sParentNodes != "" || baseOrgStructureBrowser1.ActiveNode.Parent == null)
                {
                    if (txtFullName.Text == baseOrgStructureBrowser1.sParentNodes + "/" + sCodeChangeTrackingValues)
                    {
                        txtFullName.Text = baseOrgStructureBrowser1.sParentNodes + "/" + txtCode.Text;
                        mdrOrgStructure.DISPLAY_PATH_NAME = txtFullName.Text;
                    }
                }

                // Record the new code so the next keystroke compares against it.
                sCodeChangeTrackingValues = txtCode.Text;
            }

            // Node caption is the code plus the description in parentheses when the description is
            // not blank: code "CT", description "Scanner" gives "CT(Scanner)". This overwrites the
            // caption set in the block above.
            if ((sender is TextBox) && ((((TextBox)sender).Name == txtCode.Name) || (((TextBox)sender).Name == txtDescription.Name)))
            {
                baseOrgStructureBrowser1.ActiveNode.Text = txtCode.Text;

                if (txtDescription.Text.Trim() != "")
                    baseOrgStructureBrowser1.ActiveNode.Text = baseOrgStructureBrowser1.ActiveNode.Text + "(" + txtDescription.Text + ")";
            }
        }

        /// <summary>
        /// Shared handler for check boxes wired in the designer; only marks data changed outside
        /// loading and clearing.
        /// </summary>
        private void field_ValueChanged(object sender, EventArgs e)
        {
            // Abort if we are loading data
            if (mBlnLoadingData || mBlnClearFields)
                return;
            FireDataChange();
        }

        /// <summary>
        /// Enables only the panel's direct children; controls inside pnlAddress follow the panel's
        /// own Enabled state.
        /// </summary>
        private void EnableFields(SplitterPanel splitterPanel)
        {
            foreach (Control output in splitterPanel.Controls)
            {
                output.Enabled = true;
            }
        }

        /// <summary>
        /// Mirror of EnableFields, used after the active row is deleted.
        /// </summary>
        private void DisableFields(SplitterPanel splitterPanel)
        {
            foreach (Control output in splitterPanel.Controls)
            {
                output.Enabled = false;
            }
        }

        /// <summary>
        /// Binds each editor control to columns of the given row. Address string columns that are
        /// null are set to "" first, which modifies the row, and null or zero lookup keys are set
        /// to 0 so the combo SelectedValue binding has a value; Save reverses the 0 case.
        /// </summary>
        private void BindControls(ORG_STRUCTURERow aOrgStructureRow)
        {
            ClearBindings(splitContainer1.Panel2);

                // Resetting to unchecked and calling the handler re-enables the address panel; the
                // binding added below then sets the real value, and the CheckedChanged handler
                // added in Load disables the panel again if needed.
                chkUseParentLocation.Checked = false;
                chkUseParentLocation_CheckedChanged(null, null);

            txtCode.DataBindings.Add
                ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.CODEColumn.ColumnName);

            txtFullName.DataBindings.Add
                ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.DISPLAY_PATH_NAMEColumn.ColumnName);

            txtDescription.DataBindings.Add
                ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.DESCRIPTIONColumn.ColumnName);

            //FLOOR
            if (aOrgStructureRow.IsFLOORNull())
            {
                aOrgStructureRow.FLOOR = "";
                txtFloor.DataBindings.Add
                    ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.FLOORColumn.ColumnName);
            }
            else
            {
                txtFloor.DataBindings.Add
                       ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.FLOORColumn.ColumnName);
            }

            //BUILDING
            if (aOrgStructureRow.IsBUILDINGNull())
            {
                aOrgStructureRow.BUILDING = "";
                txtBuilding.DataBindings.Add
                    ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.BUILDINGColumn.ColumnName);
            }
            else
            {
                txtBuilding.DataBindings.Add
                        ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.BUILDINGColumn.ColumnName);
            }

            //STREET
            if (aOrgStructureRow.IsSTREET_ADDRESSNull())
            {
                aOrgStructureRow.STREET_ADDRESS = "";
                txtStreet.DataBindings.Add
                    ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.STREET_ADDRESSColumn.ColumnName);
            }
            else
            {
                txtStreet.DataBindings.Add
                        ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.STREET_ADDRESSColumn.ColumnName);
            }

            //OTHER_DESTINATION
            if (aOrgStructureRow.IsOTHER_DESTINATIONNull())
            {
                aOrgStructureRow.OTHER_DESTINATION = "";
                txtDestination.DataBindings.Add
                    ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.OTHER_DESTINATIONColumn.ColumnName);
            }
            else
            {
                txtDestination.DataBindings.Add
                        ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.OTHER_DESTINATIONColumn.ColumnName);
            }

            //CITY
            if (aOrgStructureRow.IsCITYNull())
            {
                aOrgStructureRow.CITY = "";
                txtCity.DataBindings.Add
                    ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.CITYColumn.ColumnName);
            }
            else
            {
                txtCity.DataBindings.Add
                        ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.CITYColumn.ColumnName);
            }


            //PROVINCE
            if (aOrgStructureRow.IsPROVINCENull())
            {
                aOrgStructureRow.PROVINCE = "";
                txtProvince.DataBindings.Add
                    ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.PROVINCEColumn.ColumnName);
            }
            else
            {
                txtProvince.DataBindings.Add
                        ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.PROVINCEColumn.ColumnName);
            }

            //POSTAL CODE
            if (aOrgStructureRow.IsPOSTAL_CODENull())
            {
                aOrgStructureRow.POSTAL_CODE = "";
                txtPostalCode.DataBindings.Add
                    ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.POSTAL_CODEColumn.ColumnName);
            }
            else
            {
                txtPostalCode.DataBindings.Add
                        ("Text", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.POSTAL_CODEColumn.ColumnName);
            }


            //DEFAULT_FOLDER_LOCATION_KEY 
            if (aOrgStructureRow.IsDEFAULT_FOLDER_LOCATION_KEYNull() || aOrgStructureRow.DEFAULT_FOLDER_LOCATION_KEY == 0)
            {
                aOrgStructureRow.DEFAULT_FOLDER_LOCATION_KEY = (decimal)0;
                cbxFolderLocation.DataBindings.Add
                    ("SelectedValue", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.DEFAULT_FOLDER_LOCATION_KEYColumn.ColumnName);                
            }
            else
            {
                cbxFolderLocation.DataBindings.Add
                        ("SelectedValue", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.DEFAULT_FOLDER_LOCATION_KEYColumn.ColumnName);
            }

            //ALLOW_PROTOCOLS
            Binding wProtocolBinding = new Binding("Checked", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.ALLOW_PROTOCOLSColumn.ColumnName);
            // Removing before adding keeps one Format and one Parse handler each; the converters
            // map the "Y"/"N" column to the check box's bool.
            wProtocolBinding.Format -= new ConvertEventHandler(chkUseParentBinding_Format);
            wProtocolBinding.Parse -= new ConvertEventHandler(chkUseParentBinding_Parse);
            wProtocolBinding.Format += new ConvertEventHandler(chkUseParentBinding_Format);
            wProtocolBinding.Parse += new ConvertEventHandler(chkUseParentBinding_Parse);
            // A null column shows as unchecked; the same NullValue is used for orders and facility
            // but not for use-parent-location.
            wProtocolBinding.NullValue = "N";
            chkAllowProtocols.DataBindings.Add(wProtocolBinding);

            //CERTIFICATION_NUMBER_KEY 
            if (aOrgStructureRow.IsCERTIFICATION_NUMBER_KEYNull() || aOrgStructureRow.CERTIFICATION_NUMBER_KEY == 0)
            {
                aOrgStructureRow.CERTIFICATION_NUMBER_KEY = (decimal)0;
                cbxCertificateNumber.DataBindings.Add
                    ("SelectedValue", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.CERTIFICATION_NUMBER_KEYColumn.ColumnName);
            }
            else
            {
                cbxCertificateNumber.DataBindings.Add
                        ("SelectedValue", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.CERTIFICATION_NUMBER_KEYColumn.ColumnName);
            }

            //USE_PARENT_LOCATION
            Binding wUseParentBinding = new Binding("Checked", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.USE_PARENT_LOCATIONColumn.ColumnName);
            wUseParentBinding.Format -= new ConvertEventHandler(chkUseParentBinding_Format);
            wUseParentBinding.Parse -= new ConvertEventHandler(chkUseParentBinding_Parse);
            wUseParentBinding.Format += new ConvertEventHandler(chkUseParentBinding_Format);
            wUseParentBinding.Parse += new ConvertEventHandler(chkUseParentBinding_Parse);
            chkUseParentLocation.DataBindings.Add(wUseParentBinding);


            //ALLOW_ORDER
            Binding wOrderBinding = new Binding("Checked", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.ALLOW_ORDERSColumn.ColumnName);
            wOrderBinding.Format -= new ConvertEventHandler(chkUseParentBinding_Format);
            wOrderBinding.Parse -= new ConvertEventHandler(chkUseParentBinding_Parse);
            wOrderBinding.Format += new ConvertEventHandler(chkUseParentBinding_Format);
            wOrderBinding.Parse += new ConvertEventHandler(chkUseParentBinding_Parse);
            wOrderBinding.NullValue = "N";
            chkAllowOrder.DataBindings.Add(wOrderBinding);


            #region STORE VALUES TO FIND EASIER, INSTEAD OF TYPING IN EACH TIME

            // Tags hold column names; ValidateTextBox reads them to find the column's nullability,
            // uniqueness and whether it is CODE, so every validated text box needs its tag set
            // here.
            txtCode.Tag = OrgStructureDetails.ORG_STRUCTURE.CODEColumn.ColumnName;
            txtFullName.Tag = OrgStructureDetails.ORG_STRUCTURE.DISPLAY_PATH_NAMEColumn.ColumnName;
            txtDescription.Tag = OrgStructureDetails.ORG_STRUCTURE.DESCRIPTIONColumn.ColumnName;
            txtFloor.Tag = OrgStructureDetails.ORG_STRUCTURE.FLOORColumn.ColumnName;
            txtBuilding.Tag = OrgStructureDetails.ORG_STRUCTURE.BUILDINGColumn.ColumnName;
            txtStreet.Tag = OrgStructureDetails.ORG_STRUCTURE.STREET_ADDRESSColumn.ColumnName;
            txtDestination.Tag = OrgStructureDetails.ORG_STRUCTURE.OTHER_DESTINATIONColumn.ColumnName;
            txtCity.Tag = OrgStructureDetails.ORG_STRUCTURE.CITYColumn.ColumnName;
            txtProvince.Tag = OrgStructureDetails.ORG_STRUCTURE.PROVINCEColumn.ColumnName;
            txtPostalCode.Tag = OrgStructureDetails.ORG_STRUCTURE.POSTAL_CODEColumn.ColumnName;
            chkUseParentLocation.Tag = OrgStructureDetails.ORG_STRUCTURE.USE_PARENT_LOCATIONColumn.ColumnName;
            chkFacility.Tag = OrgStructureDetails.ORG_STRUCTURE.FACILITY_FLAGColumn.ColumnName;
            cbxFolderLocation.Tag = OrgStructureDetails.ORG_STRUCTURE.DEFAULT_FOLDER_LOCATION_KEYColumn.ColumnName;
            cbxCertificateNumber.Tag = OrgStructureDetails.ORG_STRUCTURE.CERTIFICATION_NUMBER_KEYColumn.ColumnName;
            chkAllowProtocols.Tag = OrgStructureDetails.ORG_STRUCTURE.ALLOW_PROTOCOLSColumn.ColumnName;

            #endregion

            #region BIND FACILITY FLAG

            //Bind the facility flag to the check box if there isn't a higher level parent org structure that is already a facility
            if (GetParentFacility(aOrgStructureRow.ORG_STRUCTURE_KEY) == null)
            {
                chkFacility.Enabled = true;
                Binding wFacilityBinding = new Binding("Checked", aOrgStructureRow, OrgStructureDetails.ORG_STRUCTURE.FACILITY_FLAGColumn.ColumnName);
                wFacilityBinding.Format -= new ConvertEventHandler(chkUseParentBinding_Format);
                wFacilityBinding.Parse -= new ConvertEventHandler(chkUseParentBinding_Parse);
                wFacilityBinding.Format += new ConvertEventHandler(chkUseParentBinding_Format);
                wFacilityBinding.Parse += new ConvertEventHandler(chkUseParentBinding_Parse);
                wFacilityBinding.NullValue = "N";
                chkFacility.DataBindings.Add(wFacilityBinding);
            }
            else
            {
                //make sure the facility checkbox is unchecked otherwise its value won't be saved to the database upon changes
                chkFacility.Checked = false;
                chkFacility.Enabled = false;
            }
            #endregion
        }


        /// <summary>
        /// Runs when a bound check box writes back to its row: marks data changed and turns true
        /// into "Y" and false into "N" for string columns.
        /// </summary>
        private void chkUseParentBinding_Parse(object sender, ConvertEventArgs e)
        {
            FireDataChange();
            if (e.DesiredType == typeof(string))
            {
                if ((bool)e.Value)
                {
                    e.Value = "Y";
                }
                else if (!(bool)e.Value)
                {
                    e.Value = "N";
                }
                else
                {
                }
            }

        }

        /// <summary>
        /// Runs when a row value is shown in a check box: "Y" becomes true, "N" becomes false, and
        /// any other value is passed through unchanged.
        /// </summary>
        private void chkUseParentBinding_Format(object sender, ConvertEventArgs e)
        {
            if (e.DesiredType == typeof(bool))
            {
                if (e.Value.ToString() == "Y")
                {
                    e.Value = true;
                }
                else if (e.Value.ToString() == "N")
                {
                    e.Value = false;
                }
                else
                {
                }
            }
        }


        #endregion

        #region Org Structure Events

        //Store the ORG_STRUCTURE row for later saving
        private void baseOrgStructureBrowser1_OrgNodeActivated(object sender, NodeEventArgs e)
        {
            // Save the datasource instance
            OrganizationStructure wOrgStructure = baseOrgStructureBrowser1.OrgStructureDataset;
            // Keeps the newly active row for the handlers and for Save.
            mdrOrgStructure = baseOrgStructureBrowser1.ActiveDatarow as OrganizationStructure.ORG_STRUCTURERow;

            //Building a /parent/path/ by walking up the folder tree.  
            baseOrgStructureBrowser1.sParentNodes = "";
            // Prepends each ancestor's code while walking up, so a node under HOSP > RAD gets
            // sParentNodes "/HOSP/RAD"; a root node keeps "".
            UltraTreeNode wParentNode = baseOrgStructureBrowser1.ActiveNode.Parent;
            while (wParentNode != null)
            {
                ORG_STRUCTURERow wTempOrgRow = baseOrgStructureBrowser1.OrgStructureDataset.ORG_STRUCTURE.FindByORG_STRUCTURE_KEY(((TreeNodeInfo)wParentNode.Tag).Key);
                baseOrgStructureBrowser1.sParentNodes = "/" + wTempOrgRow.CODE + baseOrgStructureBrowser1.sParentNodes;
                wParentNode = wParentNode.Parent;
            }

            // Set before any control is filled so their change handlers do nothing; the finally
            // block clears it even if binding throws.
            mBlnLoadingData = true;
            try
            {
                // Default Folder Location Binding
                if (folderLocations.PATIENT_FOLDER_LOCATION.Rows.Count < 1)
                    RISDataStore.getInstance().loadLookupTable(folderLocations);
                // Combo data sources are assigned before BindControls so the SelectedValue
                // bindings match against loaded items.
                cbxFolderLocation.DataSource = folderLocations.PATIENT_FOLDER_LOCATION;
                cbxFolderLocation.DisplayMember = folderLocations.PATIENT_FOLDER_LOCATION.DESCRIPTIONColumn.ColumnName;
                cbxFolderLocation.ValueMember = folderLocations.PATIENT_FOLDER_LOCATION.PATIENT_FOLDER_LOCATION_KEYColumn.ColumnName;


                // Certificate Number Binding
                if (certificationNumbers.CERTIFICATION_NUMBER.Rows.Count < 1)
                    RISDataStore.getInstance().loadLookupTable(certificationNumbers);
                cbxCertificateNumber.DataSource = certificationNumbers.CERTIFICATION_NUMBER;
                cbxCertificateNumber.DisplayMember = certificationNumbers.CERTIFICATION_NUMBER.CERTIFICATION_NUMBERColumn.ColumnName;
                cbxCertificateNumber.ValueMember = certificationNumbers.CERTIFICATION_NUMBER.CERTIFICATION_NUMBER_KEYColumn.ColumnName;


                // Bind the fields
                EnableFields(splitContainer1.Panel2);
                // Fields are enabled before binding because BindControls may disable the facility
                // check box, which must win.
                BindControls(mdrOrgStructure);

                // Rebuilds the provider ID list for the new row.
                PopulateProviderIDListBox(mdrOrgStructure);
            }
            finally
            {
                // We are is loaded - resume data delta
                mBlnLoadingData = false;
            }

            //make sure track the code given that we may not get a TextChanged event when naivgating away from there

            sCodeChangeTrackingValues = txtCode.Text;

        }


        /// <summary>
        /// After a delete there is no row to edit, so fields are cleared and disabled and the
        /// deletion is flagged as an unsaved change.
        /// </summary>
        private void baseOrgStructureBrowser1_OrgRowDeleted(object sender, EventArgs e)
        {
            Logger.Log(101043);
            ClearFields(splitContainer1.Panel2);
            FireDataChange();
            DisableFields(splitContainer1.Panel2);
        }

        /// <summary>
        /// Flags the new row as unsaved and puts the cursor in the code box, the field that names
        /// the node.
        /// </summary>
        private void baseOrgStructureBrowser1_OrgRowAdded(object sender, NodeEventArgs e)
        {
            Logger.Log(101044);
            FireDataChange();
            txtCode.Focus();
        }

        /// <summary>
        /// Text box lengths follow the dataset column MaxLength values. The use-parent handler is
        /// added here next to the designer's field_ValueChanged, and the combo handlers are
        /// attached only after the folder lookup is loaded.
        /// </summary>
        private void OrgStructureMaintenanceForm_Load(object sender, EventArgs e)
        {
            txtCode.MaxLength = OrgStructureDetails.ORG_STRUCTURE.CODEColumn.MaxLength;
            txtDescription.MaxLength = OrgStructureDetails.ORG_STRUCTURE.DESCRIPTIONColumn.MaxLength;
            txtFloor.MaxLength = OrgStructureDetails.ORG_STRUCTURE.FLOORColumn.MaxLength;
            txtBuilding.MaxLength = OrgStructureDetails.ORG_STRUCTURE.BUILDINGColumn.MaxLength;
            txtStreet.MaxLength = OrgStructureDetails.ORG_STRUCTURE.STREET_ADDRESSColumn.MaxLength;
            txtDestination.MaxLength = OrgStructureDetails.ORG_STRUCTURE.OTHER_DESTINATIONColumn.MaxLength;
            txtCity.MaxLength = OrgStructureDetails.ORG_STRUCTURE.CITYColumn.MaxLength;
            txtProvince.MaxLength = OrgStructureDetails.ORG_STRUCTURE.PROVINCEColumn.MaxLength;
            txtPostalCode.MaxLength = OrgStructureDetails.ORG_STRUCTURE.POSTAL_CODEColumn.MaxLength;

            ParentChanged += new EventHandler(OrgStructureMaintenanceForm_ParentChanged);

            chkUseParentLocation.CheckedChanged += new EventHandler(chkUseParentLocation_CheckedChanged);

            // Bind Data to PatientFolderLocation Lookup here in order to avoid NullRef Exception when loading orgstructure below
            RISDataStore.getInstance().loadLookupTable(folderLocations);
            cbxFolderLocation.SelectedIndexChanged += new EventHandler(cbxFolderLocation_SelectedIndexChanged);

            cbxCertificateNumber.SelectedIndexChanged += new EventHandler(cbxCertificateNumber_SelectedIndexChanged);

            Logger.Log(101041, "Load End: " + DateTime.Today.TimeOfDay);
        }

        /// <summary>
        /// Any change of parent container detaches the bindings from the active row.
        /// </summary>
        private void OrgStructureMaintenanceForm_ParentChanged(object sender, EventArgs e)
        {
            ClearBindings(splitContainer1.Panel2);
        }

        #endregion

        #region Field Validation

        /// <summary>
        /// Checks every enabled text box among the panel's direct children without stopping at the
        /// first failure, so each gets its error mark; boxes inside pnlAddress are not reached.
        /// </summary>
        private bool ValidateTextBoxes()
        {
            bool wValidatedAllTextBoxes = true;
            foreach (Control output in splitContainer1.Panel2.Controls)
            {
                if (output is TextBox)
                    if (output.Enabled)
                        if (!ValidateTextBox(output as TextBox))
                            wValidatedAllTextBoxes = false; ;
            }

            return wValidatedAllTextBoxes;
        }

        /// <summary>
        /// Runs up to three checks driven by the box's column tag and sets or clears a translated
        /// error message for each. A passing check clears the error only if it currently shows that
        /// same message, so a failure from another check stays visible.
        /// </summary>
        private bool ValidateTextBox(TextBox aTextBox)
        {
            // Add any new error messages to catch the nonnullable validations
            bool wValidated = true;
            OrganizationStructure wOrgStructure = baseOrgStructureBrowser1.OrgStructureDataset;


            // Grab the field from the TextBox tag to see if we're on nullable                                       
            if ((wOrgStructure.ORG_STRUCTURE.Columns[aTextBox.Tag.ToString()].AllowDBNull == false) || aTextBox.Name == "txtCode")
            {
                string wMandatoryErrMsg = GUIIntercept.ApplyTranslation("This is a mandatory field", true);
                if (ValidateMandatoryField(aTextBox))
                {
                    if (errorProvider1.GetError(aTextBox) == wMandatoryErrMsg)
                        errorProvider1.SetError(aTextBox, "");
                }
                else
                {
                    errorProvider1.SetError(aTextBox, wMandatoryErrMsg);
                    wValidated = false;
                }
            }

            // Grab the field from the TextBox tag to see if it's unique
            if (wOrgStructure.ORG_STRUCTURE.Columns[aTextBox.Tag.ToString()].Unique)
            {
                string wUniqueErrMsg = GUIIntercept.ApplyTranslation("This value must be unique", true);
                if (ValidateUniqueField(aTextBox))
                {
                    if (errorProvider1.GetError(aTextBox) == wUniqueErrMsg)
                        errorProvider1.SetError(aTextBox, "");
                }
                else
                {
                    errorProvider1.SetError(aTextBox, wUniqueErrMsg);
                    wValidated = false;
                }
            }

            // CODE also has to be unique among siblings, checked separately from the column-wide
            // Unique rule.
            if (aTextBox.Tag.ToString() == "CODE")
            {
                string wCodeErrMsg = GUIIntercept.ApplyTranslation("This value must be unique at this Org. Structure level", true);
                if (ValidateCodeFieldUniqueness(aTextBox))
                {
                    if (errorProvider1.GetError(aTextBox) == wCodeErrMsg)
                        errorProvider1.SetError(aTextBox, "");
                }
                else
                {
                    errorProvider1.SetError(aTextBox, wCodeErrMsg);
                    wValidated = false;
                }
            }

            return wValidated;

        }



        /// <summary>
        /// Returns false when a live row other than the active one has the same code
        /// case-insensitively, compared with the trimmed input, and shares the active node's
        /// parent. Root-level nodes always pass. Example: RAD already has child "CT"; typing " ct "
        /// under RAD fails, under another parent it passes.
        /// </summary>
        private bool ValidateCodeFieldUniqueness(TextBox aTextBox)
        {
            bool wIsUnique = true;
            //When we are modifying a record, make sure that it becomes unique by EXCLUDING
            //itself from the validation, otherwise we would always be not unique, because we would always be comparing
            //ourselves
            //Loop through ORG_STRUCTURE and if we hit ourselves, continue loop and don't worry about same names
            foreach (OrganizationStructure.ORG_STRUCTURERow wOrgStructureDataRow in baseOrgStructureBrowser1.OrgStructureDataset.ORG_STRUCTURE)
            {
                // Deleted rows cannot be read by column in their current version, so they are
                // skipped.
                if (wOrgStructureDataRow.RowState == DataRowState.Deleted)
                    continue;

                //Get the value of the object from our actual datarow.
                string wCompareText = (wOrgStructureDataRow[aTextBox.Tag.ToString()].ToString() == DBNull.Value.ToString() ? DBNull.Value.ToString() : wOrgStructureDataRow[aTextBox.Tag.ToString()].ToString());

                //Compare the two values
                if (wCompareText.ToUpper() == aTextBox.Text.Trim().ToUpper())
                {
                    //If we've gotten here, we've found a possible accidental naming conflict.
                    // This is realized IFF:
                    // 1)you have the same display name and path anywhere in the structure and are ready to save, which has to be unique OR
                    // 2)you have the same code at the same level in the structure (because CODE is what makes up the path AND there's needs to be uniqueness at the same level)

                    //We need to compare against the current active node to make sure that we aren't comparing our current node being edited with the one
                    //..that lives in the data structure. By comparing keys.
                    if (wOrgStructureDataRow.ORG_STRUCTURE_KEY != ((TreeNodeInfo)baseOrgStructureBrowser1.ActiveNode.Tag).Key)
                    {
                        //If we have no parent, can't possibly be a conflict since we're at the ROOT level which is unique
                        if (baseOrgStructureBrowser1.ActiveNode.Parent != null)
                        {
                            //If we do have a parent we need to compare it to the parent we have also found
                            // if they are the same PARENT and equal, we need to fail because we have a naming conflict at the same level
                            // if they are diff or the parent is null, we're done because they we are at different levels
                            // and we're going to combine display path name later when being presented on the UI like C:/code but not C:(text)

                            if (!wOrgStructureDataRow.IsPARENT_ORG_STRUCTURE_KEYNull() &&
                                ((TreeNodeInfo)baseOrgStructureBrowser1.ActiveNode.Parent.Tag).Key == wOrgStructureDataRow.PARENT_ORG_STRUCTURE_KEY)
                            {
                                // First sibling conflict is enough; the loop stops.
                                wIsUnique = false;
                                break;
                            }

                        }
                        //We move on if we haven't hit the active node, because we're valiating to make sure the value we're physically
                        // already validated is unique to the whole structure, we don't need to do anything at this point
                    }
                    //Whe we hit the active node, we fall out, because we don't care if the data we're using compares to itself
                    // and need to move onto the next Datarow.

                }
            }

            return wIsUnique;
        }

        /// <summary>
        /// Mandatory means at least one non-whitespace character.
        /// </summary>
        private bool ValidateMandatoryField(Control wTextBox)
        {
            if (wTextBox.Text.Trim() == "") return false;
            return true;
        }

        /// <summary>
        /// Returns false on the first row whose value, converted to text, equals the trimmed input
        /// ignoring case; rows are not filtered by state or key.
        /// </summary>
        private bool ValidateUniqueField(Control wTextBox)
        {
            bool wIsUnique = true;
            foreach (OrganizationStructure.ORG_STRUCTURERow wOrgStructureDataRow in baseOrgStructureBrowser1.OrgStructureDataset.ORG_STRUCTURE)
            {
                //Get the value of the object from our actual datarow.
                string wCompareText = (wOrgStructureDataRow[wTextBox.Tag.ToString()] == (object)DBNull.Value.ToString() ? DBNull.Value.ToString() : wOrgStructureDataRow[wTextBox.Tag.ToString()].ToString());

                //Compare the two values
                if (wCompareText.ToUpper() == wTextBox.Text.Trim().ToUpper())
                {
                    wIsUnique = false;
                    break;
                }
            }

            return wIsUnique;
        }

        /// <summary>
        /// Call back to validate fields before node changes.
        /// </summary>
        private void baseOrgStructureBrowser1_BeforeNodeActivated(object sender, CancelableNodeEventArgs e)
        {
            //Falling out means validation has failed, we need to block the activation from occuring
            // until we get the error fixed.
            if (!ValidateTextBoxes())
                e.Cancel = true;
        }

        #endregion

        #region ProviderIDs

        /*
         * Event handler for the add button used for selecting and adding
         * provider IDs to this org structure
         */
        private void btnProviderAdd_Click(object sender, EventArgs e)
        {
            // Make a list of the current org structure's provider ID keys
            List<decimal> orgStructureProviderIDKeys = new List<decimal>();
            ORG_STRUCTURE_X_PROVIDER_IDRow[] arrRows = mdrOrgStructure.GetORG_STRUCTURE_X_PROVIDER_IDRows();
            foreach (ORG_STRUCTURE_X_PROVIDER_IDRow row in arrRows)
            {
                orgStructureProviderIDKeys.Add(row.PROVIDER_ID_KEY);
            }

            // Create the provider ID picker form and pass it the list of
            // provider ID keys to exclude from the list of items shown
            ProviderIDPicker frm = new ProviderIDPicker(orgStructureProviderIDKeys);
            DialogResult dialogResult = frm.ShowDialog(this);
            if (dialogResult == DialogResult.OK)
            {
                // Only an OK result adds rows, marks data changed and refreshes the list; a cancel
                // changes nothing.
                List<decimal> selectedProviderIDKeys = frm.SelectedProviderIDKeys;
                AddProviderIDKeysToCurrentOrgStructure(selectedProviderIDKeys);
                FireDataChange();
                // Refresh the provider ID list display
                PopulateProviderIDListBox(mdrOrgStructure);
            }
        }

        /*
         * Event handler for the remove button used for selecting and removing
         * provider IDs to this org structure
         */
        private void btnProviderRemove_Click(object sender, EventArgs e)
        {
            // Make a list of the selected keys to remove, then make the
            // necessary changes to the dataset
            List<decimal> keysToRemove = new List<decimal>();
            // Items carry join-row keys, not provider ID keys, so removal finds rows by the join
            // table's own key.
            ListBox.SelectedObjectCollection selectedItems = listBoxProviderIDs.SelectedItems;
            foreach (ProviderIDListBoxItem item in selectedItems)
            {
                keysToRemove.Add(item.OrgStructureXProviderIDKey);
            }
            RemoveOrgStructureXProviderIDRowsByKey(keysToRemove);
            // Refresh the provider ID list display
            PopulateProviderIDListBox(mdrOrgStructure);
            FireDataChange();
        }

        /*
         * Add the provider IDs keys specified in the list to the
         * org structure x provider ID join table of the dataset
         * for the current org structure
         */
        private void AddProviderIDKeysToCurrentOrgStructure(List<decimal> aKeysToAdd)
        {
            // Keys of 0 or below are skipped; each remaining key becomes a new join row on the
            // active row stamped with the current time, left for Save to persist.
            OrganizationStructure dataset = baseOrgStructureBrowser1.OrgStructureDataset;
            foreach (decimal providerIDKey in aKeysToAdd)
            {
                if (providerIDKey > 0)
                {
                    dataset.ORG_STRUCTURE_X_PROVIDER_ID.AddORG_STRUCTURE_X_PROVIDER_IDRow(mdrOrgStructure, providerIDKey, DateTime.Now);
                }
            }
        }

        /*
         * Remove the rows in the dataset identified by the list of
         * org struct x provider ID keys
         * NOTE: This will delete the rows in the dataset which will cause
         * the change to be saved to the DB upon save.
         */
        private void RemoveOrgStructureXProviderIDRowsByKey(List<decimal> aKeysToRemove)
        {
            // Delete marks existing rows for removal on save; a row added in this session and not
            // yet saved leaves the table at once, as ADO.NET does for Added rows.
            OrganizationStructure dataset = baseOrgStructureBrowser1.OrgStructureDataset;
            foreach (decimal orgStructXProviderIDKey in aKeysToRemove)
            {
                ORG_STRUCTURE_X_PROVIDER_IDRow row = dataset.ORG_STRUCTURE_X_PROVIDER_ID.FindByORG_STRUCT_X_PROVIDER_ID_KEY(orgStructXProviderIDKey);
                row.Delete();
            }
        }

        /*
         * Refreshes the list of provider IDs associated with the specified
         * Org Structure and persists those mapping IDs in the list items.
         */
        private void PopulateProviderIDListBox(ORG_STRUCTURERow aOrgStructureRow)
        {
            // Clear existing items so those no longer in the data set aren't left in the list
            listBoxProviderIDs.Items.Clear();

            // Clears first so stale items never remain; with no join rows it returns before
            // fetching the provider lookups.
            ORG_STRUCTURE_X_PROVIDER_IDRow[] rows = aOrgStructureRow.GetORG_STRUCTURE_X_PROVIDER_IDRows();

            if (rows.Length == 0)
            {
                return;
            }

            // Provider and provider-type lookups are read from the store's cache by dataset name
            // for building each display line.
            ProviderId providerIdDataSet = (ProviderId)RISDataStore.getInstance().getLookupTable(new ProviderId().DataSetName);
            ProviderIdType providerIdTypeDataSet = (ProviderIdType)RISDataStore.getInstance().getLookupTable(new ProviderIdType().DataSetName);

            foreach (ORG_STRUCTURE_X_PROVIDER_IDRow row in rows)
            {
                decimal providerIDKey = row.PROVIDER_ID_KEY;
                ProviderId.PROVIDER_IDRow providerIdRow = providerIdDataSet.PROVIDER_ID.FindByPROVIDER_ID_KEY(providerIDKey);
                ProviderIdType.PROVIDER_ID_TYPERow providerIdTypeRow = providerIdTypeDataSet.PROVIDER_ID_TYPE.FindByPROVIDER_ID_TYPE_KEY(providerIdRow.PROVIDER_ID_TYPE_KEY);

                ProviderIDListBoxItem item = new ProviderIDListBoxItem();
                item.OrgStructureXProviderIDKey = row.ORG_STRUCT_X_PROVIDER_ID_KEY;
                // Display text is the provider ID then its type description, for example "12345 -
                // Billing".
                item.DisplayText = providerIdRow.PROVIDER_ID.ToString() + " - " + providerIdTypeRow.DESCRIPTION;

                listBoxProviderIDs.Items.Add(item);
            }
        }

        #endregion

        /// <summary>
        /// Runs on every layout pass, passing each label and button caption through translation,
        /// and sets the facility check box tooltip.
        /// </summary>
        private void OrgStructureMaintenanceForm_Layout(object sender, LayoutEventArgs e)
        {
            btnProviderAdd.Text = GUIIntercept.ApplyTranslation(btnProviderAdd.Text, true);
            btnProviderRemove.Text = GUIIntercept.ApplyTranslation(btnProviderRemove.Text, true);
            label1.Text = GUIIntercept.ApplyTranslation(label1.Text, true);
            label2.Text = GUIIntercept.ApplyTranslation(label2.Text, true);
            label3.Text = GUIIntercept.ApplyTranslation(label3.Text, true);
            label4.Text = GUIIntercept.ApplyTranslation(label4.Text, true);
            lblAllowOrder.Text = GUIIntercept.ApplyTranslation(lblAllowOrder.Text, true);
            lblBuilding.Text = GUIIntercept.ApplyTranslation(lblBuilding.Text, true);
            lblCity.Text = GUIIntercept.ApplyTranslation(lblCity.Text, true);
            lblCode.Text = GUIIntercept.ApplyTranslation(lblCode.Text, true);  
            lblDescription.Text = GUIIntercept.ApplyTranslation(lblDescription.Text, true);
            lblFloor.Text = GUIIntercept.ApplyTranslation(lblFloor.Text, true);
            lblName.Text = GUIIntercept.ApplyTranslation(lblName.Text, true);
            lblOtherDestination.Text = GUIIntercept.ApplyTranslation(lblOtherDestination.Text, true);
            lblPostalCode.Text = GUIIntercept.ApplyTranslation(lblPostalCode.Text, true);
            lblProvince.Text = GUIIntercept.ApplyTranslation(lblProvince.Text, true);
            lblStreet.Text = GUIIntercept.ApplyTranslation(lblStreet.Text, true);

            toolTip1.SetToolTip(chkFacility, GUIIntercept.ApplyTranslation("When scheudling multiple appointments for a patient the appointment search will try to keep all of those appointments at the same 'Main Facility'."));
        }

        /// <summary>
        /// Disposes the designer component container, which holds the error provider and tooltip,
        /// then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: tree browser in the left split panel, editor controls in the
        /// right, address boxes grouped in pnlAddress, and the browser's activation, add, delete
        /// and before-activation events wired to this form's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.txtDestination = new System.Windows.Forms.TextBox();
            this.txtStreet = new System.Windows.Forms.TextBox();
            this.txtBuilding = new System.Windows.Forms.TextBox();
            this.txtFloor = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtProvince = new System.Windows.Forms.TextBox();
            this.txtPostalCode = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblFloor = new System.Windows.Forms.Label();
            this.lblBuilding = new System.Windows.Forms.Label();
            this.lblStreet = new System.Windows.Forms.Label();
            this.lblOtherDestination = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblProvince = new System.Windows.Forms.Label();
            this.lblPostalCode = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.baseOrgStructureBrowser1 = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Base.BaseOrgStructureBrowser();
            this.chkAllowProtocols = new System.Windows.Forms.CheckBox();
            this.lblAllowProtocols = new System.Windows.Forms.Label();
            this.btnProviderRemove = new System.Windows.Forms.Button();
            this.btnProviderAdd = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.listBoxProviderIDs = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxCertificateNumber = new System.Windows.Forms.ComboBox();
            this.cbxFolderLocation = new System.Windows.Forms.ComboBox();
            this.pnlAddress = new System.Windows.Forms.Panel();
            this.chkFacility = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkAllowOrder = new System.Windows.Forms.CheckBox();
            this.chkUseParentLocation = new System.Windows.Forms.CheckBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblAllowOrder = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFullName = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new Velneto.RISr2.r2Common.Controls.ErrorProviderFixed(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtDescription
            // 
            this.txtDescription.Enabled = false;
            this.txtDescription.Location = new System.Drawing.Point(177, 64);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(171, 20);
            this.txtDescription.TabIndex = 1;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(29, 67);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description";
            // 
            // txtCode
            // 
            this.txtCode.Enabled = false;
            this.txtCode.Location = new System.Drawing.Point(177, 14);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(171, 20);
            this.txtCode.TabIndex = 0;
            this.txtCode.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            // 
            // txtDestination
            // 
            this.txtDestination.Enabled = false;
            this.txtDestination.Location = new System.Drawing.Point(4, 30);
            this.txtDestination.Name = "txtDestination";
            this.txtDestination.Size = new System.Drawing.Size(171, 20);
            this.txtDestination.TabIndex = 5;
            this.txtDestination.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            // 
            // txtStreet
            // 
            this.txtStreet.Enabled = false;
            this.txtStreet.Location = new System.Drawing.Point(4, 4);
            this.txtStreet.Name = "txtStreet";
            this.txtStreet.Size = new System.Drawing.Size(171, 20);
            this.txtStreet.TabIndex = 4;
            this.txtStreet.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            // 
            // txtBuilding
            // 
            this.txtBuilding.Enabled = false;
            this.txtBuilding.Location = new System.Drawing.Point(177, 116);
            this.txtBuilding.Name = "txtBuilding";
            this.txtBuilding.Size = new System.Drawing.Size(171, 20);
            this.txtBuilding.TabIndex = 3;
            this.txtBuilding.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            // 
            // txtFloor
            // 
            this.txtFloor.Enabled = false;
            this.txtFloor.Location = new System.Drawing.Point(177, 90);
            this.txtFloor.Name = "txtFloor";
            this.txtFloor.Size = new System.Drawing.Size(171, 20);
            this.txtFloor.TabIndex = 2;
            this.txtFloor.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            // 
            // txtCity
            // 
            this.txtCity.Enabled = false;
            this.txtCity.Location = new System.Drawing.Point(4, 56);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(171, 20);
            this.txtCity.TabIndex = 6;
            this.txtCity.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            // 
            // txtProvince
            // 
            this.txtProvince.Enabled = false;
            this.txtProvince.Location = new System.Drawing.Point(4, 82);
            this.txtProvince.Name = "txtProvince";
            this.txtProvince.Size = new System.Drawing.Size(171, 20);
            this.txtProvince.TabIndex = 7;
            this.txtProvince.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            // 
            // txtPostalCode
            // 
            this.txtPostalCode.Enabled = false;
            this.txtPostalCode.Location = new System.Drawing.Point(4, 108);
            this.txtPostalCode.Name = "txtPostalCode";
            this.txtPostalCode.Size = new System.Drawing.Size(171, 20);
            this.txtPostalCode.TabIndex = 8;
            this.txtPostalCode.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(29, 17);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(32, 13);
            this.lblCode.TabIndex = 12;
            this.lblCode.Text = "Code";
            // 
            // lblFloor
            // 
            this.lblFloor.AutoSize = true;
            this.lblFloor.Location = new System.Drawing.Point(29, 93);
            this.lblFloor.Name = "lblFloor";
            this.lblFloor.Size = new System.Drawing.Size(30, 13);
            this.lblFloor.TabIndex = 13;
            this.lblFloor.Text = "Floor";
            // 
            // lblBuilding
            // 
            this.lblBuilding.AutoSize = true;
            this.lblBuilding.Location = new System.Drawing.Point(29, 119);
            this.lblBuilding.Name = "lblBuilding";
            this.lblBuilding.Size = new System.Drawing.Size(44, 13);
            this.lblBuilding.TabIndex = 14;
            this.lblBuilding.Text = "Building";
            // 
            // lblStreet
            // 
            this.lblStreet.AutoSize = true;
            this.lblStreet.Location = new System.Drawing.Point(29, 168);
            this.lblStreet.Name = "lblStreet";
            this.lblStreet.Size = new System.Drawing.Size(108, 13);
            this.lblStreet.TabIndex = 15;
            this.lblStreet.Text = "Street Address Line 1";
            // 
            // lblOtherDestination
            // 
            this.lblOtherDestination.AutoSize = true;
            this.lblOtherDestination.Location = new System.Drawing.Point(29, 194);
            this.lblOtherDestination.Name = "lblOtherDestination";
            this.lblOtherDestination.Size = new System.Drawing.Size(108, 13);
            this.lblOtherDestination.TabIndex = 16;
            this.lblOtherDestination.Text = "Street Address Line 2";
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(29, 216);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(24, 13);
            this.lblCity.TabIndex = 17;
            this.lblCity.Text = "City";
            // 
            // lblProvince
            // 
            this.lblProvince.AutoSize = true;
            this.lblProvince.Location = new System.Drawing.Point(29, 246);
            this.lblProvince.Name = "lblProvince";
            this.lblProvince.Size = new System.Drawing.Size(49, 13);
            this.lblProvince.TabIndex = 18;
            this.lblProvince.Text = "Province";
            // 
            // lblPostalCode
            // 
            this.lblPostalCode.AutoSize = true;
            this.lblPostalCode.Location = new System.Drawing.Point(29, 272);
            this.lblPostalCode.Name = "lblPostalCode";
            this.lblPostalCode.Size = new System.Drawing.Size(64, 13);
            this.lblPostalCode.TabIndex = 19;
            this.lblPostalCode.Text = "Postal Code";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.baseOrgStructureBrowser1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chkAllowProtocols);
            this.splitContainer1.Panel2.Controls.Add(this.lblAllowProtocols);
            this.splitContainer1.Panel2.Controls.Add(this.btnProviderRemove);
            this.splitContainer1.Panel2.Controls.Add(this.btnProviderAdd);
            this.splitContainer1.Panel2.Controls.Add(this.label4);
            this.splitContainer1.Panel2.Controls.Add(this.listBoxProviderIDs);
            this.splitContainer1.Panel2.Controls.Add(this.label8);
            this.splitContainer1.Panel2.Controls.Add(this.label5);
            this.splitContainer1.Panel2.Controls.Add(this.label7);
            this.splitContainer1.Panel2.Controls.Add(this.label6);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this.cbxCertificateNumber);
            this.splitContainer1.Panel2.Controls.Add(this.cbxFolderLocation);
            this.splitContainer1.Panel2.Controls.Add(this.pnlAddress);
            this.splitContainer1.Panel2.Controls.Add(this.chkFacility);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.chkAllowOrder);
            this.splitContainer1.Panel2.Controls.Add(this.chkUseParentLocation);
            this.splitContainer1.Panel2.Controls.Add(this.lblName);
            this.splitContainer1.Panel2.Controls.Add(this.lblCode);
            this.splitContainer1.Panel2.Controls.Add(this.lblAllowOrder);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.lblPostalCode);
            this.splitContainer1.Panel2.Controls.Add(this.txtDescription);
            this.splitContainer1.Panel2.Controls.Add(this.lblProvince);
            this.splitContainer1.Panel2.Controls.Add(this.lblDescription);
            this.splitContainer1.Panel2.Controls.Add(this.lblCity);
            this.splitContainer1.Panel2.Controls.Add(this.txtFullName);
            this.splitContainer1.Panel2.Controls.Add(this.txtCode);
            this.splitContainer1.Panel2.Controls.Add(this.lblOtherDestination);
            this.splitContainer1.Panel2.Controls.Add(this.lblStreet);
            this.splitContainer1.Panel2.Controls.Add(this.txtBuilding);
            this.splitContainer1.Panel2.Controls.Add(this.lblBuilding);
            this.splitContainer1.Panel2.Controls.Add(this.txtFloor);
            this.splitContainer1.Panel2.Controls.Add(this.lblFloor);
            this.splitContainer1.Size = new System.Drawing.Size(624, 524);
            this.splitContainer1.SplitterDistance = 181;
            this.splitContainer1.TabIndex = 21;
            // 
            // baseOrgStructureBrowser1
            // 
            this.baseOrgStructureBrowser1.ActiveNode = null;
            this.baseOrgStructureBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseOrgStructureBrowser1.IsEditable = true;
            this.baseOrgStructureBrowser1.Location = new System.Drawing.Point(0, 0);
            this.baseOrgStructureBrowser1.Name = "baseOrgStructureBrowser1";
            this.baseOrgStructureBrowser1.Size = new System.Drawing.Size(181, 524);
            this.baseOrgStructureBrowser1.TabIndex = 1;
            this.baseOrgStructureBrowser1.AfterOrgNodeActivated += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.baseOrgStructureBrowser1_OrgNodeActivated);
            this.baseOrgStructureBrowser1.OrgRowAdded += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.baseOrgStructureBrowser1_OrgRowAdded);
            this.baseOrgStructureBrowser1.OrgRowDeleted += new System.EventHandler(this.baseOrgStructureBrowser1_OrgRowDeleted);
            this.baseOrgStructureBrowser1.BeforeNodeActivated += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.baseOrgStructureBrowser1_BeforeNodeActivated);
            // 
            // chkAllowProtocols
            // 
            this.chkAllowProtocols.AutoSize = true;
            this.chkAllowProtocols.Enabled = false;
            this.chkAllowProtocols.Location = new System.Drawing.Point(178, 397);
            this.chkAllowProtocols.Name = "chkAllowProtocols";
            this.chkAllowProtocols.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkAllowProtocols.Size = new System.Drawing.Size(15, 14);
            this.chkAllowProtocols.TabIndex = 32;
            this.chkAllowProtocols.UseVisualStyleBackColor = true;
            // 
            // lblAllowProtocols
            // 
            this.lblAllowProtocols.AutoSize = true;
            this.lblAllowProtocols.Location = new System.Drawing.Point(30, 397);
            this.lblAllowProtocols.Name = "lblAllowProtocols";
            this.lblAllowProtocols.Size = new System.Drawing.Size(79, 13);
            this.lblAllowProtocols.TabIndex = 31;
            this.lblAllowProtocols.Text = "Allow Protocols";
            this.toolTip1.SetToolTip(this.lblAllowProtocols, "Allows protocols to be assigned to this organization structure");
            // 
            // btnProviderRemove
            // 
            this.btnProviderRemove.Enabled = false;
            this.btnProviderRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProviderRemove.Location = new System.Drawing.Point(354, 485);
            this.btnProviderRemove.Name = "btnProviderRemove";
            this.btnProviderRemove.Size = new System.Drawing.Size(82, 27);
            this.btnProviderRemove.TabIndex = 30;
            this.btnProviderRemove.Text = "Remove";
            this.btnProviderRemove.UseVisualStyleBackColor = true;
            this.btnProviderRemove.Click += new System.EventHandler(this.btnProviderRemove_Click);
            // 
            // btnProviderAdd
            // 
            this.btnProviderAdd.Enabled = false;
            this.btnProviderAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProviderAdd.Location = new System.Drawing.Point(354, 452);
            this.btnProviderAdd.Name = "btnProviderAdd";
            this.btnProviderAdd.Size = new System.Drawing.Size(82, 27);
            this.btnProviderAdd.TabIndex = 29;
            this.btnProviderAdd.Text = "Add";
            this.btnProviderAdd.UseVisualStyleBackColor = true;
            this.btnProviderAdd.Click += new System.EventHandler(this.btnProviderAdd_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 436);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 28;
            this.label4.Text = "Provider IDs";
            // 
            // listBoxProviderIDs
            // 
            this.listBoxProviderIDs.FormattingEnabled = true;
            this.listBoxProviderIDs.Location = new System.Drawing.Point(32, 452);
            this.listBoxProviderIDs.Name = "listBoxProviderIDs";
            this.listBoxProviderIDs.Size = new System.Drawing.Size(316, 69);
            this.listBoxProviderIDs.TabIndex = 27;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(29, 372);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 13);
            this.label8.TabIndex = 26;
            this.label8.Text = "Certificate Number";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 372);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 26;
            this.label5.Text = "Folder Location";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(29, 345);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = "Folder Location";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(29, 345);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 26;
            this.label6.Text = "Folder Location";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 345);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 26;
            this.label3.Text = "Folder Location";
            // 
            // cbxCertificateNumber
            // 
            this.cbxCertificateNumber.FormattingEnabled = true;
            this.cbxCertificateNumber.Location = new System.Drawing.Point(177, 369);
            this.cbxCertificateNumber.Name = "cbxCertificateNumber";
            this.cbxCertificateNumber.Size = new System.Drawing.Size(171, 21);
            this.cbxCertificateNumber.TabIndex = 25;
            // 
            // cbxFolderLocation
            // 
            this.cbxFolderLocation.FormattingEnabled = true;
            this.cbxFolderLocation.Location = new System.Drawing.Point(177, 342);
            this.cbxFolderLocation.Name = "cbxFolderLocation";
            this.cbxFolderLocation.Size = new System.Drawing.Size(171, 21);
            this.cbxFolderLocation.TabIndex = 25;
            // 
            // pnlAddress
            // 
            this.pnlAddress.Controls.Add(this.txtStreet);
            this.pnlAddress.Controls.Add(this.txtProvince);
            this.pnlAddress.Controls.Add(this.txtPostalCode);
            this.pnlAddress.Controls.Add(this.txtCity);
            this.pnlAddress.Controls.Add(this.txtDestination);
            this.pnlAddress.Location = new System.Drawing.Point(173, 161);
            this.pnlAddress.Name = "pnlAddress";
            this.pnlAddress.Size = new System.Drawing.Size(200, 130);
            this.pnlAddress.TabIndex = 24;
            // 
            // chkFacility
            // 
            this.chkFacility.AutoSize = true;
            this.chkFacility.Enabled = false;
            this.chkFacility.Location = new System.Drawing.Point(177, 322);
            this.chkFacility.Name = "chkFacility";
            this.chkFacility.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkFacility.Size = new System.Drawing.Size(15, 14);
            this.chkFacility.TabIndex = 23;
            this.chkFacility.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 322);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "Main Facility";
            this.toolTip1.SetToolTip(this.label2, "When scheudling multiple appointments for a patient the appointment search will t" +
        "ry to keep all of those appointments at the same \"Main Facility\".");
            // 
            // chkAllowOrder
            // 
            this.chkAllowOrder.AutoSize = true;
            this.chkAllowOrder.Enabled = false;
            this.chkAllowOrder.Location = new System.Drawing.Point(177, 302);
            this.chkAllowOrder.Name = "chkAllowOrder";
            this.chkAllowOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkAllowOrder.Size = new System.Drawing.Size(15, 14);
            this.chkAllowOrder.TabIndex = 21;
            this.chkAllowOrder.UseVisualStyleBackColor = true;
            this.chkAllowOrder.CheckedChanged += new System.EventHandler(this.field_ValueChanged);
            // 
            // chkUseParentLocation
            // 
            this.chkUseParentLocation.AutoSize = true;
            this.chkUseParentLocation.Enabled = false;
            this.chkUseParentLocation.Location = new System.Drawing.Point(177, 144);
            this.chkUseParentLocation.Name = "chkUseParentLocation";
            this.chkUseParentLocation.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkUseParentLocation.Size = new System.Drawing.Size(15, 14);
            this.chkUseParentLocation.TabIndex = 21;
            this.chkUseParentLocation.UseVisualStyleBackColor = true;
            this.chkUseParentLocation.CheckedChanged += new System.EventHandler(this.field_ValueChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(29, 41);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(72, 13);
            this.lblName.TabIndex = 12;
            this.lblName.Text = "Display Name";
            // 
            // lblAllowOrder
            // 
            this.lblAllowOrder.AutoSize = true;
            this.lblAllowOrder.Location = new System.Drawing.Point(29, 302);
            this.lblAllowOrder.Name = "lblAllowOrder";
            this.lblAllowOrder.Size = new System.Drawing.Size(66, 13);
            this.lblAllowOrder.TabIndex = 19;
            this.lblAllowOrder.Text = "Allow Orders";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 144);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Use Parent Address";
            // 
            // txtFullName
            // 
            this.txtFullName.Enabled = false;
            this.txtFullName.Location = new System.Drawing.Point(177, 38);
            this.txtFullName.Name = "txtFullName";
            this.txtFullName.Size = new System.Drawing.Size(171, 20);
            this.txtFullName.TabIndex = 0;
            this.txtFullName.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // OrgStructureMaintenanceForm
            // 
            this.AccessibleName = "Studio.PhysicalSiteConfig.OrgStructureMaintenance";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.DisplayIndex = 2000;
            this.DisplayName = "Org structure maintenance";
            this.DisplayNameSingular = "Org structure maintenance";
            this.GroupName = "Physical Site Config";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.building__pencil;
            this.Name = "OrgStructureMaintenanceForm";
            this.ShowInSolutionExplorer = true;
            this.Size = new System.Drawing.Size(624, 524);
            this.Load += new System.EventHandler(this.OrgStructureMaintenanceForm_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.OrgStructureMaintenanceForm_Layout);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlAddress.ResumeLayout(false);
            this.pnlAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
