/*
 * Edits mass screening group type records. On load it fills the combos from lookup datasets held
 * by RISDataStore, builds a filtered SPS code list for the picker and lists the existing types. It
 * then wires the inputs in ultraGroupBox1 to FireDataChange so that edits mark the screen as
 * changed. Save runs ValidateBeforeSave, which dispatches on the ValidateType stored in each
 * registered control's Tag and marks failures on errorProvider. It then copies the control values
 * into the shared `row` field, adds that row to `sgt` when its key is negative, and writes `sgt`
 * back through updateLookupTable before refreshing the grid. Save and ValidateDescription both
 * read `row`, so it must be assigned before Save is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers;
using Velneto.RISr2.r2Common.Controls;
using log4net;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MassScheduling
{
    public partial class MassSchedulingGroupTypeConfiguration : ContentAreaBase
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(MassSchedulingGroupTypeConfiguration));

        /// <summary>
        /// Owns the error provider created in the constructor, which is passed this container.
        /// </summary>
        private readonly IContainer components = new Container();
        private readonly ErrorProviderFixed errorProvider;
        /// <summary>
        /// Filled by SetValidation in the constructor; ValidateBeforeSave walks it in this order,
        /// so a control missing from it is never checked by that loop.
        /// </summary>
        private readonly List<Control> lsControlsForValidate = new List<Control>();
        private UltraToolTipManager ultraToolTipManager;
        private UltraToolTipR2 toolTipper;
        /// <summary>
        /// Holds the SPS codes that pass the filter in initSPSPicker and is the data the SPS picker
        /// is initialized with.
        /// </summary>
        private SPSCodes filteredSPSCodes;

        /// <summary>The procedure step statuses, loaded once and shared by the status combos.</summary>
        private readonly Status status = new Status();

        /// <summary>The columns of the patients' site table, offered for the patient fields.</summary>
        private SiteTableDetails sitePatient;

        /// <summary>The screening group types listed in the grid.</summary>
        private MassScreeningType sgt = new MassScreeningType();

        /// <summary>The screening group type being edited; a new one has a negative key until saved.</summary>
        private MassScreeningType.MASS_SCREENING_GROUP_TYPERow row;

        /// <summary>
        /// Registers every control that Save validates and tags each one with the check it needs;
        /// the error provider is created after InitializeComponent because it is bound to the
        /// designer-filled container.
        /// </summary>
        public MassSchedulingGroupTypeConfiguration()
        {
            InitializeComponent();
            errorProvider = new ErrorProviderFixed(components);
            DisplayName = "Mass Screening Group Types";
            DisplayNameSingular = "Mass Screening Group Type";
            GroupName = "Config/Data";
            AccessibleName = "Studio.ConfigData.MassScreeningGroupTypes";
            IconImage = Properties.Resources.Table;
            ultraExGrpEOD.ExpandedStateChanged += new EventHandler(UltraExGrpEOD_ExpandedStateChanged);
            ultraGrpExMyVue.ExpandedStateChanged += new EventHandler(UltraGrpExMyVue_ExpandedStateChanged);

            // Registering a control here overwrites its Tag with the ValidateType, so Tag cannot
            // carry other data for these controls.
            SetValidation(ValidateType.SingleValue, cmbNavBarForScheduledStudiesWorklist, cmbDefaultOrderingOrganization, cmbDefaultPatientClass,
                cmbStatusForScheduledStudies, cmbScheduledStudiesWorklistName);
            SetValidation(ValidateType.MultipleValue, cmbDistributionRules, cmbAvailabilityIndicators);
            SetValidation(ValidateType.View, txtUnscheduledWorklistViewName, txtDeuplicateViewName);
            SetValidation(ValidateType.ViewNullable, txtBlockingView, txtCancelView);
            SetValidation(ValidateType.NoShowReason, cmbNoShowReason);
            SetValidation(ValidateType.EODBlockingCode, cmbBlockingCode);
            SetValidation(ValidateType.EODcancellation, cmbEODCancellationStatus);
            SetValidation(ValidateType.Description, txtSGTDescription);
            // Both day fields map to the same ValidateEODDaysBetween check, so it runs twice per
            // save; each run clears and resets both errors, so the outcome is the same.
            SetValidation(ValidateType.EODDaysBetweenFrom, EODDaysBetwenFrom);
            SetValidation(ValidateType.EODDaysBetweenTo, EODDaysBetweenTo);
            SetValidation(ValidateType.MultiSelectionPicker, mpMultiPickerSPSCodes);
            SetValidation(ValidateType.GroupSize, maxGroupSize);
        }

        /// <summary>Whether the solution explorer is shown expanded with the screen.</summary>
        public bool ExpendSolutionExplorer { get; set; }

        /// <summary>A new screen; the name is not used.</summary>
        public override ContentAreaBase Open(string fileName)
        {
            return new MassSchedulingGroupTypeConfiguration();
        }

        /// <summary>
        /// Loads the lookups into the combos and the SPS picker, lists the screening group types, and leaves
        /// the fields disabled until a type is selected or New is pressed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The status dataset is loaded once here; both combo initializers skip reloading any
            // dataset whose DataSetName matches it, so this must run before initMultiSelects and
            // initSingleSelects.
            RISDataStore.getInstance().loadLookupTable(status);
            // Must be set before initSingleSelects, whose loader reads sitePatient.DataSetName to
            // decide whether to load and would fail on a null here.
            sitePatient = RISDataStore.getInstance().getSiteTableDetailsObj("PATIENT");
            initMultiSelects();
            initSingleSelects();
            initSPSPicker();
            AddToolTips();
            refreshUGMassScreenGroupType();
            // Handlers are attached only after the combos, picker and grid are filled, so loading
            // itself does not raise FireDataChange; the UltraCombo test comes first and only these
            // four control kinds are hooked.
            foreach (Control c in ControlHelper.GetControls(ultraGroupBox1))
            {
                if (c is UltraCombo)
                {
                    ((UltraCombo)c).ValueChanged += new EventHandler(control_Changed);
                }
                else if (c is NumericUpDown)
                {
                    ((NumericUpDown)c).ValueChanged += new EventHandler(control_Changed);
                }
                else if (c is TextBox)
                {
                    // TextChanged is declared on Control, so no cast is needed here.
                    c.TextChanged += new EventHandler(control_Changed);
                }
                else if (c is CheckBox)
                {
                    ((CheckBox)c).CheckedChanged += new EventHandler(control_Changed);
                }
            }
            mpMultiPickerSPSCodes.DataChanged += new EventHandler(mpMultiPickerSPSCodes_DataChanged);
            // The fields stay disabled until a type is picked or New is pressed, and the change
            // state is cleared so a freshly loaded screen is not marked as changed.
            EnableDisableAllControls(false);
            ClearChanges();
        }

        /// <summary>
        /// Stores the validation type in each control's Tag and queues the control for
        /// ValidateBeforeSave; passing the same control twice would validate it twice.
        /// </summary>
        private void SetValidation(ValidateType type, params Control[] controls)
        {
            foreach (Control c in controls)
            {
                c.Tag = type;
                lsControlsForValidate.Add(c);
            }
        }

        private void control_Changed(object sender, EventArgs e)
        {
            FireDataChange();
        }

        private void mpMultiPickerSPSCodes_DataChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Load the lookup data and initialize the multi-selects with it
        /// </summary>
        private void initMultiSelects()
        {
           
            // Only indicators whose DEFAULT_SEARCH is 'Y' or 'N' are offered; rows with a null or
            // any other value are left out.
            AvailabilityIndicator ai = new AvailabilityIndicator();
            initMultiSelectUltraCombo(cmbAvailabilityIndicators, ai, 0, "DESCRIPTION", "DEFAULT_SEARCH IN ('Y','N')");

            // The three EOD status combos share the single status dataset and each shows only
            // statuses of type SPS.
            initMultiSelectUltraCombo(cmbFireEODLogicStatuses, status, 0, "DESCRIPTION", "TYPE = 'SPS'");

            initMultiSelectUltraCombo(cmbStatusesToIncrementNoShow, status, 0, "DESCRIPTION", "TYPE = 'SPS'");

            initMultiSelectUltraCombo(cmbEODCancellationStatuses, status, 0, "DESCRIPTION", "TYPE = 'SPS'");

            RuleSetEventContainers rsec = new RuleSetEventContainers();
            // The distribution rules come from the second table (index 1) of the rule set dataset,
            // limited to active rule sets.
            initMultiSelectUltraCombo(cmbDistributionRules, rsec, 1, "RULESET_NAME", "ACTIVE = 'Y'");

        }



        /// <summary>
        /// Query the DB, Initialize the single selects with their data 
        /// </summary>
        private void initSingleSelects()
        {
            // Only SPS statuses that are not end points can be chosen as the target status of
            // scheduled studies.
            initSingleSelectUltraCombo(cmbStatusForScheduledStudies, status, 0, "DESCRIPTION", "STATUS_KEY", "END_POINT = 'N' and TYPE = 'SPS'");

            OrderingOrganization orderingOrganization = new OrderingOrganization();
            initSingleSelectUltraCombo(cmbDefaultOrderingOrganization, orderingOrganization, 0, "NAME", "ORDERING_ORGANIZATION_KEY", "ACTIVE = 'Y'");

            PatientClass patientClass = new PatientClass();
            initSingleSelectUltraCombo(cmbDefaultPatientClass, patientClass, 0, "DESCRIPTION", "PATIENT_CLASS_KEY", "ACTIVE = 'Y'");

            StatusReason statusReason = new StatusReason();
            initSingleSelectUltraCombo(cmbNoShowReason, statusReason, 0, "NAME", "STATUS_REASON_KEY", "ACTIVE = 'Y'");

            initSingleSelectUltraCombo(cmbEODCancellationStatus, status, 0, "DESCRIPTION", "STATUS_KEY", "TYPE = 'SPS'");

            MMBlockingCode mmBlockingCode = new MMBlockingCode();
            initSingleSelectUltraCombo(cmbBlockingCode, mmBlockingCode, 1, "DESCRIPTION", "MM_BLOCKING_CODE_KEY", "ACTIVE = 'Y'");

            initSingleSelectUltraCombo(cmbDefaultExecutionReason, statusReason, 0, "NAME", "STATUS_REASON_KEY", "ACTIVE = 'Y'");

            WorklistSpec worklistSpec = new WorklistSpec();
            // Worklist names come from table index 3, and the name serves as both the displayed
            // text and the value.
            initSingleSelectUltraCombo(cmbScheduledStudiesWorklistName, worklistSpec, 3, "WORKLIST_NAME", "WORKLIST_NAME", "ACTIVE = 'Y' and ALLOW_IN_DYNAMIC_SEARCH = 'N'");

            GuiScreenDetail guiScreenDetail = new GuiScreenDetail();
            initSingleSelectUltraCombo(cmbNavBarForScheduledStudiesWorklist, guiScreenDetail, 1, "NAV_BAR_NAME", "NAV_BAR_NAME", "ACTIVE = 'Y'");

            // The four patient field combos list the column names of the patient site table; the
            // empty filter keeps every column.
            initSingleSelectUltraCombo(cmbNoShowCountField, sitePatient, 0, "ColumnName", "ColumnName", "");
            initSingleSelectUltraCombo(cmbBlockingCodeField, sitePatient, 0, "ColumnName", "ColumnName", "");
            initSingleSelectUltraCombo(cmbLastScreeningDateField, sitePatient, 0, "ColumnName", "ColumnName", "");
            initSingleSelectUltraCombo(cmbBlockedUntilRoundNumber, sitePatient, 0, "ColumnName", "ColumnName", "");
        }

        /// <summary>
        /// Init multi ultra combo with the specified data
        /// </summary>
        /// <param name="ultraCombo">Combo to init</param>
        /// <param name="ds">Data set for the UltraCombo to use</param>
        /// <param name="relevantTableIndex">Index to the table in the DataSet to use</param>
        /// <param name="displayMember">Name of the column in the table to display</param>
        private void initMultiSelectUltraCombo(UltraCombo ultraCombo, DataSet ds, int relevantTableIndex, string displayMember,string selectFilter)
        {
            // Builds a checked-list combo: it binds the filtered rows, shows only the display
            // column, and adds an unbound "Selected" check column whose checked rows make up the
            // editor value.
            if (Logger.IsDebugEnabled) { Logger.Debug("Init multi select " + ultraCombo.Name); }
            ultraCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.None;
            ultraCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            // Status was loaded in OnLoad, so only other datasets are loaded here, once per call.
            if (ds.DataSetName != this.status.DataSetName)
            {
                RISDataStore.getInstance().loadLookupTable(ds);
            }
            // Select returns the matching rows without changing the table, so the shared status
            // table can back several combos with different filters.
            ultraCombo.DataSource = ds.Tables[relevantTableIndex].Select(selectFilter);
            ultraCombo.DisplayMember = displayMember;
            ultraCombo.DisplayLayout.Bands[0].Columns[displayMember].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
            // The unbound boolean "Selected" column, placed first, holds the check state; its
            // values live in the combo and not in the dataset.
            Infragistics.Win.UltraWinGrid.UltraGridColumn ugCol = ultraCombo.DisplayLayout.Bands[0].Columns.Add();
            ugCol.Key = "Selected";
            ugCol.Header.Caption = String.Empty;
            ugCol.Header.CheckBoxVisibility = Infragistics.Win.UltraWinGrid.HeaderCheckBoxVisibility.WhenUsingCheckEditor;
            ugCol.DataType = typeof(bool);
            ugCol.Header.VisiblePosition = 0;

            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in ultraCombo.DisplayLayout.Bands[0].Columns)
            {
                if (col.Key == displayMember)
                {
                    // The display column takes the combo width minus the check column, so the two
                    // fill the drop-down together.
                    col.Width = ultraCombo.Width - ugCol.Width;
                }
                if (col.Key != displayMember && col.Key != "Selected")
                {
                    col.Hidden = true;
                }
            }
            // The value is the checked items, shown joined by ", ", so the text is empty when
            // nothing is checked; ValidateMultipleValue depends on this.
            ultraCombo.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            ultraCombo.CheckedListSettings.ListSeparator = ", ";
            ultraCombo.CheckedListSettings.ItemCheckArea = Infragistics.Win.ItemCheckArea.Item;
            ultraCombo.CheckedListSettings.CheckStateMember = "Selected";
        }


        /// <summary>
        /// Init single ultra combo with the specified data
        /// </summary>
        /// <param name="ultraCombo">Combo to init</param>
        /// <param name="ds">Data set for the UltraCombo to use</param>
        /// <param name="relevantTableIndex">Index of the data table in the DataSet to use</param>
        /// <param name="displayMember">Name of the column to display</param>
        /// <param name="valueMember">Name of the column that holds value</param>
        private void initSingleSelectUltraCombo(UltraCombo ultraCombo, DataSet ds, int relevantTableIndex, string displayMember, string valueMember,string selectFilter)
        {
            // Builds a drop-down-list combo over a filtered copy of the lookup table, with a blank
            // first row so no value can be chosen.
            if (Logger.IsDebugEnabled) { Logger.Debug("Init single select " + ultraCombo.Name); }
            ultraCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            ultraCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.None;
            ultraCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;

            // Status and the patient site details are loaded in OnLoad, so only other datasets are
            // loaded here.
            if (ds.DataSetName != this.status.DataSetName && ds.DataSetName != this.sitePatient.DataSetName)
            {
                RISDataStore.getInstance().loadLookupTable(ds);
            }

            // Works on a copy so that filtering and inserting the blank row never change the
            // shared lookup table.
            DataTable dt = ds.Tables[relevantTableIndex].Copy();
            DataView dtView = dt.DefaultView;
            dtView.RowFilter = selectFilter;
            DataTable filteredDt = dtView.ToTable();
            // Constraints are removed and every column made nullable so the blank row, with DBNull
            // as its key, can be inserted; a non-null primary key would otherwise reject it.
            filteredDt.Constraints.Clear();

            foreach (DataColumn col in filteredDt.Columns)
            {
                col.AllowDBNull = true;
            }

            // Choosing this blank row makes Value DBNull, whose ToString is "", which the Save*
            // methods turn into a null column and ValidateSingleValue rejects as an empty field.
            DataRow dataRow = filteredDt.NewRow();
            dataRow[valueMember] = DBNull.Value;
            dataRow[displayMember] = "";
            filteredDt.Rows.InsertAt(dataRow, 0);

            ultraCombo.DataSource = filteredDt;
            ultraCombo.DisplayMember = displayMember;
            ultraCombo.ValueMember = valueMember;

            // Ascending sort on the display column puts the blank "" row first.
            ultraCombo.DisplayLayout.Bands[0].Columns[displayMember].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;

            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in ultraCombo.DisplayLayout.Bands[0].Columns)
            {
                if (col.Key == displayMember)
                {
                    col.Width = ultraCombo.Width;
                }
                else
                {
                    col.Hidden = true;
                }
            }
        }

        /// <summary>
        /// Init the Sps picker
        /// </summary>
        private void initSPSPicker()
        {
            // Offers only SPS codes that are active and are the default code of at least one
            // active SPS plan.
            if (Logger.IsDebugEnabled) { Logger.Debug("Init sps picker "); }
            ProcedurePlan dataWindowSPSPlans = new ProcedurePlan();
            // The new instance only supplies the DataSetName; the plans actually used are the
            // store's cached lookup table, cast back to ProcedurePlan.
            dataWindowSPSPlans = (ProcedurePlan)RISDataStore.getInstance().getLookupTable(dataWindowSPSPlans.DataSetName);

            //Getting all spsc:
            SPSCodes allSPSCodesDs = new SPSCodes();            
            RISDataStore.getInstance().loadLookupTable(allSPSCodesDs);

            filteredSPSCodes = new SPSCodes();
            // Loaded and then cleared so the dataset keeps the SPS_CODE schema while holding no
            // rows, ready for the filtered copies.
            RISDataStore.getInstance().loadLookupTable(filteredSPSCodes);
            filteredSPSCodes.Clear();

            //Filtering all spscodes based on: SPS Plan, Active, DataWindow Plan
            foreach (SPSCodes.SPS_CODERow spsCodeRow in allSPSCodesDs.SPS_CODE.Rows)
            {
                // Check if the SPS code is used as a default in an active SPS plan
                DataRow[] defaultSPSRows = dataWindowSPSPlans.SPS_PLAN.Select(dataWindowSPSPlans.SPS_PLAN.SPS_CODE_KEYColumn.ColumnName + " = " + spsCodeRow.SPS_CODE_KEY + " and " + 
                    dataWindowSPSPlans.SPS_PLAN.USE_AS_DEFAULTColumn.ColumnName + " = 'Y'  and " +
                    dataWindowSPSPlans.SPS_PLAN.ACTIVEColumn.ColumnName + " = 'Y'");
                if (defaultSPSRows.Length > 0)
                {

                    // Looks up the same code again by key so that its ACTIVE flag can be checked
                    // before the code is kept.
                    SPSCodes.SPS_CODERow sps_codeRow = allSPSCodesDs.SPS_CODE.FindBySPS_CODE_KEY(spsCodeRow.SPS_CODE_KEY); 

                    // row should be returned, and it should have ACTIVE == Y       
                    if (sps_codeRow != null && sps_codeRow.ACTIVE == "Y")
                    {                        
                        // ItemArray copies the values into a new row of the filtered table,
                        // because a row cannot belong to two tables.
                        filteredSPSCodes.SPS_CODE.Rows.Add(spsCodeRow.ItemArray);
                    }
                }
            }

            string[] listViewSubitems = { "CODE", "DESCRIPTION" };
            mpMultiPickerSPSCodes.Initialize(filteredSPSCodes, "SPS_CODE", listViewSubitems, null);
        }

        /// <summary>
        /// Check that an EOD cancellation status is selected when a cancel view is set.
        /// </summary>
        /// <returns>true if no cancel view is set or a status is selected</returns>
        private bool ValidateCANCELLED_BY_HOSPITAL_KEY()
        {
            // Requires an EOD cancellation status whenever a cancel view name is entered; the old
            // error is cleared first so only the current result shows.
            errorProvider.SetError(this.cmbEODCancellationStatus, null);
            if (this.txtCancelView.Text != null && this.txtCancelView.Text.Length > 0)
            {
                if (this.cmbEODCancellationStatus.SelectedRow == null)
                {
                    errorProvider.SetError(this.cmbEODCancellationStatus, "You must select EOD cancellation status");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        ///  Check if numeric updown for no-show is selected, then
        /// check if any statuses are selected
        /// </summary>
        /// <returns>false if no statuses are selected, true otherwise</returns>
        private bool ValidateNO_SHOW_STATUS_KEYS()
        {
            // A status is required only when the allowed no-show count is above zero and the field
            // is not blank; for example, 2 allowed no-shows with nothing checked fails.
            errorProvider.SetError(this.cmbStatusesToIncrementNoShow, null);
            if (this.allowedNoShow.Value > 0 && this.allowedNoShow.Text != "")
            {
                if (this.cmbStatusesToIncrementNoShow.CheckedRows.Count < 1)
                {
                    errorProvider.SetError(this.cmbStatusesToIncrementNoShow, "You must select EOD Task statuses");
                    return false;
                }
            }           

            return true;
        }

    /// <summary>
    /// Validating the controls that need validation
    /// </summary>
    /// <returns>true if are all valid</returns>
    private bool ValidateBeforeSave()
    {
        // Returns false if any check fails, while still running every check so that all invalid
        // fields are marked in one pass.
        bool bValid = true;
        // Clears all earlier marks so that fields fixed since the last attempt no longer show
        // errors.
        errorProvider.Clear();

        // The non-short-circuit & calls every validator even after one has failed; for example,
        // true & false leaves bValid false and the loop continues.
        bValid = ValidateNO_SHOW_STATUS_KEYS() & bValid;

        foreach (Control c in lsControlsForValidate)
        {
            // Registered controls always carry a tag, but a Tag cleared elsewhere is skipped
            // rather than cast.
            if (c.Tag != null)
            {
                switch ((ValidateType)c.Tag)
                {
                    case ValidateType.SingleValue:
                        bValid = ValidateSingleValue(c) & bValid;
                        break;
                    case ValidateType.View:
                        bValid = ValidateView(c) & bValid;
                        break;
                    case ValidateType.ViewNullable:
                        bValid = ValidateNullableView(c) & bValid;
                        break;
                    case ValidateType.MultipleValue:
                        bValid = ValidateMultipleValue(c) & bValid;
                        break;
                    case ValidateType.NoShowReason:
                        bValid = ValidateNoShowReason(c) & bValid;
                        break;
                    case ValidateType.EODBlockingCode:
                        bValid = ValidateEODBlockingCode(c) & bValid;
                        break;
                    case ValidateType.EODcancellation:
                        bValid = ValidateEODcancellation(c) & bValid;
                        break;
                    case ValidateType.Description:
                        bValid = ValidateDescription(c) & bValid;
                        break;
                    case ValidateType.EODDaysBetweenFrom:
                        bValid = ValidateEODDaysBetween(c) & bValid;
                        break;
                    case ValidateType.EODDaysBetweenTo:
                        bValid = ValidateEODDaysBetween(c) & bValid;
                        break;
                    case ValidateType.MultiSelectionPicker:
                        bValid = ValidateMultiSelectionPicker(c) & bValid;
                        break;
                    case ValidateType.GroupSize:
                        bValid = ValidateScreeningGroupSize(c) & bValid;
                        break;
                }
            }
        }
        return bValid;
    }

    /// <summary>
    /// Save table row and fire parent save
    /// </summary>
    /// <returns></returns>
    public override bool Save()
    {
        // Validates, copies every control into `row`, inserts the row if it is new, writes the
        // whole `sgt` dataset to the store and reloads the grid; any failure is logged and returns
        // false.
        try
        {
            if (Logger.IsInfoEnabled) { Logger.Info("Saving attempt "); }
            if (!ValidateBeforeSave())
            {
                if (Logger.IsDebugEnabled) { Logger.Debug("Validation issues. Cant save. "); }
                // On invalid input nothing is copied into `row`, and the user is pointed to the
                // fields marked by errorProvider.
                MessageBox.Show("Please pay attention to invalid information (marked in red)", "Can Not Save", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Each Save* step writes its controls into `row`; they run only after validation has
            // passed, so required combos hold a real value here.
            SaveNumericUpdowns();
            if (Logger.IsDebugEnabled) { Logger.Debug("Numeric updown save "); }
            SaveSingleSelects();
            if (Logger.IsDebugEnabled) { Logger.Debug("Single select save "); }
            SaveMultiSelects();
            if (Logger.IsDebugEnabled) { Logger.Debug("Multi select save "); }
            SaveSPSPicker();
            if (Logger.IsDebugEnabled) { Logger.Debug("SPS picker save "); }
            SaveTextBoxes();
            SaveCheckBoxes();
            if (Logger.IsDebugEnabled) { Logger.Debug("TextBoxes and checkboxes Save "); }

            // A negative key marks a row built for New that is not yet in the table, so it is
            // added only now; an existing row is already in the table and was edited in place.
            if (this.row.SCREENING_GROUP_TYPE_KEY < 0)
            {
                if (Logger.IsDebugEnabled) { Logger.Debug("Saving as new SGType"); }
                this.sgt.MASS_SCREENING_GROUP_TYPE.AddMASS_SCREENING_GROUP_TYPERow(row);                
            }
            else
            {
                if (Logger.IsDebugEnabled) { Logger.DebugFormat("Saving as existing SGType: key: {0}, description: {1}",this.row.SCREENING_GROUP_TYPE_KEY.ToString(), this.row.DESCRIPTION); }
            }
            //Updating lookup table in RisDataStore
            RISDataStore.getInstance().updateLookupTable(sgt);
            refreshUGMassScreenGroupType();
            if (Logger.IsInfoEnabled) { Logger.Info("Saved and updated grid"); }
        
            // Cleared only after a successful write, so a failed save leaves the screen marked as
            // changed.
            ClearChanges();
            return true;
        }
        catch (Exception e)
        {
            // Exceptions are logged and reported only through the false return; no message is
            // shown to the user.
            if (Logger.IsErrorEnabled) { Logger.Error("Exception on save", e); }
            return false;
        }
    }

        /// <summary>
        /// Validate that a no-show reason is selected
        /// only if allowed no-show value bigger than 0
        /// </summary>
        /// <param name="ctr">Combo to check</param>
        /// <returns>true if a reason is selected or none is required</returns>
        private bool ValidateNoShowReason(Control ctr)
        {
            // The reason is required only when the allowed no-show count is above zero and its
            // text is not blank, which matches the rule in ValidateNO_SHOW_STATUS_KEYS.
            errorProvider.SetError(ctr, null);
            if (this.allowedNoShow.Value > 0 && this.allowedNoShow.Text != "")
            {
                return ValidateSingleValue(ctr);
            }
            else
                return true;
        }

        /// <summary>
        /// Validate that a blocking code is selected when a blocking view is set
        /// </summary>
        /// <param name="ctr">Combo to check</param>
        /// <returns>true if a blocking code is selected or none is required</returns>
        private bool ValidateEODBlockingCode(Control ctr)
        {
            // A blocking code is required only when a blocking view name has been entered.
            errorProvider.SetError(ctr, null);
            if (this.txtBlockingView.Text != null && this.txtBlockingView.Text != string.Empty)
            {
                return ValidateSingleValue(ctr);
            }
            else
                return true;
        }

        /// <summary>
        /// sets message on error provider if text box is empty
        /// </summary>
        /// <param name="ctr">Control to look at</param>
        /// <returns>false if text box is empty, true otherwise</returns>
        private bool ValidateSingleValue(Control ctr)
        {
            // Checks only the displayed text, so a combo left on its blank first row fails, as
            // does an empty text box.
            errorProvider.SetError(ctr, null);
            if (ctr.Text == null || ctr.Text == string.Empty)
            {
                errorProvider.SetError(ctr, "This field must contain a value");
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// sets message on error provider if text box is empty, for multi select
        /// </summary>
        /// <param name="ctr">Control to look at</param>
        /// <returns>false if text box is empty, true otherwise</returns>
        private bool ValidateMultipleValue(Control ctr)
        {
            // For checked-list combos the text is empty when nothing is checked, so the
            // single-value test works for them as well.
            return ValidateSingleValue(ctr);
        }

        /// <summary>
        /// Check the view in the text box, if one is inserted.
        /// </summary>
        /// <param name="ctr"></param>
        /// <returns>true if the text box is empty or the view exists</returns>
        private bool ValidateNullableView(Control ctr)
        {
            // An empty view name is accepted; a filled one must name an existing view.
            errorProvider.SetError(ctr, null);
            if (ctr.Text == null || ctr.Text == string.Empty)
            {
                return true;
            }
            else
            {
                return ValidateView(ctr);
            }
        }

        /// <summary>
        /// Check if a view is inserted in the text box.
        /// </summary>
        /// <param name="ctr"></param>
        /// <returns>true if the view exists</returns>
        private bool ValidateView(Control ctr)
        {
            // Empty fails; otherwise the store checks the view, and any non-empty message it
            // returns is shown as the error.
            errorProvider.SetError(ctr, null);
            if (ctr.Text == null || ctr.Text == string.Empty)
            {
                errorProvider.SetError(ctr, "This field must contain a value");
                return false;
            }
            else
            {

                // An empty string means the view was found; any other text describes the problem.
                string validateViewError = RISDataStore.getInstance().ValidateViewExists(ctr.Text);

                if (validateViewError != string.Empty)
                {
                    // Oracle messages, which carry the "ORA" prefix, are replaced by a generic
                    // text before being shown next to the field.
                    if (validateViewError.Contains("ORA"))
                    {
                         validateViewError = "Problem with validating view";
                    }

                    errorProvider.SetError(ctr, validateViewError);
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Validates the multi sps picker - any item has been selected
        /// </summary>
        /// <param name="ctr">Combo to check</param>
        /// <returns>true if 1 or more spsCodes are selected</returns>
        private bool ValidateMultiSelectionPicker(Control ctr)
        {
            // Passes only for the SPS picker with at least one selected row; any other control
            // type falls through and fails.
            errorProvider.SetError(ctr, null);
            if (ctr is DocumentManagerMultiSPSPicker)
            {
                if (((DocumentManagerMultiSPSPicker)ctr).SelectedItemsDS.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
            }
            errorProvider.SetError(ctr, "Value must be selected");
            return false;
        }

        /// <summary>
        /// Validates EOD days between Numeric Updowns.
        /// If only one of the NumericUpdowns is empty sets an error 
        /// on the empty one.
        /// </summary>
        /// <param name="ctr">Control doing the check (not really used)</param>
        /// <returns>true if numeric updowns have been validated, false otherwise</returns>
        private bool ValidateEODDaysBetween(Control ctr)
        {
            // From and To must both be set or both left empty; for example, From 3 with To blank
            // marks To, and both blank passes.
            errorProvider.SetError(this.EODDaysBetwenFrom, null);
            errorProvider.SetError(this.EODDaysBetweenTo, null);
            bool valid = true;
            if (string.IsNullOrEmpty(this.EODDaysBetwenFrom.Text) && !string.IsNullOrEmpty(this.EODDaysBetweenTo.Text))
            {
                errorProvider.SetError(this.EODDaysBetwenFrom, "Select a Value");
                valid = false;
            }
            if (string.IsNullOrEmpty(this.EODDaysBetweenTo.Text) && !string.IsNullOrEmpty(this.EODDaysBetwenFrom.Text))
            {
                errorProvider.SetError(this.EODDaysBetweenTo, "Select a Value");
                valid = false;
            }
            return valid;
            }


        /// <summary>
        /// Requires a non-empty description that no other group type in the grid already uses.
        /// </summary>
        private bool ValidateDescription(Control ctr)
        {
            errorProvider.SetError(ctr, null);

            //check if anything is written here
            if (ctr.Text != null && ctr.Text.Length > 0)
            {
                DataRow[] dataRows;
                // Single quotes are doubled for the Select filter syntax, so O'Neil becomes
                // O''Neil.
                string escapedText = ctr.Text.Replace("'", "''");

                //if key is negative AND there is new name in textbox => insert operation
                if (this.row.SCREENING_GROUP_TYPE_KEY < 0)
                {
                    // A new row is not in the table yet, so any row with the same description is a
                    // duplicate.
                    dataRows = this.sgt.MASS_SCREENING_GROUP_TYPE.Select(string.Format("{0} = '{1}'", this.sgt.MASS_SCREENING_GROUP_TYPE.DESCRIPTIONColumn.ColumnName, escapedText));
                }

                //else it is update operation
                else
                {
                    // An existing row is excluded by its own key so that saving it unchanged does
                    // not clash with itself; Select compares text case-insensitively by default.
                    dataRows = this.sgt.MASS_SCREENING_GROUP_TYPE.Select(string.Format("{0} = '{1}' and {2} <> {3}", this.sgt.MASS_SCREENING_GROUP_TYPE.DESCRIPTIONColumn.ColumnName,
                                                                                   escapedText, this.sgt.MASS_SCREENING_GROUP_TYPE.SCREENING_GROUP_TYPE_KEYColumn.ColumnName, this.row.SCREENING_GROUP_TYPE_KEY));
                }

                //there are some records
                if (dataRows.Length != 0)
                {
                    errorProvider.SetError(ctr, "Description must be unique");
                    return false;
                }
            }
            else
            {
                errorProvider.SetError(ctr, "Description cannot be empty");
                return false;
            }
            return true;
        }

        /// <summary>
        /// A cancellation status is required only when a cancel view name is entered; this is the
        /// same rule as ValidateCANCELLED_BY_HOSPITAL_KEY, applied to the tagged control.
        /// </summary>
        private bool ValidateEODcancellation(Control ctr)
        {
            errorProvider.SetError(ctr, null);
            //check if anything is written here
            if (this.txtCancelView.Text != null && this.txtCancelView.Text.Length > 0)
            {

                return ValidateSingleValue(ctr);
            }
            else
                return true;
        }

        /// <summary>
        /// Validates that maxGroupSize numeric updown is not empty
        /// </summary>
        /// <param name="ctr">Numeric updown to check</param>
        /// <returns>false is maxGroupSize numeric updown is empty, true otherwise</returns>
        private bool ValidateScreeningGroupSize(Control ctr)
        {
            // Fails only when the text is empty; the numeric value itself is not checked here.
            errorProvider.SetError(ctr, null);

            if (this.maxGroupSize.Text == null || this.maxGroupSize.Text.Length == 0)
            {
                errorProvider.SetError(ctr, "Value must be a positive number");
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Fill the MassScreeningType row
        /// with data from the numeric updowns
        /// </summary>
        private void SaveNumericUpdowns()
        {
            // Days to start and group size are always written, using the control's Value.
            row.MASS_SCHED_DAYS_TO_START_DATE = this.daysInThefuture.Value;
            row.MAX_SCREENING_GROUP_SIZE = this.maxGroupSize.Value;           

            // For the optional numbers, a blank field stores a null column and any other text
            // stores Value; for example, clearing the allowed no-show field nulls
            // NUMBER_OF_ALLOWED_NOSHOWS.
            if (this.allowPatientReschedule.Text == "")
            {
                row.SetMYVUE_RESCHED_DAYS_FROM_ORIGNull();
            }
            else
            {
                row.MYVUE_RESCHED_DAYS_FROM_ORIG = this.allowPatientReschedule.Value;
            }

            if (this.allowCancelReschedule.Text == "")
            {
                row.SetMYVUE_CANCEL_RESCHEDULE_HOURSNull();
            }
            else
            {
                row.MYVUE_CANCEL_RESCHEDULE_HOURS = this.allowCancelReschedule.Value;
            }
            if (this.availableAppointmentMyVue.Text == "")
            {
                row.SetMYVUE_RESCHED_DAYS_IN_FUTURENull();
            }
            else
            {
                row.MYVUE_RESCHED_DAYS_IN_FUTURE = this.availableAppointmentMyVue.Value;
            }

            if (this.allowedNoShow.Text == "")
            {
                row.SetNUMBER_OF_ALLOWED_NOSHOWSNull();
            }
            else
            {
                row.NUMBER_OF_ALLOWED_NOSHOWS = this.allowedNoShow.Value;
            }

            if (this.SetStatusesVal.Text == "")
            {
                row.SetREFRESH_SCREENING_GROUPS_DAYSNull();
            }
            else
            {
                row.REFRESH_SCREENING_GROUPS_DAYS = this.SetStatusesVal.Value;
            }
           
        }

        /// <summary>
        /// Fill the MassScreeningType row
        /// with data from the UltraCombos
        /// </summary>
        private void SaveSingleSelects()
        {
            // These five combos are checked by the SingleValue rule, so their Value is not the
            // blank row's DBNull; the key values are parsed into decimal columns.
            row.NAVBAR_NAME = this.cmbNavBarForScheduledStudiesWorklist.Value.ToString();
            row.SCHEDULE_ORDERING_ORG = decimal.Parse(this.cmbDefaultOrderingOrganization.Value.ToString());
            row.SCHEDULE_PATIENT_CLASS = decimal.Parse(this.cmbDefaultPatientClass.Value.ToString());
            row.TARGET_STATUS_KEY = decimal.Parse(this.cmbStatusForScheduledStudies.Value.ToString());
            row.WORKLIST_NAME = this.cmbScheduledStudiesWorklistName.Value.ToString();

            // For the optional combos, the blank row's DBNull gives "" from ToString and stores a
            // null column; any other value is stored.
            if (this.cmbNoShowCountField.Value.ToString() != "")
            {
                row.NO_SHOW_COUNT_FIELD = this.cmbNoShowCountField.Value.ToString();
            }
            else
            {
                row.SetNO_SHOW_COUNT_FIELDNull();
            }

            if (this.cmbBlockedUntilRoundNumber.Value.ToString() != "")
            {
                row.BLOCK_UNTIL_ROUND_NUMBER_FIELD = this.cmbBlockedUntilRoundNumber.Value.ToString();
            }
            else
            {
                row.SetBLOCK_UNTIL_ROUND_NUMBER_FIELDNull();
            }

            if (this.cmbBlockingCodeField.Value.ToString() != "")
            {
                row.MM_BLOCKING_CODE_KEY_FIELD = this.cmbBlockingCodeField.Value.ToString();
            }
            else
            {
                row.SetMM_BLOCKING_CODE_KEY_FIELDNull();
            }

            if (this.cmbLastScreeningDateField.Value.ToString() != "")
            {
                row.MM_LAST_SCREENING_DATE_FIELD = this.cmbLastScreeningDateField.Value.ToString();
            }
            else
            {
                row.SetMM_LAST_SCREENING_DATE_FIELDNull();
            }

            if (this.cmbBlockingCode.Value.ToString() != "")
            {
                row.EOD_BLOCKING_CODE_KEY = decimal.Parse(this.cmbBlockingCode.Value.ToString());
            }
            else
            {
                row.SetEOD_BLOCKING_CODE_KEYNull();
            }

            if (this.cmbNoShowReason.Value.ToString() != "")
            {
                row.DEFAULT_NOSHOW_REASON_KEY = decimal.Parse(this.cmbNoShowReason.Value.ToString());
            }
            else
            {
                row.SetDEFAULT_NOSHOW_REASON_KEYNull();
            }

            if (this.cmbEODCancellationStatus.Value.ToString() != "")
            {
                row.CANCELLED_BY_HOSPITAL_KEY = decimal.Parse(this.cmbEODCancellationStatus.Value.ToString());
            }
            else
            {
                row.SetCANCELLED_BY_HOSPITAL_KEYNull();
            }

            // This combo is not validated, so leaving it blank simply stores a null
            // DEFAULT_EXCLUSION_REASON_KEY.
            if (this.cmbDefaultExecutionReason.Value.ToString() != "")
            {
                row.DEFAULT_EXCLUSION_REASON_KEY = decimal.Parse(this.cmbDefaultExecutionReason.Value.ToString());
            }
            else
            {
                row.SetDEFAULT_EXCLUSION_REASON_KEYNull();
            }
        }
    }
}
