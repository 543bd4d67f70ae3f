/*
 * Copies the screening group type editor's controls into the typed dataset row held in `row`, and
 * fills those controls back from it. It also handles the New and Delete buttons and the grid that
 * lists every group type. Selecting a grid row can prompt to save pending edits, then reloads the
 * panel through `loadScreenGroupType`. The selection handler is detached around programmatic
 * selection changes so those changes don't trigger that prompt. Each save helper writes one kind
 * of control: multi-select lists become delimited key strings, check boxes become "Y"/"N", and
 * empty inputs become nulls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.r2Common;
using Velneto.RISr2.r2Common.ControlIntercept;
using log4net;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MassScheduling
{
    public partial class MassSchedulingGroupTypeConfiguration : ContentAreaBase
    {
        #region Save
        /// <summary>
        /// Joins the checked rows of each multi-select combo into one comma-separated string, e.g.
        /// checked cell values "3", "7" and "9" become "3,7,9". Distribution rules read cell 1,
        /// while the other combos read cell 0. For the last three combos, the Count check on the
        /// combo Value keeps Aggregate from running on an empty selection, which would throw. An
        /// empty selection instead writes a null column.
        /// </summary>
        private void SaveMultiSelects()
        {
            //Saving all grids info into string
            row.RULES_DISTRIBUTE_MASS_REPORTS =
                cmbDistributionRules.CheckedRows.Select(o => o.Cells[1].Value.ToString()).Aggregate((s1, s2) => s1 + "," + s2);

            row.AVAILABILITY_INDICATORS =
                cmbAvailabilityIndicators.CheckedRows.Select(o => o.Cells[0].Value.ToString()).Aggregate((s1, s2) => s1 + "," + s2);

            if (((List<Object>)cmbStatusesToIncrementNoShow.Value).Count > 0)
            {
                row.NO_SHOW_STATUS_KEYS =
                   cmbStatusesToIncrementNoShow.CheckedRows.Select(o => o.Cells[0].Value.ToString()).Aggregate((s1, s2) => s1 + "," + s2);
            }
            else
                row.SetNO_SHOW_STATUS_KEYSNull();


            // MASS_EOD_ON_STATUS_CHANGE in SaveCheckBoxes depends on this same Count test, so that
            // flag and this column stay in step.
            if (((List<Object>)cmbFireEODLogicStatuses.Value).Count > 0)
            {
                row.MASS_EOD_SINGLE_STUDY_STATUSES =
                    cmbFireEODLogicStatuses.CheckedRows.Select(o => o.Cells[0].Value.ToString()).Aggregate((s1, s2) => s1 + "," + s2);
            }
            else
                row.SetMASS_EOD_SINGLE_STUDY_STATUSESNull();


            if (((List<Object>)cmbEODCancellationStatuses.Value).Count > 0)
            {
                row.EXCLUSION_STATUS_KEYS_FOR_CANC =
                    cmbEODCancellationStatuses.CheckedRows.Select(o => o.Cells[0].Value.ToString()).Aggregate((s1, s2) => s1 + "," + s2);
                }
            else
                row.SetEXCLUSION_STATUS_KEYS_FOR_CANCNull();

        }
        /// <summary>
        /// Joins the SPS_CODE_KEY column of every row in the picker's first selected-items table
        /// with ";" rather than ",", e.g. keys 11 and 12 become "11;12".
        /// </summary>
        private void SaveSPSPicker()
        {
            try
            {
                // Saving sps info into string
                row.SPS_CODE_KEYS =
                    mpMultiPickerSPSCodes.SelectedItemsDS.Tables[0].Rows.Cast<DataRow>().Select(r => r["SPS_CODE_KEY"].ToString()).Aggregate(
                (sps1, sps2) => sps1 + ";" + sps2);
            }
            catch (ArgumentException ex)
            {
                // The error is shown and then rethrown, so the calling code still sees the failure
                // and does not go on as if the save succeeded.
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }
        /// <summary>
        /// Copies free-text fields straight into the row. The optional view names and the EOD day
        /// range are stored as null when their boxes are empty.
        /// </summary>
        private void SaveTextBoxes()
        {
            row.UNSCHEDULED_VIEW_NAME = txtUnscheduledWorklistViewName.Text;
            row.DUPLICATE_VIEW_NAME = txtDeuplicateViewName.Text;
            row.DESCRIPTION = txtSGTDescription.Text;
            // Both boxes must have text, or the range is stored as null. The "To" value comes
            // first, e.g. To=5 and From=2 are saved as "5:2". clearAllControls empties both Text
            // properties, so a new record stores null here unless the user types both values.
            if (EODDaysBetweenTo.Text != "" && EODDaysBetwenFrom.Text != "")
                row.MASS_EOD_PREV_DAYS_NUMBER = EODDaysBetweenTo.Value.ToString() + ":" + EODDaysBetwenFrom.Value.ToString();
            else
                row.SetMASS_EOD_PREV_DAYS_NUMBERNull();
            if (txtBlockingView.Text != "")
                row.EOD_BLOCKING_VIEW = txtBlockingView.Text;
            else
                row.SetEOD_BLOCKING_VIEWNull();
            if (txtCancelView.Text != "")
                row.EOD_CANCEL_VIEW = txtCancelView.Text;
            else
                row.SetEOD_CANCEL_VIEWNull();
        }
        /// <summary>
        /// Each check box maps to "Y" when checked and "N" otherwise.
        /// </summary>
        private void SaveCheckBoxes()
        {
            row.AUTO_PRINT_APPOINTMENT_LETTERS = chkAutoPrint.Checked ? "Y" : "N";
            row.USE_ROUND_NUMBER = chbRoundNumber.Checked ? "Y" : "N";
            row.USE_EXTRA_FIELD = chbExtraField.Checked ? "Y" : "N";
            row.ACTIVE = chkActive.Checked ? "Y" : "N";
            row.GET_SECM_FOR_DIST_MASS_REPORTS = chkCreatPACSAccount.Checked ? "Y" : "N";
            // This flag is not a check box: it is "Y" when at least one fire-EOD status is
            // selected, e.g. two selected statuses give "Y" and none give "N".
            row.MASS_EOD_ON_STATUS_CHANGE = ((List<Object>)cmbFireEODLogicStatuses.Value).Count > 0 ? "Y" : "N";


        }
        #endregion

        #region Buttons
        /// <summary>
        /// make a new empty record and refresh grid view. 
        /// resets all values
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Clearing the grid selection would raise AfterSelectChange and its save prompt, so
            // the handler is removed for the Clear and then attached again.
            if (Logger.IsDebugEnabled)
                Logger.Debug("Clicked on New");
            //Remove change event from ugMassScreenGroupType so no popups are generated now
            ugMassScreenGroupType.AfterSelectChange -= new AfterSelectChangeEventHandler(ugMassScreenGroupType_AfterSelectChange);
            ugMassScreenGroupType.Selected.Rows.Clear();
            ugMassScreenGroupType.AfterSelectChange += new AfterSelectChangeEventHandler(ugMassScreenGroupType_AfterSelectChange);
            // The new row comes from NewRow on the current dataset's table and becomes the row
            // that the save helpers write into.
            row = (Velneto.RISr2.Datastore.WebReference.MassScreeningType.MASS_SCREENING_GROUP_TYPERow)sgt.MASS_SCREENING_GROUP_TYPE.NewRow();
            EnableDisableAllControls(true);
            clearAllControls();
            // clearAllControls unchecks Active, so it is set again afterward: a new record starts
            // as active.
            chkActive.Checked = true;
            // ClearChanges runs after every programmatic edit above, the same order used after a
            // delete and after a load.
            ClearChanges();
        }
        /// <summary>
        /// Turns all editor inputs on or off together. The chained assignment passes `enabled` from
        /// right to left through every Enabled property.
        /// </summary>
        private void EnableDisableAllControls(bool enabled)
        {
            cmbNavBarForScheduledStudiesWorklist.Enabled = cmbNavBarForScheduledStudiesWorklist.Enabled = cmbDefaultOrderingOrganization.Enabled = cmbDefaultPatientClass.Enabled = cmbStatusForScheduledStudies.Enabled =
            cmbScheduledStudiesWorklistName.Enabled = cmbEODCancellationStatus.Enabled = cmbDefaultExecutionReason.Enabled = cmbNoShowReason.Enabled = cmbBlockingCode.Enabled = cmbNoShowCountField.Enabled =
                cmbBlockedUntilRoundNumber.Enabled = cmbBlockingCodeField.Enabled = cmbLastScreeningDateField.Enabled = cmbDistributionRules.Enabled = cmbAvailabilityIndicators.Enabled = cmbStatusesToIncrementNoShow.Enabled =
                cmbEODCancellationStatuses.Enabled = cmbFireEODLogicStatuses.Enabled = mpMultiPickerSPSCodes.Enabled = txtUnscheduledWorklistViewName.Enabled
                = txtDeuplicateViewName.Enabled = txtBlockingView.Enabled = txtCancelView.Enabled = txtSGTDescription.Enabled = cmbDistributionRules.Enabled =
                chkAutoPrint.Enabled = chkCreatPACSAccount.Enabled = chkActive.Enabled = chbRoundNumber.Enabled = chbExtraField.Enabled = daysInThefuture.Enabled = allowCancelReschedule.Enabled =
                allowPatientReschedule.Enabled = availableAppointmentMyVue.Enabled = allowedNoShow.Enabled = SetStatusesVal.Enabled = maxGroupSize.Enabled = EODDaysBetweenTo.Enabled = EODDaysBetwenFrom.Enabled = enabled;
        }

        /// <summary>
        /// handle to Delete button click event
        /// Deletes a record from database
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Deletes only a saved record: the key must be positive and the description non-empty.
            // Otherwise an information message is shown and nothing changes.
            if (Logger.IsDebugEnabled)
                Logger.Debug("Clicked on delete");
            try
            {
                if (row != null && row.SCREENING_GROUP_TYPE_KEY > 0 && row.DESCRIPTION != "")
                {
                    if (MessageBox.Show("Are you sure you want to delete " + row.DESCRIPTION, "Delete Screening Group Type", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Delete marks the row, and updateLookupTable then sends the whole dataset
                        // so the deletion is stored.
                        row.Delete();
                        RISDataStore.getInstance().updateLookupTable(sgt);
                        // clear panel on right               
                        clearAllControls();
                        refreshUGMassScreenGroupType();
                        // The handler is detached while the selection is cleared, so no save
                        // prompt appears for the row that was just removed. The editor is then
                        // disabled until a row is picked or New is pressed.
                        ugMassScreenGroupType.AfterSelectChange -= new AfterSelectChangeEventHandler(ugMassScreenGroupType_AfterSelectChange);
                        ugMassScreenGroupType.Selected.Rows.Clear();
                        ugMassScreenGroupType.AfterSelectChange += new AfterSelectChangeEventHandler(ugMassScreenGroupType_AfterSelectChange);
                        EnableDisableAllControls(false);
                        ClearChanges();
                    }
                }
                else
                {
                    MessageBox.Show("Invalid screening group type. Can Not Delete", "Delete Screening Group Type", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the delete or the update ends up here. The user sees the
                // message about existing groups, and the exception is logged at error level.
                MessageBox.Show("Can Not Delete. Make sure there are no exsiting groups belong to this screening group type", "Delete Screening Group Type", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (Logger.IsErrorEnabled)
                    Logger.Error("Couldnt delete group", ex);
            }
        }
        #endregion

        #region control helpers
        /// <summary>
        /// Clears fields on all panels
        /// </summary>
        private void clearAllControls()
        {
            //general page
            txtUnscheduledWorklistViewName.Text = "";
            // Numeric boxes get both Value and Text reset. The EOD day boxes are set to 0 and then
            // given empty Text, which SaveTextBoxes reads as "no range".
            txtDeuplicateViewName.Text = "";
            txtBlockingView.Text = "";
            txtCancelView.Text = "";
            txtSGTDescription.Text = "";
            daysInThefuture.Value = 0;
            allowCancelReschedule.Text = "";
            allowPatientReschedule.Text = "";
            availableAppointmentMyVue.Text = "";
            allowedNoShow.Text = "";
            SetStatusesVal.Text = "";
            // Group size returns to the control's own Minimum rather than 0.
            maxGroupSize.Value = maxGroupSize.Minimum;
            EODDaysBetweenTo.Value = 0;
            EODDaysBetwenFrom.Value = 0;
            EODDaysBetweenTo.Text = "";
            EODDaysBetwenFrom.Text = "";
            // Each single-select combo goes back to its first row, so every such combo must hold
            // at least one row when this runs.
            cmbNavBarForScheduledStudiesWorklist.SelectedRow = cmbNavBarForScheduledStudiesWorklist.Rows[0];
            cmbDefaultOrderingOrganization.SelectedRow = cmbDefaultOrderingOrganization.Rows[0];
            cmbDefaultPatientClass.SelectedRow = cmbDefaultPatientClass.Rows[0];
            cmbStatusForScheduledStudies.SelectedRow = cmbStatusForScheduledStudies.Rows[0];
            cmbScheduledStudiesWorklistName.SelectedRow = cmbScheduledStudiesWorklistName.Rows[0];
            cmbEODCancellationStatus.SelectedRow = cmbEODCancellationStatus.Rows[0];
            cmbDefaultExecutionReason.SelectedRow = cmbDefaultExecutionReason.Rows[0];
            cmbNoShowReason.SelectedRow = cmbNoShowReason.Rows[0];
            cmbBlockingCode.SelectedRow = cmbBlockingCode.Rows[0];
            cmbNoShowCountField.SelectedRow = cmbNoShowCountField.Rows[0];
            cmbBlockedUntilRoundNumber.SelectedRow = cmbBlockedUntilRoundNumber.Rows[0];
            cmbBlockingCodeField.SelectedRow = cmbBlockingCodeField.Rows[0];
            cmbLastScreeningDateField.SelectedRow = cmbLastScreeningDateField.Rows[0];
            // Unchecking a multi-select entry means setting its "Selected" cell to false on every
            // row of that combo.
            foreach (UltraGridRow gridRow in cmbDistributionRules.Rows)
            {
                gridRow.Cells["Selected"].Value = false;
            }
            foreach (UltraGridRow gridRow in cmbAvailabilityIndicators.Rows)
            {
                gridRow.Cells["Selected"].Value = false;
            }
            foreach (UltraGridRow gridRow in cmbStatusesToIncrementNoShow.Rows)
            {
                gridRow.Cells["Selected"].Value = false;
            }

            foreach (UltraGridRow gridRow in cmbEODCancellationStatuses.Rows)
            {
                gridRow.Cells["Selected"].Value = false;
            }

            foreach (UltraGridRow gridRow in cmbFireEODLogicStatuses.Rows)
            {
                gridRow.Cells["Selected"].Value = false;
            }

            // All check boxes end up unchecked here, including Active, which btnNew_Click checks
            // again afterward.
            chkAutoPrint.Checked = false;
            chkCreatPACSAccount.Checked = false;
            chbRoundNumber.Checked = false;
            chbExtraField.Checked = false;
            chkActive.Checked = false;
            ClearSPSPicker();
        }

        /// <summary>
        /// DataChanged is detached while the picker's target grid is emptied and then attached
        /// again, so clearing does not run mpMultiPickerSPSCodes_DataChanged.
        /// </summary>
        private void ClearSPSPicker()
        {
            mpMultiPickerSPSCodes.DataChanged -= new System.EventHandler(mpMultiPickerSPSCodes_DataChanged);
            mpMultiPickerSPSCodes.ClearTargetGrid();
            mpMultiPickerSPSCodes.DataChanged += new System.EventHandler(mpMultiPickerSPSCodes_DataChanged);

        }
        /// <summary>
        /// Refresh UGMassScreenGroupType table
        /// </summary>
        private void refreshUGMassScreenGroupType()
        {
            // setting binding data to the grid
            ugMassScreenGroupType.AfterSelectChange -= new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(ugMassScreenGroupType_AfterSelectChange);
            // Builds a fresh dataset instance, fills it from the data store and binds its table to
            // the grid. Because `sgt` is replaced, later NewRow, Select and update calls use the
            // reloaded data. The selection handler is off during the rebind.
            if (Logger.IsDebugEnabled)
                Logger.Debug("Loading MASS_SCREENING_GROUP_TYPE table");
            sgt = new Velneto.RISr2.Datastore.WebReference.MassScreeningType();
            RISDataStore.getInstance().loadLookupTable(sgt);
            ugMassScreenGroupType.DataSource = sgt.MASS_SCREENING_GROUP_TYPE;
            ugMassScreenGroupType.AfterSelectChange += new AfterSelectChangeEventHandler(ugMassScreenGroupType_AfterSelectChange);

            // After a reload, the first grid row whose DESCRIPTION equals the description box is
            // made active and selected again. With an empty box, nothing is selected.
            if (txtSGTDescription.Text != "")
            {
                foreach (UltraGridRow gridRow in ugMassScreenGroupType.Rows)
                {
                    if (gridRow.Cells["DESCRIPTION"].Value.ToString() == txtSGTDescription.Text)
                    {
                        ugMassScreenGroupType.ActiveRow = gridRow;
                        ClearChanges();
                        ugMassScreenGroupType.Selected.Rows.Add(gridRow);
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Runs when the grid selection changes. With pending changes it asks Yes/No/Cancel: Yes
        /// saves, No discards the changes, and Cancel returns without loading the newly selected
        /// row.
        /// </summary>
        private void ugMassScreenGroupType_AfterSelectChange(object sender, EventArgs e)
        {
            if (HasChanges)
            {
                switch (MessageBox.Show("Save Changes?", "Changes were not saved", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes: //Save
                        Save();
                        break;
                    case DialogResult.No:
                        ClearChanges();
                        break;
                    case DialogResult.Cancel:
                        return;
                }
            }
            UltraGridRow activeRow = ugMassScreenGroupType.ActiveRow;
            // Finds the record by the active row's key; e.g. key "12" gives the filter
            // "SCREENING_GROUP_TYPE_KEY = 12". Trim strips spaces from the key text. When the
            // typed-array pattern matches, the first match becomes the current row; otherwise
            // `row` keeps its previous value.
            if (sgt.MASS_SCREENING_GROUP_TYPE.Select("SCREENING_GROUP_TYPE_KEY = " + activeRow.Cells["SCREENING_GROUP_TYPE_KEY"].Value.ToString().Trim()) is Velneto.RISr2.Datastore.WebReference.MassScreeningType.MASS_SCREENING_GROUP_TYPERow[] rows)
            {
                row = rows[0];
            }
            // The controls are cleared before loading, so any field the load helpers leave
            // untouched shows its default value rather than the previous record's.
            EnableDisableAllControls(true);
            clearAllControls();
            loadScreenGroupType();
        }

        /// <summary>
        /// Only DESCRIPTION and ACTIVE stay visible, as read-only columns with translated captions.
        /// Every other column is hidden, the columns are resized to fit the grid, and clicking a
        /// header sorts by that single column.
        /// </summary>
        private void ugMassScreenGroupType_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            //Setting grid appereance here, Must to follow same pattern across this panel and the other 4 panels

            // hide all the fields in the grid except the ones marked as visible 
            e.Layout.ScrollBounds = ScrollBounds.ScrollToLastItem; ;
            e.Layout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;

            e.Layout.Bands[0].Columns["DESCRIPTION"].CellActivation = Activation.NoEdit;
            e.Layout.Bands[0].Columns["DESCRIPTION"].Header.Caption =
                GUIIntercept.ApplyTranslation("DESCRIPTION");
            e.Layout.Bands[0].Columns["DESCRIPTION"].CellAppearance.TextHAlign = e.Layout.Bands[0].Columns["DESCRIPTION"].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
            e.Layout.Bands[0].Columns["ACTIVE"].CellActivation = Activation.NoEdit;
            e.Layout.Bands[0].Columns["ACTIVE"].Header.Caption =
                GUIIntercept.ApplyTranslation("ACTIVE");
            foreach (UltraGridColumn crntCol in e.Layout.Bands[0].Columns)
            {
                if (crntCol != e.Layout.Bands[0].Columns["DESCRIPTION"] && crntCol != e.Layout.Bands[0].Columns["ACTIVE"])
                {
                    crntCol.Hidden = true;
                }
            }
            e.Layout.Bands[0].Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            e.Layout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            e.Layout.ScrollBounds = ScrollBounds.ScrollToLastItem;
        }
        /// <summary>
        /// Fills the editor from `row` in a fixed order: numeric boxes, single selects, multi
        /// selects, SPS picker, text boxes, check boxes. It then runs ValidateBeforeSave.
        /// ClearChanges is reached only when every step succeeds. Any exception shows one error
        /// message that the stored values are illegal, and the controls keep whatever had been
        /// loaded up to that point.
        /// </summary>
        public void loadScreenGroupType()
        {
            try
            {
                if (Logger.IsInfoEnabled)
                {
                    Logger.Info(string.Format("Loading existing SGType: key {0}, description: {1}",
                        row.SCREENING_GROUP_TYPE_KEY.ToString(), row.DESCRIPTION));
                }
                if (Logger.IsDebugEnabled)
                    Logger.Debug("Loading numeric updown");
                LoadNumericUpdowns();
                if (Logger.IsDebugEnabled)
                    Logger.Debug("Loading single select UltraCombos");

                LoadSingleSelects();

                if (Logger.IsDebugEnabled)
                    Logger.Debug("Loading multi select UltraCombos");
                LoadMultiSelects();

                if (Logger.IsDebugEnabled)
                    Logger.Debug("Loading sps picker");
                LoadSPSPicker();

                if (Logger.IsDebugEnabled)
                    Logger.Debug("Loading Textboxes and checkboxes");
                LoadTextBoxes();

                LoadCheckBoxes();

                if (Logger.IsDebugEnabled)
                    Logger.Debug("Validating all controls");
                ValidateBeforeSave();
                ClearChanges();
            }
            catch (Exception)
            {
                //if exception, data is illegal and message is shown about data at hand cannot be loaded and to use
                // the lookup table
                MessageBox.Show("Could not load Screening Group Type. Values are illegal. Please correct values thourgh lookup mechanism", "Error laoding Screening Group Type", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The days-to-start and maximum group size columns are read without a null check. Each
        /// nullable column instead leaves its box with empty Text when it is null.
        /// </summary>
        private void LoadNumericUpdowns()
        {
            daysInThefuture.Value = row.MASS_SCHED_DAYS_TO_START_DATE;
            maxGroupSize.Value = row.MAX_SCREENING_GROUP_SIZE;
            if (row.IsMYVUE_RESCHED_DAYS_FROM_ORIGNull())
                allowPatientReschedule.Text = "";
            else
            {
                // Value is set first and then copied into Text, so the box shows the stored
                // number, e.g. 14 shows as "14".
                allowPatientReschedule.Value = row.MYVUE_RESCHED_DAYS_FROM_ORIG;
                allowPatientReschedule.Text = allowPatientReschedule.Value.ToString();
            }
            if (row.IsMYVUE_CANCEL_RESCHEDULE_HOURSNull())
                allowCancelReschedule.Text = "";
            else
            {
                allowCancelReschedule.Value = row.MYVUE_CANCEL_RESCHEDULE_HOURS;
                allowCancelReschedule.Text = allowCancelReschedule.Value.ToString();
            }

            if (row.IsMYVUE_RESCHED_DAYS_IN_FUTURENull())
                availableAppointmentMyVue.Text = "";
            else
            {
                availableAppointmentMyVue.Value = row.MYVUE_RESCHED_DAYS_IN_FUTURE;
                availableAppointmentMyVue.Text = availableAppointmentMyVue.Value.ToString();
            }

            if (row.IsNUMBER_OF_ALLOWED_NOSHOWSNull())
                allowedNoShow.Text = "";
            else
            {
                allowedNoShow.Value = row.NUMBER_OF_ALLOWED_NOSHOWS;
                allowedNoShow.Text = allowedNoShow.Value.ToString();
            }

            if (row.IsREFRESH_SCREENING_GROUPS_DAYSNull())
                SetStatusesVal.Text = "";
            else
            {
                SetStatusesVal.Value = row.REFRESH_SCREENING_GROUPS_DAYS;
                SetStatusesVal.Text = SetStatusesVal.Value.ToString();
            }
        }
        #endregion

    }
}
