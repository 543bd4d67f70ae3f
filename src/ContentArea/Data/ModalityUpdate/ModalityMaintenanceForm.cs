/*
 * Maintains modality records: a tree browser on the left picks a modality row, and the panel on
 * the right edits it. Load fills the lookup datasets and adds placeholder rows, and it must run
 * before any node is activated, because activation reads those datasets and views to fill the
 * combo boxes before binding the controls to mdrModality. Edits reach the row through data
 * bindings or through the change handlers, and each calls FireDataChange. The flags
 * mBlnLoadingData and mBlnClearFields are shared by every handler and silence them while the form
 * fills or clears controls. Save checks the error provider, turns the placeholder keys back into
 * nulls and writes both browser datasets through RISDataStore.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.Datastore.WebReference;
using System.Data;
using System.Globalization;
using System.Linq;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.Datastore.DSDetails;
using Logger = Velneto.RISr2.Logging.Logger;
using DWHelpers = Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using DSDetails = Velneto.RISr2.Datastore.DSDetails;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.ModalityUpdate
{
    public partial class ModalityMaintenanceForm : ContentAreaBase
    {
        /// <summary>
        /// The modality row being edited. Node activation sets it, and every change handler writes
        /// straight into it, so those handlers assume a modality node has been activated.
        /// </summary>
        Velneto.RISr2.Datastore.WebReference.Modality.MODALITYRow mdrModality;
        /// <summary>
        /// Holds the per-control error text. Save and ValidateModalityNode treat any non-empty
        /// error on any control as blocking, so stale errors must be cleared with SetError(c, "").
        /// </summary>
        ErrorProviderFixed errorProvider1;
        /// <summary>
        /// Lookup datasets filled once in Load. Node activation rebuilds the combo items from them
        /// each time a modality is selected.
        /// </summary>
        private ModalityType _dsModalityType = new ModalityType();
        private InventoryRooms _dsInventoryRooms = new InventoryRooms();
        private WaitingRoom _dsWaitingRoom = new WaitingRoom();
        /// <summary>
        /// View over the waiting rooms that includes a placeholder row with key 0, added in Load.
        /// </summary>
        private DataView dvWaitingRoom = null;
        /// <summary>
        /// Bound as the inventory-room combo's DataSource. Its placeholder row has a null key.
        /// </summary>
        private DataView _dvInventoryRoom = null;
        /// <summary>
        /// True while node activation fills and binds controls. Change handlers return early so
        /// that programmatic updates neither mark the form dirty nor write into the row.
        /// </summary>
        private bool mBlnLoadingData = false;
        /// <summary>
        /// True while ClearFields resets controls, with the same effect on the change handlers as
        /// mBlnLoadingData.
        /// </summary>
        private bool mBlnClearFields = false;
        /// <summary>
        /// When true, Save skips validation. The code here only ever resets it to false.
        /// </summary>
        private bool mBlnDeleting = false;
        /// <summary>
        /// Replaced in Load by a copy of the shared lookup table, so the placeholder row with key
        /// -1 is added to this form's copy only.
        /// </summary>
        ResourceLocations mResourceLocations = new ResourceLocations();

        public ModalityMaintenanceForm()
        {
            // DateTime.Today has no time part, so TimeOfDay always logs midnight.
            Logger.Log(101012, "Start: " + DateTime.Today.TimeOfDay);
            InitializeComponent();
            
            ShowInSolutionExplorer = false;
            modalityBrowser.mBlnShowViewModalityAssignments = true;
        }
        /// <summary>
        /// Returns false without writing anything if any control has an error. Otherwise it saves
        /// and then unbinds the panel before ReloadActiveNode, so the rebuilt node starts from
        /// fresh bindings.
        /// </summary>
        public override bool Save()
        {
            Logger.Log(101014);
            // prevent database updates, while there are errors on form
            if (!mBlnDeleting)
            {
                // Validation only runs for enabled controls, so a cleared, disabled panel never
                // blocks saving.
                ValidateAllFields();
                foreach (Control c in DWHelpers.ControlHelper.GetControls(this)) //foreach control, see if the error provider has an error
                {
                    if (errorProvider1.GetError(c).Length > 0)
                    {
                        return false;
                    }
                }
            }

            // BindControls writes 0 into a null waiting-room key and -1 into a null
            // resource-location key so the combo bindings have a value. Each of these placeholders
            // has to go back to null before the row is sent to the database.
            foreach (Velneto.RISr2.Datastore.WebReference.Modality.MODALITYRow row in modalityBrowser.ModalityDataSet.MODALITY.Rows)
            {
                // Deleted rows are skipped because reading their fields would throw.
                if (row.RowState != DataRowState.Deleted)
                {
                    // to make sure we do not get a foreign key constraint
                    if (!row.IsWAITING_ROOM_KEYNull() && row.WAITING_ROOM_KEY == 0)
                        row.SetWAITING_ROOM_KEYNull();

                    if (!row.IsRESOURCE_LOCATION_KEYNull() && row.RESOURCE_LOCATION_KEY == -1)
                        row.SetRESOURCE_LOCATION_KEYNull();
                }

            }

            // Modality rows and scheduled-group rows are written as two separate updates, in this
            // order.
            RISDataStore.getInstance().updateLookupTable(modalityBrowser.ModalityDataSet);
            RISDataStore.getInstance().updateLookupTable(modalityBrowser.ModalityScheduledGroupDataSet);
            ClearBindings(splitContainer1.Panel2);
            modalityBrowser.ReloadActiveNode();
            mBlnDeleting = false;
            return true;
        }
        /// <summary>
        /// Ignores the file name and always returns a new, empty form.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            return new ModalityMaintenanceForm();
        }
        /// <summary>
        /// Only controls directly inside the panel are visited, so controls inside a container in
        /// the panel keep their bindings.
        /// </summary>
        private void ClearBindings(SplitterPanel splitterPanel)
        {
            Logger.Log(101015);
            foreach (Control c in splitterPanel.Controls)
            {
                // Mono leaves a cleared binding attached to its control, still writing to its old row.
                foreach (Binding binding in c.DataBindings)
                    binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                if (c is TextBox)
                    c.DataBindings.Clear();
                if (c is ListBox)
                    c.DataBindings.Clear();
                if (c is CheckBox)
                    c.DataBindings.Clear();
                if (c is ComboBox)
                    c.DataBindings.Clear();
                if (c is NumericUpDown)
                    c.DataBindings.Clear();
            }
            // The two date editors lose their bindings here whatever their control type, because
            // the type tests above may not cover them.
            ultraDateCloseDate.DataBindings.Clear();
            ultraDateOpenDate.DataBindings.Clear();
        }
        private void Checked_StateChanged(object sender, EventArgs e)
        {
            // The CheckBox bindings write the Y/N value themselves, so this handler only has to
            // mark the form as changed.
            if (mBlnLoadingData || mBlnClearFields)
                return;

            FireDataChange();
        }
         
        private void cbxModalityType_SelectedIndexChanged_1(object sender, EventArgs e)
        {            
            if (mBlnLoadingData || mBlnClearFields)
                return;
            // Items have the form "DESCRIPTION" + spaces + "KEY". The text from the last space
            // onward is the key. For example, "CT" + spaces + "42" yields " 42", and
            // Convert.ToDecimal accepts the leading blank and gives 42.
            string code = cbxModalityType.SelectedItem.ToString();
            code = code.Substring(code.LastIndexOf(' '));
            // Written by hand because the combo binding was set never to update the row.
            mdrModality.MODALITY_TYPE_KEY = Convert.ToDecimal(code);
            FireDataChange();
        }
        /// <summary>
        /// The last open date accepted for the current row. It is the lower bound of the booking
        /// search and the value restored when a change is refused.
        /// </summary>
        private DateTime lastValidOpenDate = DateTime.Now;
        
        private void ultraDateOpenDate_ValueChanged(object sender, EventArgs e)
        {
            // While the form loads or clears, the handler only records the value the editor
            // received, which becomes the baseline for the later booking check.
            if (mBlnLoadingData || mBlnClearFields)
            {
                if (ultraDateOpenDate.Value != null)
                {
                    lastValidOpenDate = (DateTime)ultraDateOpenDate.Value;
                }
                return;
            }

            // Open and close dates are checked against each other. The close check runs only if
            // the open date is itself valid, so each editor shows at most its own error.
            IsValidOpenDate();
            if (errorProvider1.GetError(ultraDateOpenDate) == "")
            {
                IsValidCloseDate();
            }
            if (ultraDateOpenDate.Value != null)
            {
                // when the open date moves later, make sure no bookings exist in between
                Velneto.RISr2.Datastore.WebReference.Modality.MODALITYDataTable dt = (Velneto.RISr2.Datastore.WebReference.Modality.MODALITYDataTable)mdrModality.Table;
                // New rows, and rows whose stored open date was null, have nothing to compare
                // against and skip the booking check.
                if (mdrModality.RowState != DataRowState.Added && !mdrModality.IsNull(dt.OPEN_DATEColumn, DataRowVersion.Original))
                {
                    DateTime orgOpenDate = (DateTime)mdrModality[dt.OPEN_DATEColumn,DataRowVersion.Original];
                    DateTime aLast = lastValidOpenDate;
                    DateTime aCurr = (DateTime)ultraDateOpenDate.Value;

                    // The check runs only when the date moves later than both the last accepted
                    // value and the stored value. Example: stored 1 Mar, last accepted 1 Mar, new
                    // 10 Mar gives a search from 1 Mar to 10 Mar. Moving it earlier never
                    // searches.
                    if (aLast < aCurr && orgOpenDate < aCurr)
                    {
                        SPSList mdlSPSList = RISDataStore.getInstance().getModalitySPSListByDateRange(lastValidOpenDate, aCurr, mdrModality.MODALITY_KEY);
                        foreach (SPSList.VWSPSLISTRow dr in mdlSPSList.VWSPSLIST.Rows)
                        {
                            if (dr.MODALITY_KEY == mdrModality.MODALITY_KEY)
                            {
                                // The dropdown is closed before the message box appears so the
                                // calendar does not stay open behind it.
                                ultraDateOpenDate.CloseUp();
                                MessageBoxCS.Show("Unable to proceed. Booking already exist for this modality.");
                                // The handler is detached while the old value is restored.
                                // Otherwise this assignment would run the whole check again.
                                ultraDateOpenDate.ValueChanged -= new EventHandler(ultraDateOpenDate_ValueChanged);
                                ultraDateOpenDate.Value = lastValidOpenDate;
                                ultraDateOpenDate.ValueChanged += new EventHandler(ultraDateOpenDate_ValueChanged);

                                return;
                            }
                        }
                    }
                }

                // only update when the user picked a different open date
                if (mdrModality.IsOPEN_DATENull() || !ultraDateOpenDate.Value.Equals(mdrModality.OPEN_DATE))
                {
                    DateTime utlVal = (DateTime)ultraDateOpenDate.Value;
                    // The time part is dropped before the value is stored, so the row always holds
                    // midnight of the chosen day.
                    mdrModality.OPEN_DATE = new DateTime(utlVal.Year, utlVal.Month, utlVal.Day, 0, 0, 0);
                    lastValidOpenDate = mdrModality.OPEN_DATE;
                    FireDataChange();
                }
            }
        }

        private bool ifBookingsExist(Velneto.RISr2.Datastore.WebReference.Modality.MODALITYDataTable m)
        {
            return false;
        }

        private void ultraDateCloseDate_ValueChanged(object sender, EventArgs e)
        {
            if (mBlnLoadingData || mBlnClearFields)
                return;

            // An editor whose text was blanked is given a null Value, which makes this handler run
            // again. That inner call then takes the null branch below.
            if (ultraDateCloseDate.EditorTextIsNull())
            {
                ultraDateCloseDate.Value = null;
            }

            // Unlike the open date, the close date may be empty. IsValidCloseDate only reports an
            // error when both dates are present.
            IsValidCloseDate();
            if (errorProvider1.GetError(ultraDateCloseDate) == "")
            {
                IsValidOpenDate();
            }
            if (ultraDateCloseDate.Value != null)
            {
                if (mdrModality.IsCLOSE_DATENull() || !ultraDateCloseDate.Value.Equals(mdrModality.CLOSE_DATE))
                {
                    DateTime utlVal = (DateTime)ultraDateCloseDate.Value;
                    mdrModality.CLOSE_DATE = new DateTime(utlVal.Year, utlVal.Month, utlVal.Day, 0, 0, 0);
                    FireDataChange();
                }
            }
            else
            {
                // The row is changed and the form marked dirty only if the stored close date was
                // not already null, so clearing an empty editor twice has no effect.
                if (!mdrModality.IsCLOSE_DATENull())
                {
                    mdrModality.SetCLOSE_DATENull();
                    FireDataChange();
                }
            }
        }

        /// <summary>
        /// Re-enables every direct child of the panel that ClearFields disabled. Node activation
        /// calls it before binding a modality.
        /// </summary>
        private void EnableFields(SplitterPanel splitterPanel)
        {
            foreach (Control c in splitterPanel.Controls)
            {
                c.Enabled = true;
            }
        }
        /// <summary>
        /// Leaves the panel with empty, disabled controls and no error icons. Because
        /// ValidateAllFields skips disabled controls, a cleared panel also passes Save and node
        /// validation.
        /// </summary>
        private void ClearFields(SplitterPanel splitterPanel)
        {
            // Assigning Checked, Value and DataSource below raises change events. This flag makes
            // those handlers return before they touch mdrModality.
            mBlnClearFields = true;
            foreach (Control c in splitterPanel.Controls)
            {
                errorProvider1.SetError(c, "");

                if (c is TextBox)
                {
                    (c as TextBox).Clear();
                    (c as TextBox).Enabled = false;
                }
                else if (c is ListBox)
                {
                    (c as ListBox).DataSource = null;
                    (c as ListBox).Items.Clear();
                    (c as ListBox).Enabled = false;
                }
                else if (c is CheckBox)
                {
                    (c as CheckBox).Checked = false;
                    (c as CheckBox).Enabled = false;
                }
                else if (c is ComboBox)
                {
                    (c as ComboBox).DataSource = null;
                    (c as ComboBox).Items.Clear();
                    (c as ComboBox).Enabled = false;
                }
                else if (c is Button)
                {
                    (c as Button).Enabled = false;
                }
                else if (c is GroupBox)
                {
                    (c as GroupBox).Enabled = false;
                }


                else if (c is NumericUpDown)
                {
                    (c as NumericUpDown).Value = 0;
                    (c as NumericUpDown).Enabled = false;
                }
                else if (c is Infragistics.Win.UltraWinEditors.UltraDateTimeEditor)
                {
                    (c as Infragistics.Win.UltraWinEditors.UltraDateTimeEditor).Value = null;
                    (c as Infragistics.Win.UltraWinEditors.UltraDateTimeEditor).Enabled = false;
                }
            }

            mBlnClearFields = false;
        }

        #region Field Validations
        /// <summary>
        /// Shared TextChanged handler for the text boxes and date editors. Only the fields named in
        /// the switch are checked at once, and every field marks the form as changed.
        /// </summary>
        private void field_ValueChanged(object sender, EventArgs e)
        {
            if (mBlnLoadingData || mBlnClearFields)
                return;

            switch ((sender as Control).Name)
            {
                case "txtCode":
                    txtCode_Validating(sender, null);
                    // Keeps the tree caption in step with the code as it is typed.
                    modalityBrowser.ActiveNode.Text = txtCode.Text;
                    break;
                case "txtModalityAETitle":
                    txtModalityAETitle_Validating(sender, null);
                    break;
                case "txtModalityDesc":
                    txtModalityDesc_Validating(sender, null);
                    break;
                case "cbxModalityType":
                    cbxModalityType_Validating(sender, null);
                    break;
            }
            FireDataChange();
        }

        /// <summary>
        /// Stops the tree from moving to another node while the current modality has a validation
        /// error.
        /// </summary>
        private void modalityBrowser_BeforeNodeActivated(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e)
        {
            if (!ValidateModalityNode(modalityBrowser.ActiveNode))
                e.Cancel = true;
        }

        private bool ValidateModalityNode(Infragistics.Win.UltraWinTree.UltraTreeNode aNode)
        {
            Logger.Log(101024, "UltraTreeNode: " + aNode.ToString());
            // Fields are validated only when the active node carries the browser's own identifier.
            // For any other node the move is always allowed.
            if (((TreeNodeInfo)aNode.Tag).Identifier == modalityBrowser.Identifier)
            {
                ValidateAllFields();
                foreach (Control c in DWHelpers.ControlHelper.GetControls(this))
                {
                    if (errorProvider1.GetError(c).Length > 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Codes must be unique among the modality rows under the same parent org node. For
        /// example, with a stored "ct1" under the same parent, typing " CT1 " fails, because the
        /// input is trimmed and both sides are compared in upper case. The active row itself is
        /// excluded by its key.
        /// </summary>
        private bool IsValidCode()
        {
            bool blnFoundCode = true;

            if (String.IsNullOrEmpty(txtCode.Text))
                return false;

            foreach (Velneto.RISr2.Datastore.WebReference.Modality.MODALITYRow row in modalityBrowser.ModalityDataSet.MODALITY)
            {                
                if (row.RowState == DataRowState.Deleted) // do not find the current row in the database when validating - like if we delete a row then change the code to what we previously had.
                    continue; // We fall through if blnFoundCode is false
                // the DBNull.Value is used because the ModalityUpdateDataSet is not constant between transactions, so the value for the row can change
                string strVal = row[txtCode.Tag.ToString()].ToString() == System.DBNull.Value.ToString() ? System.DBNull.Value.ToString() : row[txtCode.Tag.ToString()].ToString();
                if (strVal.ToUpper() == txtCode.Text.Trim().ToUpper() && 
                    row.MODALITY_KEY != ((TreeNodeInfo)modalityBrowser.ActiveNode.Tag).Key)
                {
                    // The duplicate counts only if the other row belongs to the org node that is
                    // the active node's parent. The same code under a different org node is
                    // accepted.
                    if (((TreeNodeInfo)modalityBrowser.ActiveNode.Parent.Tag).Key == row.ORG_STRUCTURE_KEY)
                    {
                        blnFoundCode = false;
                        break;
                    }
                }
            }
            return blnFoundCode;
        }

        /// <summary>
        /// Unlike IsValidCode, this method sets the error text itself, and AE titles must be unique
        /// across every modality row in the dataset, not just under one org node.
        /// </summary>
        private bool IsValidAETitle()
        {
            // If the txtModalityAETitle.Text field is empty, we report is as bad; otherwise, we get a crash on the foreach row below            
            if (String.IsNullOrEmpty(txtModalityAETitle.Text))
            {
                errorProvider1.SetError(txtModalityAETitle, GUIIntercept.ApplyTranslation("AE Title is a mandatory field.", true));
                return false;//Required
            }

            if (txtModalityAETitle.Text.Contains(" "))
            {
                errorProvider1.SetError(txtModalityAETitle, GUIIntercept.ApplyTranslation("AE Title must contain no spaces.", true));
                return false;//Required
            }

            // As with codes, the input is trimmed and both sides are compared in upper case. Rows
            // marked deleted and the active row are ignored.
            foreach (Velneto.RISr2.Datastore.WebReference.Modality.MODALITYRow row in modalityBrowser.ModalityDataSet.MODALITY)
            {                
                if (row.RowState == DataRowState.Deleted)  // do not find the current row in the database when validating - like if we delete a row then change the code to what we previously had.
                    continue;
                string strVal = row.IsNull(modalityBrowser.ModalityDataSet.MODALITY.AE_TITLEColumn) ? System.DBNull.Value.ToString() : row.AE_TITLE;
                if (strVal.ToUpper() == txtModalityAETitle.Text.Trim().ToUpper() && 
                    row.MODALITY_KEY != ((TreeNodeInfo)modalityBrowser.ActiveNode.Tag).Key)
                {
                    errorProvider1.SetError(txtModalityAETitle, string.Format(GUIIntercept.ApplyTranslation(txtModalityAETitle.Text + " already exists"), txtModalityAETitle));
                    return false;//Required
                }
            }
            errorProvider1.SetError(txtModalityAETitle, "");
            return true;
        }

        /// <summary>
        /// Runs a date check again only when an error is already shown. For example, correcting the
        /// close date clears a lingering "Open Date cannot be greater" error when focus leaves.
        /// </summary>
        private void ultraDateOpenDate_LostFocus(object sender, EventArgs e)
        {
            if (errorProvider1.GetError(ultraDateOpenDate) != "")
            {
                IsValidOpenDate();
            }

            if (errorProvider1.GetError(ultraDateCloseDate) != "")
            {
                IsValidCloseDate();
            }
        }
        private void ultraDateCloseDate_LostFocus(object sender, EventArgs e)
        {
            if (errorProvider1.GetError(ultraDateCloseDate) != "")
            {
                IsValidCloseDate();
            }

            if (errorProvider1.GetError(ultraDateOpenDate) != "")
            {
                IsValidOpenDate();
            }
        }
        /// <summary>
        /// Error text is cleared first, so the method leaves either no error or exactly one current
        /// message.
        /// </summary>
        private void IsValidOpenDate()
        {
            errorProvider1.SetError(ultraDateOpenDate, "");
            // The close-date editor is in Raw display mode only while this method runs, and is put
            // back to IncludeBoth at the end.
            ultraDateCloseDate.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;


            // The date counts as missing if either Value is null or the editor shows no text.
            if (ultraDateOpenDate.Value == null || ultraDateOpenDate.Text.ToString() == "")
            {
                errorProvider1.SetError(ultraDateOpenDate, GUIIntercept.ApplyTranslation("Open Date is a mandatory field", true));               
            }
            else if (ultraDateCloseDate.Value != null && ultraDateOpenDate.Value != null)
            {
                // Equal dates pass. Only an open date strictly after the close date is an error.
                if (DateTime.Compare((DateTime)ultraDateOpenDate.Value, (DateTime)ultraDateCloseDate.Value) > 0)
                {
                    errorProvider1.SetError(ultraDateOpenDate, GUIIntercept.ApplyTranslation("Open Date cannot be greater than Close Date", true));
                }
            }
            //Reverting back the date mask so as to not affect datetime display throughout application
            ultraDateCloseDate.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeBoth;
        }
        private void IsValidCloseDate()
        {
            errorProvider1.SetError(ultraDateCloseDate, "");
            ultraDateOpenDate.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            if (ultraDateOpenDate.Value != null && ultraDateCloseDate.Value != null)
            {
                // Mirrors the open-date rule. A close date on the same day as the open date is
                // accepted.
                if (DateTime.Compare((DateTime)ultraDateCloseDate.Value, (DateTime)ultraDateOpenDate.Value) < 0)
                {
                    errorProvider1.SetError(ultraDateCloseDate, GUIIntercept.ApplyTranslation("Close Date cannot be less than Open Date", true));
                }
            }
            //Reverting back the date mask so as to not affect datetime display throughout application
            ultraDateOpenDate.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeBoth;
        }
        /// <summary>
        /// Whitespace alone passes, because the text is not trimmed.
        /// </summary>
        private bool IsValidDescription()
        {
            return !string.IsNullOrEmpty(txtModalityDesc.Text);            
        }
        private bool IsValidType()
        {
            // A type counts as chosen whenever any item is selected.
            return (cbxModalityType.SelectedIndex != -1);
        }

        #endregion
        #region Validating
        private void txtModalityAETitle_Validating(object sender, CancelEventArgs e)
        {
            IsValidAETitle();
        }
        private void txtModalityDesc_Validating(object sender, CancelEventArgs e)
        {

            if (IsValidDescription())
            {
                errorProvider1.SetError(txtModalityDesc, "");
            }
            else
            {
                errorProvider1.SetError(txtModalityDesc, GUIIntercept.ApplyTranslation("Description is a mandatory field", true));
            }
        }
        private void cbxModalityType_Validating(object sender, CancelEventArgs e)
        {
            if (IsValidType())
            {
                errorProvider1.SetError(cbxModalityType, "");
            }
            else
            {
                errorProvider1.SetError(cbxModalityType,  GUIIntercept.ApplyTranslation("Modality Type is a mandatory field",true));
            }            
        }
        /// <summary>
        /// Tells the two failures apart: empty text gets the mandatory message, and anything else
        /// that failed IsValidCode is a duplicate within the org level.
        /// </summary>
        private void txtCode_Validating(object sender, CancelEventArgs e)
        {
            if (IsValidCode())
            {
                errorProvider1.SetError(txtCode, "");
            }
            else
            {
                if (String.IsNullOrEmpty(txtCode.Text))
                {
                    errorProvider1.SetError(txtCode, GUIIntercept.ApplyTranslation("Modality Code is a mandatory field.", true));//Required
                }
                else
                {
                    errorProvider1.SetError(txtCode, GUIIntercept.ApplyTranslation("Modality Code must be unique per Org. Strugture level.", true));
                }
            }
        }
        /// <summary>
        /// Runs every field check with null arguments, since none of the handlers reads its sender
        /// or event args. Calling the date ValueChanged handlers also repeats the booking check and
        /// copies an editor value that differs into the row.
        /// </summary>
        private void ValidateAllFields()
        {
            if(txtCode.Enabled)
                txtCode_Validating(null,null);
            if (txtModalityAETitle.Enabled)
                txtModalityAETitle_Validating(null, null);
            if (ultraDateOpenDate.Enabled)
                ultraDateOpenDate_ValueChanged(null, null);
            if (ultraDateCloseDate.Enabled)
                ultraDateCloseDate_ValueChanged(null, null);
            if (txtModalityDesc.Enabled)
                txtModalityDesc_Validating(null, null);
            if (cbxModalityType.Enabled)
                cbxModalityType_Validating(null, null);
        }

        #endregion


        #region DataBindings
        /// <summary>
        /// The order matters: the old bindings are removed first, and TagAllFields runs last so
        /// IsValidCode can find the code column.
        /// </summary>
        private void BindControls(Velneto.RISr2.Datastore.WebReference.Modality.MODALITYRow ModalityRow)
        {
            ClearBindings(splitContainer1.Panel2);
            txtCode.DataBindings.Add("Text", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.CODEColumn.ColumnName);

            // A null text column is given an empty string before binding. On an unchanged row this
            // assignment counts as an edit and changes RowState to Modified.
            if (ModalityRow.IsAE_TITLENull())
            {
                ModalityRow.AE_TITLE = "";
                txtModalityAETitle.DataBindings.Add("Text", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.AE_TITLEColumn.ColumnName);
            }
            else
            {
                txtModalityAETitle.DataBindings.Add("Text", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.AE_TITLEColumn.ColumnName);
            }
            txtModalityDesc.DataBindings.Add("Text", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.DESCRIPTIONColumn.ColumnName);
            if (ModalityRow.IsSTATION_NAMENull())
            {
                ModalityRow.STATION_NAME = "";
                txtModalityStation.DataBindings.Add("Text", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.STATION_NAMEColumn.ColumnName);
            }
            else
            {
                txtModalityStation.DataBindings.Add("Text", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.STATION_NAMEColumn.ColumnName);
            }
            if (ModalityRow.IsLOCATIONNull())
            {
                ModalityRow.LOCATION = "";
                txtLocation.DataBindings.Add("Text", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.LOCATIONColumn.ColumnName);
            }
            else
            {
                txtLocation.DataBindings.Add("Text", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.LOCATIONColumn.ColumnName);
            }
            if (ModalityRow.IsMAX_STUDIES_TIMESLOTNull())
            {
                // A null slot count is given 0, which NumericUpDown can show and which stays
                // inside the control's range.
                ModalityRow.MAX_STUDIES_TIMESLOT = 0;
                numMAX_STUDIES_TIMESLOT.DataBindings.Add("Value", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.MAX_STUDIES_TIMESLOTColumn.ColumnName);
            }
            else
            {
                numMAX_STUDIES_TIMESLOT.DataBindings.Add("Value", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.MAX_STUDIES_TIMESLOTColumn.ColumnName);
            }

            if (ModalityRow.IsWAITING_ROOM_KEYNull())
            {
                // 0 matches the key of the placeholder waiting room added in Load. Save turns it
                // back into null.
                ModalityRow.WAITING_ROOM_KEY = 0;
            }

            // The inventory-room combo is not bound. Its selection is set here and written back
            // only by its SelectedIndexChanged handler.
            if (!ModalityRow.IsINVENTORY_ROOM_KEYNull())
            {
                cbxInventoryRoom.SelectedValue = ModalityRow.INVENTORY_ROOM_KEY;
            }
            else
            {
                cbxInventoryRoom.SelectedValue = 0;
            }

            if (ModalityRow.IsRESOURCE_LOCATION_KEYNull())
            {
                // -1 matches the key of the empty resource location added in Load. Save turns it
                // back into null.
                ModalityRow.RESOURCE_LOCATION_KEY = (decimal)-1L;
                cbxResourceLocations.DataBindings.Add("ValueMember", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.RESOURCE_LOCATION_KEYColumn.ColumnName);
            }
            else
            {
                cbxResourceLocations.DataBindings.Add("ValueMember", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.RESOURCE_LOCATION_KEYColumn.ColumnName);
                
            }

            // ValueMember is bound to the key column, so binding puts the row's key into
            // ValueMember. Node activation then reads it to find the item to select.
            cbxWaitingRoom.DataBindings.Add("ValueMember", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.WAITING_ROOM_KEYColumn.ColumnName);
            cbxModalityType.DataBindings.Add("ValueMember", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.MODALITY_TYPE_KEYColumn.ColumnName);
            // Mono writes a bound property back on validation even when it did not change; these keys are
            // written by the SelectedIndexChanged handlers.
            foreach (ComboBox combo in new ComboBox[] { cbxResourceLocations, cbxWaitingRoom, cbxModalityType })
                combo.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.Never;

            // The Active, Allow Scheduling, Digital, Exclude From Search and Exclude From MyView
            // bindings all map the stored "Y"/"N" to the Checked property through
            // checkBoxBinding_Format and checkBoxBinding_Parse.
            Binding activeBinding = new Binding("Checked", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.ACTIVEColumn.ColumnName);
            //clear eariler bindings so formatting eventhandlers don't get added twice
            activeBinding.Format -= new ConvertEventHandler(checkBoxBinding_Format);
            activeBinding.Parse -= new ConvertEventHandler(checkBoxBinding_Parse);
            activeBinding.Format += new ConvertEventHandler(checkBoxBinding_Format);
            activeBinding.Parse += new ConvertEventHandler(checkBoxBinding_Parse);
            chkActive.DataBindings.Add(activeBinding);

            Binding allowSchedBinding = new Binding("Checked", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.ALLOW_SCHEDULINGColumn.ColumnName);
            //clear eariler bindings so formatting eventhandlers don't get added twice
            allowSchedBinding.Format -= new ConvertEventHandler(checkBoxBinding_Format);
            allowSchedBinding.Parse -= new ConvertEventHandler(checkBoxBinding_Parse);
            allowSchedBinding.Format += new ConvertEventHandler(checkBoxBinding_Format);
            allowSchedBinding.Parse += new ConvertEventHandler(checkBoxBinding_Parse);
            chkAllowSched.DataBindings.Add(allowSchedBinding);
            Binding digitalBinding = new Binding("Checked", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.DIGITALColumn.ColumnName);
            //clear eariler bindings so formatting eventhandlers don't get added twice
            digitalBinding.Format -= new ConvertEventHandler(checkBoxBinding_Format);
            digitalBinding.Parse -= new ConvertEventHandler(checkBoxBinding_Parse);
            digitalBinding.Format += new ConvertEventHandler(checkBoxBinding_Format);
            digitalBinding.Parse += new ConvertEventHandler(checkBoxBinding_Parse);
            chkDigital.DataBindings.Add(digitalBinding);

            Binding excSearchBinding = new Binding("Checked", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.EXCLUDE_FROM_SEARCHColumn.ColumnName);
            //clear eariler bindings so formatting eventhandlers don't get added twice
            excSearchBinding.Format -= new ConvertEventHandler(checkBoxBinding_Format);
            excSearchBinding.Parse -= new ConvertEventHandler(checkBoxBinding_Parse);
            excSearchBinding.Format += new ConvertEventHandler(checkBoxBinding_Format);
            excSearchBinding.Parse += new ConvertEventHandler(checkBoxBinding_Parse);
            chkExcludeSearch.DataBindings.Add(excSearchBinding);

            Binding excMyViewBinding = new Binding("Checked", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.EXCLUDE_FROM_SCHEDULING_MYVIEWColumn.ColumnName);
            //clear eariler bindings so formatting eventhandlers don't get added twice
            excMyViewBinding.Format -= new ConvertEventHandler(checkBoxBinding_Format);
            excMyViewBinding.Parse -= new ConvertEventHandler(checkBoxBinding_Parse);
            excMyViewBinding.Format += new ConvertEventHandler(checkBoxBinding_Format);
            excMyViewBinding.Parse += new ConvertEventHandler(checkBoxBinding_Parse);
            chkExcludeMyView.DataBindings.Add(excMyViewBinding);

            // This if, else stuff is so that the date control can be nullable and show NULL
            if (ModalityRow.IsCLOSE_DATENull())
            {
                ultraDateCloseDate.Value = null;
            }
            else
            {
                ultraDateCloseDate.DataBindings.Clear();
                ultraDateCloseDate.DataBindings.Add("Value", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.CLOSE_DATEColumn.ColumnName);
            }
            // This code handles the issue where we go from Null value to a Value and the DataBinding doesn't work.
            ultraDateCloseDate.ValueChanged -= new EventHandler(dateChangedFromNullToAValue);
            // Detaching before attaching keeps one subscription however many rows are bound. This
            // handler runs after ultraDateCloseDate_ValueChanged, which the designer attached
            // first.
            ultraDateCloseDate.ValueChanged += new EventHandler(dateChangedFromNullToAValue);
            if (ModalityRow.IsOPEN_DATENull())
            {
                ultraDateOpenDate.Value = null;
            }
            else
            {
                ultraDateOpenDate.DataBindings.Clear();
                ultraDateOpenDate.DataBindings.Add("Value", ModalityRow, modalityBrowser.ModalityDataSet.MODALITY.OPEN_DATEColumn.ColumnName);
            }
            ultraDateOpenDate.ValueChanged -= new EventHandler(dateChangedFromNullToAValue);
            ultraDateOpenDate.ValueChanged += new EventHandler(dateChangedFromNullToAValue);
            TagAllFields();
        }

        /// <summary>
        /// Stores each field's column name in its Tag. IsValidCode relies on txtCode.Tag for its
        /// lookup.
        /// </summary>
        private void TagAllFields()
        {
            txtCode.Tag = DSDetails.Modality.MODALITY.CODEColumn.ColumnName;
            txtModalityAETitle.Tag = DSDetails.Modality.MODALITY.AE_TITLEColumn.ColumnName;
            txtModalityDesc.Tag = DSDetails.Modality.MODALITY.DESCRIPTIONColumn.ColumnName;
            txtModalityStation.Tag = DSDetails.Modality.MODALITY.STATION_NAMEColumn.ColumnName;
            cbxModalityType.Tag = DSDetails.Modality.MODALITY.MODALITY_TYPE_CODEColumn.ColumnName;
            txtLocation.Tag = DSDetails.Modality.MODALITY.LOCATIONColumn.ColumnName;
            numMAX_STUDIES_TIMESLOT.Tag = DSDetails.Modality.MODALITY.MAX_STUDIES_TIMESLOTColumn.ColumnName;
            ultraDateOpenDate.Tag = DSDetails.Modality.MODALITY.OPEN_DATEColumn.ColumnName;
            ultraDateCloseDate.Tag = DSDetails.Modality.MODALITY.CLOSE_DATEColumn.ColumnName;
            chkActive.Tag = DSDetails.Modality.MODALITY.ACTIVEColumn.ColumnName;
            chkAllowSched.Tag = DSDetails.Modality.MODALITY.ALLOW_SCHEDULINGColumn.ColumnName;
            chkDigital.Tag = DSDetails.Modality.MODALITY.DIGITALColumn.ColumnName;
            chkExcludeSearch.Tag = DSDetails.Modality.MODALITY.EXCLUDE_FROM_SEARCHColumn.ColumnName;
            chkExcludeMyView.Tag = DSDetails.Modality.MODALITY.EXCLUDE_FROM_SCHEDULING_MYVIEWColumn.ColumnName;
        }
        /// <summary>
        /// Keeps a date editor's binding in step with a value that may be null. A null value drops
        /// the binding. A real value is written into mdrModality, and the editor is then bound
        /// again to that column.
        /// </summary>
        private void dateChangedFromNullToAValue(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinEditors.UltraDateTimeEditor _ultraDateTimeEditor = (Infragistics.Win.UltraWinEditors.UltraDateTimeEditor)sender;

            if (_ultraDateTimeEditor.Value == null)
            {
                _ultraDateTimeEditor.DataBindings.Clear();
            }
            else
            {
                // Detached while the row is written and the binding rebuilt, because rebinding can
                // raise ValueChanged again and re-enter this handler.
                _ultraDateTimeEditor.ValueChanged -= new EventHandler(dateChangedFromNullToAValue);
                // Defaults to the close-date column. Only the open-date editor is mapped to
                // OPEN_DATE.
                string columnName = modalityBrowser.ModalityDataSet.MODALITY.CLOSE_DATEColumn.ColumnName;
                if (_ultraDateTimeEditor == ultraDateOpenDate)
                {
                    columnName = modalityBrowser.ModalityDataSet.MODALITY.OPEN_DATEColumn.ColumnName;
                }

                mdrModality[columnName] = (DateTime)_ultraDateTimeEditor.Value;
                _ultraDateTimeEditor.DataBindings.Clear();
                _ultraDateTimeEditor.DataBindings.Add("Value", mdrModality, columnName);
                _ultraDateTimeEditor.ValueChanged += new EventHandler(dateChangedFromNullToAValue);
            }
        }
        #endregion



        #region DataBinding Events
        /// <summary>
        /// Converts the checkbox state back to the stored flag: true becomes "Y" and false becomes
        /// "N". If the target type is not string, the value passes through unchanged.
        /// </summary>
        private void checkBoxBinding_Parse(object sender, ConvertEventArgs e)
        {
            if (e.DesiredType == typeof(string))
            {
                if ((bool)e.Value == true)
                {
                    e.Value = "Y";
                }
                else if ((bool)e.Value == false)
                {
                    e.Value = "N";
                }
                else
                {
                }
            }
        }
        /// <summary>
        /// Converts the stored flag to a checkbox state: "Y" becomes checked and "N" unchecked. Any
        /// other text is left as it is.
        /// </summary>
        private void checkBoxBinding_Format(object sender, ConvertEventArgs e)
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


        #region Browser events
        /// <summary>
        /// The deleted row's fields are cleared and disabled, and the deletion is reported as a
        /// change so it is saved later.
        /// </summary>
        private void orgStructureBrowser_ModalityRowDeleted(object sender, EventArgs e)
        {
            Logger.Log(101020);
            ClearFields(splitContainer1.Panel2);
            FireDataChange();
        }

        private void modalityBrowser_ModalityRowAdded(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            Logger.Log(101022);
            FireDataChange();
            // Only ultraDateOpenDate_ValueChanged is detached while today's date is set, so the
            // booking check and its row write are skipped. dateChangedFromNullToAValue, if
            // BindControls attached it earlier, still runs.
            ultraDateOpenDate.ValueChanged -= new EventHandler(ultraDateOpenDate_ValueChanged);
            ultraDateOpenDate.DateTime = DateTime.Today;
            ultraDateOpenDate.ValueChanged += new EventHandler(ultraDateOpenDate_ValueChanged);
            // Reads mdrModality, the row set by the last node activation. Digital defaults to "Y"
            // only when that row is a new, unsaved one.
            if (mdrModality.RowState == DataRowState.Added)
            {
                mdrModality.DIGITAL = "Y";
                chkDigital.Checked = true;
            }
            txtCode.Focus();
        }
        /// <summary>
        /// Fills the combos and binds the selected modality row, with every change handler silenced
        /// by mBlnLoadingData until the finally block resets it.
        /// </summary>
        private void modalityBrowser_ModalityNodeActivated(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            Logger.Log(101023);
            EnableFields(splitContainer1.Panel2);
            mBlnLoadingData = true;
            mdrModality = (modalityBrowser.ActiveDatarow as Velneto.RISr2.Datastore.WebReference.Modality.MODALITYRow);
            try
            {
                cbxModalityType.Items.Clear();
                
               
                // Each item has the form description, a run of spaces, then the key. The
                // SelectedIndexChanged handlers read the key back from the text after the last
                // space. ValueMember is given each key in turn only until BindControls overwrites
                // it with the row's key.
                foreach (ModalityType.MODALITY_TYPERow row in _dsModalityType.MODALITY_TYPE)
                {
                    cbxModalityType.Items.Add((row.DESCRIPTION).ToString() + "                                          " + (row.MODALITY_TYPE_KEY).ToString());
                    cbxModalityType.ValueMember = row.MODALITY_TYPE_KEY.ToString();
                }

                cbxWaitingRoom.Items.Clear();
                // Reads the view's underlying table sorted by NAME, which also includes the
                // placeholder row with key 0 added in Load.
                foreach (WaitingRoom.WAITING_ROOMRow row in dvWaitingRoom.Table.Select("", _dsWaitingRoom.WAITING_ROOM.NAMEColumn.ColumnName))
                {
                    cbxWaitingRoom.Items.Add((row.DESCRIPTION).ToString() + "                                                                                    " + (row.WAITING_ROOM_KEY).ToString());
                    cbxWaitingRoom.ValueMember = row.WAITING_ROOM_KEY.ToString();
                }

                cbxResourceLocations.Items.Clear();
                // Includes the row with key -1 that Load inserted, which stands for no resource
                // location.
                foreach (ResourceLocations.RESOURCE_LOCATIONRow row in mResourceLocations.RESOURCE_LOCATION)
                {
                    cbxResourceLocations.Items.Add((row.DESCRIPTION).ToString() + "                                                                                    " + (row.RESOURCE_LOCATION_KEY).ToString());
                    cbxResourceLocations.ValueMember = row.RESOURCE_LOCATION_KEY.ToString();
                }

                // Unlike the other combos, inventory rooms use a real DataSource. The placeholder
                // row with a null key gives a SelectedValue that is not decimal.
                cbxInventoryRoom.DataSource = _dvInventoryRoom;
                cbxInventoryRoom.DisplayMember = _dsInventoryRooms.INVENTORY_ROOMS.INVENTORY_ROOMS_CODEColumn.ColumnName;                
                cbxInventoryRoom.ValueMember = _dsInventoryRooms.INVENTORY_ROOMS.INVENTORY_ROOMS_KEYColumn.ColumnName;
               
                BindControls(mdrModality);

                bool blnPassed = false;
                // ValueMember now holds the row's modality-type key from the binding. Example: key
                // 42 gives the filter "MODALITY_TYPE_KEY=42", and the item ending in " 42" is
                // selected. The match uses dr[0], the table's first column.
                foreach (ModalityType.MODALITY_TYPERow dr in _dsModalityType.MODALITY_TYPE.Select(_dsModalityType.MODALITY_TYPE.MODALITY_TYPE_KEYColumn.ColumnName + "=" + cbxModalityType.ValueMember))
                {
                    blnPassed = true;
                    foreach (string s in cbxModalityType.Items)
                    {
                        if (s.EndsWith(" " + dr[0].ToString()))
                        {
                            cbxModalityType.SelectedItem = s;
                        }
                    }
                }
                // If no type row matched the key, the selection is cleared, and the mandatory-type
                // check will then fail on save.
                if (!blnPassed)
                {
                    cbxModalityType.SelectedIndex = -1;
                }

                foreach (WaitingRoom.WAITING_ROOMRow dr in _dsWaitingRoom.WAITING_ROOM.Select(_dsWaitingRoom.WAITING_ROOM.WAITING_ROOM_KEYColumn.ColumnName + "=" + cbxWaitingRoom.ValueMember))
                {
                    blnPassed = true;
                    foreach (string s in cbxWaitingRoom.Items)
                    {
                        if (s.EndsWith(" " + dr[0].ToString()))
                        {
                            cbxWaitingRoom.SelectedItem = s;
                        }
                    }
                }
                if (!blnPassed)
                {
                    cbxWaitingRoom.SelectedIndex = -1;
                }
                
                foreach (ResourceLocations.RESOURCE_LOCATIONRow dr in mResourceLocations.RESOURCE_LOCATION.Select(mResourceLocations.RESOURCE_LOCATION.RESOURCE_LOCATION_KEYColumn.ColumnName + "=" + cbxResourceLocations.ValueMember))
                {
                    blnPassed = true;
                    foreach (string s in cbxResourceLocations.Items)
                    {
                        if (s.EndsWith(" " + dr[0].ToString()))
                        {
                            cbxResourceLocations.SelectedItem = s;
                        }
                    }
                }
                if (!blnPassed)
                {
                    cbxResourceLocations.SelectedIndex = -1;
                }
            }
            finally
            {
                mBlnLoadingData = false;
            }
        }
        /// <summary>
        /// Always returns false.
        /// </summary>
        public override bool Rename(string prevText, string newText)
        {
            return false;
        }
        /// <summary>
        /// Always returns true.
        /// </summary>
        public override bool Delete(string fileName)
        {
            return true;
        }




        /// <summary>
        /// Selecting an org node leaves no modality to edit, so the bindings are removed before the
        /// fields are cleared. Clearing first would write empty values into the previous row.
        /// </summary>
        private void modalityBrowser_OrgNodeActivated(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            ClearBindings(splitContainer1.Panel2);
            ClearFields(splitContainer1.Panel2);
        }

        #endregion


        /// <summary>
        /// Builds the lookup data that node activation needs, adds one placeholder row each for
        /// waiting rooms, inventory rooms and resource locations, and sets text limits from the
        /// schema.
        /// </summary>
        private void ModalityMaintenanceForm_Load(object sender, EventArgs e)
        {
            RISDataStore.getInstance().loadLookupTable(_dsModalityType);
            
            RISDataStore.getInstance().loadLookupTable(_dsWaitingRoom);
            mResourceLocations = (ResourceLocations)RISDataStore.getInstance().getLookupTable(mResourceLocations.DataSetName).Copy();
            dvWaitingRoom = new DataView(_dsWaitingRoom.WAITING_ROOM);
            // The placeholder waiting room has key 0, a blank name and description, and is
            // inactive. The waiting-room handler and Save both treat key 0 as no room.
            DataRowView viewWaitingRoom = dvWaitingRoom.AddNew();
            viewWaitingRoom[_dsWaitingRoom.WAITING_ROOM.WAITING_ROOM_KEYColumn.ColumnName] = 0;
            viewWaitingRoom[_dsWaitingRoom.WAITING_ROOM.NAMEColumn.ColumnName] = " ";
            viewWaitingRoom[_dsWaitingRoom.WAITING_ROOM.DESCRIPTIONColumn.ColumnName] = " ";
            viewWaitingRoom[_dsWaitingRoom.WAITING_ROOM.ACTIVEColumn.ColumnName] = "N";
            viewWaitingRoom.EndEdit();
            dvWaitingRoom.Sort = _dsWaitingRoom.WAITING_ROOM.NAMEColumn.ColumnName;

            RISDataStore.getInstance().loadLookupTable(_dsInventoryRooms);
            
            _dvInventoryRoom = new DataView(_dsInventoryRooms.INVENTORY_ROOMS);
            // Constraint checks are turned off before the placeholder inventory room with a null
            // key is added.
            _dsInventoryRooms.EnforceConstraints = false;

            DataRowView viewInvRooms = _dvInventoryRoom.AddNew();
            viewInvRooms[_dsInventoryRooms.INVENTORY_ROOMS.INVENTORY_ROOMS_KEYColumn.ColumnName] = System.DBNull.Value;
            viewInvRooms[_dsInventoryRooms.INVENTORY_ROOMS.DESCRIPTIONColumn.ColumnName] = "";
            viewInvRooms[_dsInventoryRooms.INVENTORY_ROOMS.INVENTORY_ROOMS_CODEColumn.ColumnName] = "";
            viewInvRooms[_dsInventoryRooms.INVENTORY_ROOMS.ACTIVEColumn.ColumnName] = "N";
            viewInvRooms.EndEdit();
            _dvInventoryRoom.Sort = _dsInventoryRooms.INVENTORY_ROOMS.INVENTORY_ROOMS_CODEColumn.ColumnName; ;

            // add an empty resource location
            int rowCount = mResourceLocations.RESOURCE_LOCATION.Select(mResourceLocations.RESOURCE_LOCATION.RESOURCE_LOCATION_KEYColumn.ColumnName + "=" + -1).Count();
            if (rowCount == 0)
            {
                ResourceLocations.RESOURCE_LOCATIONRow newRow = mResourceLocations.RESOURCE_LOCATION.NewRESOURCE_LOCATIONRow();
                newRow.DESCRIPTION = string.Empty;
                newRow.RESOURCE_LOCATION_KEY = -1;
                mResourceLocations.RESOURCE_LOCATION.Rows.InsertAt(newRow, 0);
            }

            // Each text box's MaxLength is taken from its column, so input cannot exceed the
            // stored width.
            txtModalityAETitle.MaxLength = DSDetails.Modality.MODALITY.AE_TITLEColumn.MaxLength;
            txtModalityStation.MaxLength = DSDetails.Modality.MODALITY.STATION_NAMEColumn.MaxLength;
            txtModalityDesc.MaxLength = DSDetails.Modality.MODALITY.DESCRIPTIONColumn.MaxLength;
            txtLocation.MaxLength = DSDetails.Modality.MODALITY.LOCATIONColumn.MaxLength;
            txtCode.MaxLength = DSDetails.Modality.MODALITY.CODEColumn.MaxLength;

            Logger.Log(101013, "Load End: " + DateTime.Today.TimeOfDay);

            // Attached only once Load has finished, so the bindings are removed whenever the form
            // is moved to a different parent from then on.
            this.ParentChanged += new EventHandler(ModalityMaintenanceForm_ParentChanged);
        }

        /// <summary>
        /// Dropping the bindings here stops controls from writing into rows after the form is moved
        /// to another container.
        /// </summary>
        void ModalityMaintenanceForm_ParentChanged(object sender, EventArgs e)
        {
            ClearBindings(splitContainer1.Panel2);            
        }


        #region DateTimePicker

        /// <summary>
        /// Turns the culture's short date pattern into the mask text that MaskTip shows. Example:
        /// "MM/dd/yyyy" becomes "mmmm/dd/yyyy", then "mmmm/dddd/yyyy", and the collapse steps
        /// reduce it to "mm/dd/yyyy". "M/d/yyyy" also ends as "mm/dd/yyyy".
        /// </summary>
        private void ultraDate_Enter(object sender, EventArgs e)
        {
            //Date time is set to current local culture type
            string DateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            DateFormat = DateFormat.Replace("M", "mm").Replace("d", "dd").Replace("mmmm", "mm").Replace("dddd", "dd").Replace("h", "hh").Replace("tt", CultureInfo.CurrentCulture.DateTimeFormat.AMDesignator + "|" + CultureInfo.CurrentCulture.DateTimeFormat.PMDesignator);
            Velneto.RISr2.DataWindow.DataWindowBase.ControlEnhancments.MaskTip.DisplayMask(DateFormat, (Control)sender);
        }
        #endregion

        /// <summary>
        /// The value reaches the row through its binding, so this handler only marks the form as
        /// changed.
        /// </summary>
        private void numMAX_STUDIES_TIMESLOT_ValueChanged(object sender, EventArgs e)
        {
            if (mBlnLoadingData || mBlnClearFields)
                return;

            FireDataChange();
        }

        /// <summary>
        /// The key is parsed from the text after the last space. Key 0, the placeholder room, is
        /// stored as null. For example, an item ending in "7" stores 7.
        /// </summary>
        private void cbxWaitingRoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mBlnLoadingData || mBlnClearFields)
                return;
            string code = cbxWaitingRoom.SelectedItem.ToString();
            code = code.Substring(code.LastIndexOf(' '));
            decimal waitingRoomKey = Convert.ToDecimal(code);
            if (waitingRoomKey == 0)
            {
                mdrModality.SetWAITING_ROOM_KEYNull();
            }
            else
            {
                mdrModality.WAITING_ROOM_KEY = waitingRoomKey;
            }
            FireDataChange();
        }

        // translate the user control at the time of loading form
        private void ModalityMaintenanceForm_Layout(object sender, LayoutEventArgs e)
        {
            chkActive.Text= GUIIntercept.ApplyTranslation(this.chkActive.Text, true);
            chkAllowSched.Text = GUIIntercept.ApplyTranslation(this.chkAllowSched.Text, true);
            chkDigital.Text = GUIIntercept.ApplyTranslation(this.chkDigital.Text, true);
            chkExcludeSearch.Text = GUIIntercept.ApplyTranslation(this.chkExcludeSearch.Text, true);
            chkExcludeMyView.Text = GUIIntercept.ApplyTranslation(this.chkExcludeMyView.Text, true);
            label1.Text = GUIIntercept.ApplyTranslation(this.label1.Text, true);
            lblCloseDate.Text = GUIIntercept.ApplyTranslation(this.lblCloseDate.Text, true);
            lblLocation.Text = GUIIntercept.ApplyTranslation(this.lblLocation.Text, true);
            lblMAX_STUDIES_TIMESLOT.Text = GUIIntercept.ApplyTranslation(this.lblMAX_STUDIES_TIMESLOT.Text, true);
            lblModalityDesc.Text = GUIIntercept.ApplyTranslation(this.lblModalityDesc.Text, true);
            lblModalityStation.Text = GUIIntercept.ApplyTranslation(this.lblModalityStation.Text, true);
            lblModalityTitle.Text = GUIIntercept.ApplyTranslation(this.lblModalityTitle.Text, true);
            lblModalityType.Text = GUIIntercept.ApplyTranslation(this.lblModalityType.Text, true);
            lblOpenDate.Text = GUIIntercept.ApplyTranslation(this.lblOpenDate.Text, true);
            lblWaitingRoom.Text = GUIIntercept.ApplyTranslation(this.lblWaitingRoom.Text, true);
            lblInventoryRoom.Text = GUIIntercept.ApplyTranslation(this.lblInventoryRoom.Text, true);
            lblResLocation.Text = GUIIntercept.ApplyTranslation(this.lblResLocation.Text, true);
        }

        private void lblWaitingRoom_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A decimal SelectedValue is a real room key. Any other value, such as the null key of the
        /// placeholder row, clears the row's inventory-room key.
        /// </summary>
        private void cbxInventoryRoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mBlnLoadingData || mBlnClearFields)
                return;

            if (cbxInventoryRoom.SelectedValue is decimal)
            {
                mdrModality.INVENTORY_ROOM_KEY = (decimal)cbxInventoryRoom.SelectedValue;
            }
            else
            {
                mdrModality.SetINVENTORY_ROOM_KEYNull();
            }
            FireDataChange();
        }

        /// <summary>
        /// Same text parsing as the waiting room. An item ending in "-1" gives -1, which is the
        /// empty placeholder location and is stored as null. Any other key is stored as it is.
        /// </summary>
        private void cbxResourceLocations_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mBlnLoadingData || mBlnClearFields)
                return;
            string code = cbxResourceLocations.SelectedItem.ToString();
            code = code.Substring(code.LastIndexOf(' '));
            decimal locationKey = Convert.ToDecimal(code);
            if (locationKey == -1)
            {
                mdrModality.SetRESOURCE_LOCATION_KEYNull();
            }
            else
            {
                mdrModality.RESOURCE_LOCATION_KEY = locationKey;
            }
            FireDataChange();
        }
    }
}
