/*
 * Copies the currently selected screening group type record, held in the shared field `row`, into
 * the configuration screen's editors. Single-select combos are matched on their value member, and
 * multi-select combos get the "Selected" cell set for each listed key. The SPS picker, text boxes,
 * the EOD day range and the Y/N check boxes are filled as well. Selecting a grid row first settles
 * any unsaved edits, then points `row` at the matching record in `sgt`, enables and clears the
 * controls, and reloads. Other members attach tooltips and keep the outer group box sized as the
 * EOD and MyVue sections expand and collapse.
 */
#region Imports

using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;

using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker;
using log4net;


#endregion
namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MassScheduling
{
	public partial class MassSchedulingGroupTypeConfiguration : ContentAreaBase
	{
		/// <summary>
		/// The first five fields are read without a null check. Each later field is loaded only
		/// when its column is not null; when it is null, the combo keeps whatever selection it
		/// already had.
		/// </summary>
		private void LoadSingleSelects()
		{
			LoadSingleSelectComboBox(cmbNavBarForScheduledStudiesWorklist, row.NAVBAR_NAME.ToString());
			LoadSingleSelectComboBox(cmbDefaultOrderingOrganization, row.SCHEDULE_ORDERING_ORG.ToString());
			LoadSingleSelectComboBox(cmbDefaultPatientClass, row.SCHEDULE_PATIENT_CLASS.ToString());
			LoadSingleSelectComboBox(cmbStatusForScheduledStudies, row.TARGET_STATUS_KEY.ToString());
			LoadSingleSelectComboBox(cmbScheduledStudiesWorklistName, row.WORKLIST_NAME.ToString());
			if (!row.IsNO_SHOW_COUNT_FIELDNull())
			{
				LoadSingleSelectComboBox(cmbNoShowCountField, row.NO_SHOW_COUNT_FIELD.ToString());
			}
			if (!row.IsBLOCK_UNTIL_ROUND_NUMBER_FIELDNull())
			{
				LoadSingleSelectComboBox(cmbBlockedUntilRoundNumber, row.BLOCK_UNTIL_ROUND_NUMBER_FIELD.ToString());
			}
			if (!row.IsMM_BLOCKING_CODE_KEY_FIELDNull())
			{
				LoadSingleSelectComboBox(cmbBlockingCodeField, row.MM_BLOCKING_CODE_KEY_FIELD.ToString());
			}
			if (!row.IsMM_LAST_SCREENING_DATE_FIELDNull())
			{
				LoadSingleSelectComboBox(cmbLastScreeningDateField, row.MM_LAST_SCREENING_DATE_FIELD.ToString());
			}
			if (!row.IsEOD_BLOCKING_CODE_KEYNull())
			{
				LoadSingleSelectComboBox(cmbBlockingCode, row.EOD_BLOCKING_CODE_KEY.ToString());
			}
			if (!row.IsDEFAULT_NOSHOW_REASON_KEYNull())
			{
				LoadSingleSelectComboBox(cmbNoShowReason, row.DEFAULT_NOSHOW_REASON_KEY.ToString());
			}
			if (!row.IsCANCELLED_BY_HOSPITAL_KEYNull())
			{
				LoadSingleSelectComboBox(cmbEODCancellationStatus, row.CANCELLED_BY_HOSPITAL_KEY.ToString());
			}
			if (!row.IsDEFAULT_EXCLUSION_REASON_KEYNull())
			{
				LoadSingleSelectComboBox(cmbDefaultExecutionReason, row.DEFAULT_EXCLUSION_REASON_KEY.ToString());
			}
		}
		/// <summary>
		/// Walks the combo's rows and compares each row's value-member cell, as text, with value.
		/// The first exact match becomes the selected row and the loop stops. For example, value
		/// "12" selects the row whose value-member cell reads "12". The comparison is case- and
		/// whitespace-sensitive. When no row matches, the current selection is left unchanged.
		/// </summary>
		private void LoadSingleSelectComboBox(UltraCombo cmb, string value)
		{
			if (Logger.IsDebugEnabled)
			{
				Logger.Debug("Loading " + cmb.Name);
			}
			foreach (UltraGridRow row in cmb.Rows)
			{
				// Both sides are compared as strings, so a numeric key must be passed as its
				// ToString form to match.
				if (row.Cells[cmb.ValueMember].Value.ToString() == value)
				{
					cmb.SelectedRow = row;
					break;
				}
			}
		}
		/// <summary>
		/// The distribution rules combo matches keys against cell index 1, while the other combos
		/// match against cell index 0. The index passed must be the column that holds the stored
		/// key.
		/// </summary>
		private void LoadMultiSelects()
		{
			LoadMultiSelectComboBox(cmbDistributionRules, row.RULES_DISTRIBUTE_MASS_REPORTS, 1);
			LoadMultiSelectComboBox(cmbAvailabilityIndicators, row.AVAILABILITY_INDICATORS, 0);
			if (!row.IsNO_SHOW_STATUS_KEYSNull())
			{
				LoadMultiSelectComboBox(cmbStatusesToIncrementNoShow, row.NO_SHOW_STATUS_KEYS, 0);
			}
			if (!row.IsMASS_EOD_SINGLE_STUDY_STATUSESNull())
			{
				LoadMultiSelectComboBox(cmbFireEODLogicStatuses, row.MASS_EOD_SINGLE_STUDY_STATUSES, 0);
			}
			if (!row.IsEXCLUSION_STATUS_KEYS_FOR_CANCNull())
			{
				LoadMultiSelectComboBox(cmbEODCancellationStatuses, row.EXCLUSION_STATUS_KEYS_FOR_CANC, 0);
			}
		}
		/// <summary>
		/// Takes a comma-separated key list and marks every combo row whose cell at index is in
		/// that list by setting its "Selected" cell to true. Rows that do not match are not set
		/// back to false, so any earlier ticks stay until the controls are cleared.
		/// </summary>
		private void LoadMultiSelectComboBox(UltraCombo cmb, string value, int index)
		{
			if (Logger.IsDebugEnabled)
			{
				Logger.Debug("Loading " + cmb.Name);
			}
			// A single key gets a trailing comma before the split. For example, "5" becomes "5,",
			// which splits into "5" and an empty entry. "3,9" splits into "3" and "9".
			if (!value.Contains(","))
			{
				value = value + ",";
			}
			string[] values = value.Split(new char[] { ',' });
			foreach (UltraGridRow row in cmb.Rows)
			{
				// The match is an exact string comparison against the split entries, so "3, 9"
				// would yield " 9", which does not match a cell reading "9".
				if (values.Contains(row.Cells[index].Value.ToString()))
				{
					row.Cells["Selected"].Value = true;
				}
			}
		}
		/// <summary>
		/// SPS_CODE_KEYS holds semicolon-separated keys. For example, "3;7" becomes the list "3",
		/// "7", while "3" with no semicolon becomes a one-item list. The picker then moves the
		/// items whose SPS_CODE_KEY column matches those values.
		/// </summary>
		private void LoadSPSPicker()
		{
			// The picker is cleared before the move, so each load starts from its cleared state
			// rather than adding to the previous type's selection.
			ClearSPSPicker();
			List<string> values;
			if (row.SPS_CODE_KEYS.IndexOf(";") < 0)
			{
				values = new List<string>();
				values.Add(row.SPS_CODE_KEYS);
			}
			else
			{
				values = row.SPS_CODE_KEYS.Split(new char[] { ';' }).ToList();
			}
			mpMultiPickerSPSCodes.MoveItemsByColumnValues("SPS_CODE_KEY", values);
		}
		/// <summary>
		/// The view names and description are copied straight from the row. The EOD day range and
		/// the two EOD views are null-checked.
		/// </summary>
		private void LoadTextBoxes()
		{
			txtUnscheduledWorklistViewName.Text = row.UNSCHEDULED_VIEW_NAME;
			txtDeuplicateViewName.Text = row.DUPLICATE_VIEW_NAME;
			txtSGTDescription.Text = row.DESCRIPTION;
			if (row.IsMASS_EOD_PREV_DAYS_NUMBERNull())
			{
				// The chained assignment blanks both range editors when no range is stored.
				EODDaysBetweenTo.Text = EODDaysBetwenFrom.Text = "";
			}
			else
			{
				// The stored range has the form "a:b", and both parts must parse as integers or
				// int.Parse throws. The larger number goes to EODDaysBetweenTo and the smaller to
				// EODDaysBetwenFrom, so "7:2" and "2:7" both give To = 7 and From = 2.
				string[] daysSplit = row.MASS_EOD_PREV_DAYS_NUMBER.Split(new char[] { ':' });
				EODDaysBetweenTo.Value = Math.Max(int.Parse(daysSplit[0]), int.Parse(daysSplit[1]));
				EODDaysBetwenFrom.Value = Math.Min(int.Parse(daysSplit[0]), int.Parse(daysSplit[1]));
			}
			// A null view column shows as empty text instead of being read, since reading a null
			// typed column is avoided by the Is...Null check.
			txtBlockingView.Text = row.IsEOD_BLOCKING_VIEWNull() ? "" : row.EOD_BLOCKING_VIEW;
			txtCancelView.Text = row.IsEOD_CANCEL_VIEWNull() ? "" : row.EOD_CANCEL_VIEW;
		}
		/// <summary>
		/// Each box is checked only when its column is exactly "Y". Any other value, such as "N",
		/// "y" or an empty string, leaves it unchecked.
		/// </summary>
		private void LoadCheckBoxes()
		{
			chkAutoPrint.Checked = (row.AUTO_PRINT_APPOINTMENT_LETTERS == "Y");
			chbRoundNumber.Checked = (row.USE_ROUND_NUMBER == "Y");
			chbExtraField.Checked = (row.USE_EXTRA_FIELD == "Y");
			chkCreatPACSAccount.Checked = (row.GET_SECM_FOR_DIST_MASS_REPORTS == "Y");
			chkActive.Checked = (row.ACTIVE == "Y");
		}
		private void AddToolTips()
		{
			// The manager is created on the components container, and Dispose releases that
			// container with everything in it.
			ultraToolTipManager = new UltraToolTipManager(components);
			ultraToolTipManager.ContainingControl = this;

			// Attach the UltraToolTipManager to the UltraWinToolTip component...
			toolTipper = new UltraToolTipR2(ultraToolTipManager);


			toolTipper.AddToolTip(multiselectionPicker1, "", @"The studies available to schedule for this Screening Group Type.");
			toolTipper.AddToolTip(ultraGrpSchedulingAndLetterDistribution, "", @"The studies available to schedule for this Screening Group Type.");

			toolTipper.AddToolTip(cmbDistributionRules, "", @"RuleSets to execute before mass distribution of sheduling letters." + Environment.NewLine + @"If any Rule sets AbortAction=true, RIS does not print a letter for current SPS.");
			toolTipper.AddToolTip(cmbAvailabilityIndicators, "", @"A list of Availability Indicators used by RIS when performing Mass Scheduling." + Environment.NewLine + @"Appointments will only be scheduled in appointment slots with these schedule colors.");

			toolTipper.AddToolTip(cmbNavBarForScheduledStudiesWorklist, "", @"The nav bar name associated to the worklist that will display the scheduled studies for this screening group type.");
			toolTipper.AddToolTip(cmbDefaultOrderingOrganization, "", @"The ordering organization used for orders created by the mass scheduling process.");
			toolTipper.AddToolTip(cmbDefaultPatientClass, "", @"The patient class used for orders created by the mass scheduling process.");
			toolTipper.AddToolTip(cmbStatusForScheduledStudies, "", @"Status key in which studies will be placed when creating a study in the mass scheduling window.");
			toolTipper.AddToolTip(cmbScheduledStudiesWorklistName, "", @"The worklist definition that will display the scheduled studies for this screening group type");
			toolTipper.AddToolTip(txtUnscheduledWorklistViewName, "", @"The name of the DB View from which the Unscheduled list is pulled."+ Environment.NewLine + @"The view must contain the required fields specified in the 'Mass Scheduling User Guide and Configurations' service document.");
			toolTipper.AddToolTip(txtDeuplicateViewName, "", @"The name of the DB View from which the Duplicates list is pulled"+ Environment.NewLine + @"The view must contain the required fields specified in the 'Mass Scheduling User Guide and Configurations' service document.");

			toolTipper.AddToolTip(cmbBlockingCode, "", @"The blocking code key set by the End Of Day task for mass scheduling.");
			toolTipper.AddToolTip(cmbNoShowReason, "", @"This is the status reason key applied to a scheduled study cancelled by the EOD job's No Show logic.");

			toolTipper.AddToolTip(txtBlockingView, "", @"The name of the view used by the End Of Day Task to determine which patients need to be blocked due to exclusions." + Environment.NewLine + @"The view must contain the required fields specified in the 'Mass Scheduling User Guide and Configurations' service document.");
			toolTipper.AddToolTip(txtCancelView, "", @"The name of the view used by the End Of Day Task to determine which patients need to be blocked and have their study cancelled." + Environment.NewLine + @"The view must contain the required fields specified in the 'Mass Scheduling User Guide and Configurations' service document.");

			toolTipper.AddToolTip(cmbEODCancellationStatus, "", @"The cancellation status key applied to a study that is cancelled by the Mass Scheduling EOD task.");
			toolTipper.AddToolTip(cmbDefaultExecutionReason, "", @"This is the status reason key applied to a scheduled study cancelled by the EOD job's exclusion logic.");

			toolTipper.AddToolTip(txtSGTDescription, "", @"Description of the Screening Group shown to users in the title of the Mass Scheduling Admin Tab.");
			toolTipper.AddToolTip(cmbEODCancellationStatuses, "", @"The status keys the Mass Scheduling EOD task will consider for cancellation when performing the exclusion portion of the end of day task." + Environment.NewLine + @"Only studies that were mass scheduled will be considered.");

			toolTipper.AddToolTip(EODDaysBetwenFrom, "", @"The Mass scheduling EOD task will be run from a date that is Today minus the first integer (in days) up until the date which is Today minus the second integer.");
			// The same text is also attached to the editor's second child control, so the tooltip
			// appears when hovering over that inner part as well as the outer editor. The other
			// numeric editors below follow the same pattern.
			toolTipper.AddToolTip(EODDaysBetwenFrom.Controls[1], "", @"The Mass scheduling EOD task will be run from a date that is Today minus the first integer (in days) up until the date which is Today minus the second integer.");

			toolTipper.AddToolTip(EODDaysBetweenTo, "", @"The Mass scheduling EOD task will be run from a date that is Today minus the first integer (in days) up until the date which is Today minus the second integer.");
			toolTipper.AddToolTip(EODDaysBetweenTo.Controls[1], "", @"The Mass scheduling EOD task will be run from a date that is Today minus the first integer (in days) up until the date which is Today minus the second integer.");
			toolTipper.AddToolTip(daysInThefuture, "", @"Amount of days to add to current date, the final date will be shown as the start date when scheduling studies in the unscheduld tab.");
			toolTipper.AddToolTip(daysInThefuture.Controls[1], "", @"Amount of days to add to current date, the final date will be shown as the start date when scheduling studies in the unscheduld tab.");

			toolTipper.AddToolTip(allowCancelReschedule, "", @"The number of hours before a study will happen for which a patient may reschedule or cancel their study.");
			toolTipper.AddToolTip(allowCancelReschedule.Controls[1], "", @"The number of hours before a study will happen for which a patient may reschedule or cancel their study.");

			toolTipper.AddToolTip(allowPatientReschedule, "", @"RIS tracks the original date/time for which a patient was scheduled for their appointment." + Environment.NewLine + @"The patient is not allowed to reschedule more than this number of days past the original schedule date." + Environment.NewLine + @"If the patient needs to reschedule outside the 60 days they must call the hospital." + Environment.NewLine + @"The RIS client is not restricted when rescheduling." + Environment.NewLine + @"If the value is blank there is no limit on the number of days from the original scheduled date the patient can reschedule.");
			toolTipper.AddToolTip(allowPatientReschedule.Controls[1], "", @"RIS tracks the original date/time for which a patient was scheduled for their appointment." + Environment.NewLine + @"The patient is not allowed to reschedule more than this number of days past the original schedule date." + Environment.NewLine + @"If the patient needs to reschedule outside the 60 days they must call the hospital." + Environment.NewLine + @"The RIS client is not restricted when rescheduling." + Environment.NewLine + @"If the value is blank there is no limit on the number of days from the original scheduled date the patient can reschedule.");

			toolTipper.AddToolTip(availableAppointmentMyVue, "", @"The number of days into the future from the current day," + Environment.NewLine + @"on which the first appointment will be offered to a patient who wishes to reschedule their study.");
			toolTipper.AddToolTip(availableAppointmentMyVue.Controls[1], "", @"The number of days into the future from the current day," + Environment.NewLine + @"on which the first appointment will be offered to a patient who wishes to reschedule their study.");

			toolTipper.AddToolTip(cmbStatusesToIncrementNoShow, "", @"The status keys the Mass Scheduling End ofDay Task will regard as no show statuses" + Environment.NewLine + @"when performing the no show logic for the End of Day Task." + Environment.NewLine + @"A study must still be in that status when the End of Day Task runs." + Environment.NewLine + @"Only studies that were mass scheduled will be considered.");

			toolTipper.AddToolTip(allowedNoShow, "", @"Total number of allowed no shows that a patient may have before being blocked from the mass scheduling program for the current cycle of this screening group type.");
			toolTipper.AddToolTip(allowedNoShow.Controls[1], "", @"Total number of allowed no shows that a patient may have before being blocked from the mass scheduling program for the current cycle of this screening group type.");

			toolTipper.AddToolTip(SetStatusesVal, "", @"The number of days after a screening group's initial creation that it will be made inactive by the End Of Day task." + Environment.NewLine + @"If blank the screening group will not become inactive with this method.");
			toolTipper.AddToolTip(SetStatusesVal.Controls[1], "", @"The number of days after a screening group's initial creation that it will be made inactive by the End Of Day task." + Environment.NewLine + @"If blank the screening group will not become inactive with this method.");

			toolTipper.AddToolTip(maxGroupSize, "", @"Maximum number of patients added to a screening group.");
			toolTipper.AddToolTip(maxGroupSize.Controls[1], "", @"Maximum number of patients added to a screening group.");
			// The check boxes and combos below are single controls, so each gets one registration.
			toolTipper.AddToolTip(chkAutoPrint, "", @"Determines if the 'Print Letters' checkbox will be checked automatically or not.");

			toolTipper.AddToolTip(chkCreatPACSAccount, "", @"Determines if RIS will call ZALTERO PACS to get a user ID and password for MyVue when performing Mass Scheduling." + Environment.NewLine + @"This user ID and password can be used in preparation letters sent to the patient" + Environment.NewLine + @"to allow them to reschedule or cancel studies within MyVue.");
			toolTipper.AddToolTip(cmbFireEODLogicStatuses, "", @"Studies changing from these statuses that were mass scheduled will have the Single End of Day Task logic run." + Environment.NewLine + @"If selected, the End of Day Task's NoShow logic is run for the status changes on a single study performed by a user in the RIS client.");

			toolTipper.AddToolTip(chbExtraField, "", @"If Y the Extra Field will be shown in the create/update/view of the screen group.");
			toolTipper.AddToolTip(chbRoundNumber, "", @"If Y the round number dropdown will be shown in the create/update/view ScreenGroup.");

			toolTipper.AddToolTip(cmbLastScreeningDateField, "", @"SITE_PATIENT field for Last Screening Date for this screening group type");
			toolTipper.AddToolTip(cmbNoShowCountField, "", @"SITE_PATIENT field for No Show Count for this screening group type");
			toolTipper.AddToolTip(cmbBlockingCodeField, "", @"SITE_PATIENT field for Blocking Code Key for this screening group type");
			toolTipper.AddToolTip(cmbBlockedUntilRoundNumber, "", @"SITE_PATIENT field for Block Until Round Number for this screening group type");

			toolTipper.AddToolTip(btnNew, "", @"Create a new Screening Group Type");
			toolTipper.AddToolTip(btnDelete, "", @"Delete the selected Screening Group Type");
			toolTipper.AddToolTip(ugMassScreenGroupType, "", @"Select a Screening Group Type");
			toolTipper.AddToolTip(chkActive, "", @"Set The Screening Group Type Active/InActive");

		}

		/*********************************************************************************/
		/** MassSchedulingGroupTypeConfiguration Events                                   **/
		/*********************************************************************************/
		private void ugMassScreenGroupType_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			// HasChanges decides whether the user is asked at all. With no pending changes, the
			// new selection loads straight away.
			if (HasChanges)
			{
				// Yes saves and No discards, and both then go on to load the newly selected type.
				// Cancel, or a Save that fails, returns before anything below runs, so the editors
				// keep the previous type's values.
				switch (MessageBox.Show("Save Changes?", "Changes were not saved", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					case (DialogResult.Yes):
						if (!Save())
							return;
						break;
					case (DialogResult.No):
						ClearChanges();
						break;
					case (DialogResult.Cancel):
						return;
				}
			}
			// The key cell of the grid's active row is trimmed and placed into a DataTable.Select
			// filter. This finds the matching record in the sgt dataset's
			// MASS_SCREENING_GROUP_TYPE table.
			UltraGridRow selectedRow = ugMassScreenGroupType.ActiveRow;
			var dbRow = sgt.MASS_SCREENING_GROUP_TYPE.Select("SCREENING_GROUP_TYPE_KEY = " + selectedRow.Cells["SCREENING_GROUP_TYPE_KEY"].Value.ToString().Trim()) as MassScreeningType.MASS_SCREENING_GROUP_TYPERow[];
			if (dbRow != null)
			{
				// Only the first matching record is used. From this point on, every Load... method
				// reads from this new `row`.
				row = dbRow[0];
			}
			// Controls are enabled and cleared before loading. This step matters because the
			// loaders never reset unmatched values: single-select combos keep their old selection
			// on no match or a null column, and multi-select combos only ever set "Selected" to
			// true.
			EnableDisableAllControls(true);
			clearAllControls();

			loadScreenGroupType();
		}
		/// <summary>
		/// EOD Expand bring up the Exclusion Functionality
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UltraExGrpEOD_ExpandedStateChanged(object sender, EventArgs e)
		{
			// Collapsing EOD moves the MyVue group up by 781 and shrinks ultraGroupBox1 by 741,
			// and expanding applies the same amounts in reverse. The offsets are relative to the
			// current layout, so each collapse must be paired with an expand to return the
			// controls to their earlier position and size.
			if (!ultraExGrpEOD.Expanded)
			{
				ultraGrpExMyVue.Location = new Point(ultraGrpExMyVue.Location.X, ultraGrpExMyVue.Location.Y - 781);
				ultraGroupBox1.Size = new Size(ultraGroupBox1.Size.Width, ultraGroupBox1.Size.Height - 741);
			}
			else
			{
				ultraGrpExMyVue.Location = new Point(ultraGrpExMyVue.Location.X, ultraGrpExMyVue.Location.Y + 781);
				ultraGroupBox1.Size = new Size(ultraGroupBox1.Size.Width, ultraGroupBox1.Size.Height + 741);
			}
		}

		/// <summary>
		/// Expand My Vue to bring up My Vue functionality
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UltraGrpExMyVue_ExpandedStateChanged(object sender, EventArgs e)
		{
			// Collapsing MyVue shrinks ultraGroupBox1 by 152, and expanding grows it by the same
			// amount. No control is moved here, because nothing in this code sits below the MyVue
			// group.
			if (!ultraGrpExMyVue.Expanded)
			{
				ultraGroupBox1.Size = new Size(ultraGroupBox1.Size.Width, ultraGroupBox1.Size.Height - 152);
			}
			else
			{
				ultraGroupBox1.Size = new Size(ultraGroupBox1.Size.Width, ultraGroupBox1.Size.Height + 152);
			}
		}
		#region Misc Events

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit dispose call, not from a finalizer.
			// Because the tooltip manager was created on this container, it is released here
			// before the base class cleans up.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#endregion
	}
}
