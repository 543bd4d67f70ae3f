namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MassScheduling
{
    public partial class MassSchedulingGroupTypeConfiguration
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            multiselectionPicker1 = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.MultiselectionPicker();
            ultraMassScreenGroupSelection = new Infragistics.Win.Misc.UltraGroupBox();
            ultraGroupBoxScreenGroupTypeUltraGrid = new Infragistics.Win.Misc.UltraGroupBox();
            ugMassScreenGroupType = new Infragistics.Win.UltraWinGrid.UltraGrid();
            btnDelete = new System.Windows.Forms.Button();
            btnNew = new System.Windows.Forms.Button();
            ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            ultraGrpExMyVue = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            lblAvailibleAppointmentsMyVue2 = new System.Windows.Forms.Label();
            lblAllowPatientReschedule2 = new System.Windows.Forms.Label();
            allowPatientReschedule = new System.Windows.Forms.NumericUpDown();
            allowCancelReschedule = new System.Windows.Forms.NumericUpDown();
            lblAllowCancelReschedule2 = new System.Windows.Forms.Label();
            chkCreatPACSAccount = new System.Windows.Forms.CheckBox();
            lblCreatePACSAccount = new System.Windows.Forms.Label();
            availableAppointmentMyVue = new System.Windows.Forms.NumericUpDown();
            lblAvailibleAppointmentsMyVue1 = new System.Windows.Forms.Label();
            lblAllowCancelReschedule1 = new System.Windows.Forms.Label();
            lblAllowPatientReschedule1 = new System.Windows.Forms.Label();
            ultraExGrpEOD = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            ultraGrpExecutionLogic = new Infragistics.Win.Misc.UltraGroupBox();
            cmbDefaultExecutionReason = new Infragistics.Win.UltraWinGrid.UltraCombo();
            cmbEODCancellationStatuses = new Infragistics.Win.UltraWinGrid.UltraCombo();
            txtCancelView = new System.Windows.Forms.TextBox();
            txtBlockingView = new System.Windows.Forms.TextBox();
            lblEODCancellationStatusesForStudies = new System.Windows.Forms.Label();
            lblDefaultExecutionReason = new System.Windows.Forms.Label();
            lblEODCancelView = new System.Windows.Forms.Label();
            lblEODBlockingView = new System.Windows.Forms.Label();
            ultraGrpCommonNoShow = new Infragistics.Win.Misc.UltraGroupBox();
            cmbBlockingCodeField = new Infragistics.Win.UltraWinGrid.UltraCombo();
            lblBlockingCodeField = new System.Windows.Forms.Label();
            cmbBlockingCode = new Infragistics.Win.UltraWinGrid.UltraCombo();
            cmbEODCancellationStatus = new Infragistics.Win.UltraWinGrid.UltraCombo();
            lblEODBlockingCode = new System.Windows.Forms.Label();
            lblEODCancellationStatus = new System.Windows.Forms.Label();
            ultraGrpNoShow = new Infragistics.Win.Misc.UltraGroupBox();
            cmbNoShowCountField = new Infragistics.Win.UltraWinGrid.UltraCombo();
            cmbBlockedUntilRoundNumber = new Infragistics.Win.UltraWinGrid.UltraCombo();
            lblBlockedUntilRoundNumberField = new System.Windows.Forms.Label();
            lblNoShowCountField = new System.Windows.Forms.Label();
            cmbNoShowReason = new Infragistics.Win.UltraWinGrid.UltraCombo();
            cmbStatusesToIncrementNoShow = new Infragistics.Win.UltraWinGrid.UltraCombo();
            allowedNoShow = new System.Windows.Forms.NumericUpDown();
            lblAllowedNoShow = new System.Windows.Forms.Label();
            lblEODStatusesToIncrementNoShow = new System.Windows.Forms.Label();
            lblEODNoShowReason = new System.Windows.Forms.Label();
            ultraGrpGeneralEOD = new Infragistics.Win.Misc.UltraGroupBox();
            cmbLastScreeningDateField = new Infragistics.Win.UltraWinGrid.UltraCombo();
            lblLastScreeningDateField = new System.Windows.Forms.Label();
            cmbFireEODLogicStatuses = new Infragistics.Win.UltraWinGrid.UltraCombo();
            lblSetStatuses3 = new System.Windows.Forms.Label();
            SetStatusesVal = new System.Windows.Forms.NumericUpDown();
            lblSetStatuses2 = new System.Windows.Forms.Label();
            EODDaysBetweenTo = new System.Windows.Forms.NumericUpDown();
            lblEODDaysBetween3 = new System.Windows.Forms.Label();
            lblEODDaysBetween2 = new System.Windows.Forms.Label();
            EODDaysBetwenFrom = new System.Windows.Forms.NumericUpDown();
            lblFireEODLogicStatuses = new System.Windows.Forms.Label();
            lblsetStatuses1 = new System.Windows.Forms.Label();
            lblEODaysBetween1 = new System.Windows.Forms.Label();
            ultraGgrpGeneral = new Infragistics.Win.Misc.UltraGroupBox();
            chkActive = new System.Windows.Forms.CheckBox();
            lblSGTDescription = new System.Windows.Forms.Label();
            lblScheduledStudiesWorklistName = new System.Windows.Forms.Label();
            lblNavBarForScheduledStudiesWorklist = new System.Windows.Forms.Label();
            lblDuplicateViewName = new System.Windows.Forms.Label();
            txtDeuplicateViewName = new System.Windows.Forms.TextBox();
            txtSGTDescription = new System.Windows.Forms.TextBox();
            cmbNavBarForScheduledStudiesWorklist = new Infragistics.Win.UltraWinGrid.UltraCombo();
            cmbScheduledStudiesWorklistName = new Infragistics.Win.UltraWinGrid.UltraCombo();
            ultraGrpSchedulingAndLetterDistribution = new Infragistics.Win.Misc.UltraGroupBox();
            cmbDefaultPatientClass = new Infragistics.Win.UltraWinGrid.UltraCombo();
            cmbDefaultOrderingOrganization = new Infragistics.Win.UltraWinGrid.UltraCombo();
            cmbStatusForScheduledStudies = new Infragistics.Win.UltraWinGrid.UltraCombo();
            cmbDistributionRules = new Infragistics.Win.UltraWinGrid.UltraCombo();
            cmbAvailabilityIndicators = new Infragistics.Win.UltraWinGrid.UltraCombo();
            mpMultiPickerSPSCodes = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DocumentManagerMultiSPSPicker();
            lblDaysInTheFuture2 = new System.Windows.Forms.Label();
            lblDistributionRules = new System.Windows.Forms.Label();
            chkAutoPrint = new System.Windows.Forms.CheckBox();
            lblAutoPrintAppointmentLetters = new System.Windows.Forms.Label();
            daysInThefuture = new System.Windows.Forms.NumericUpDown();
            lblDaysIntheFuture1 = new System.Windows.Forms.Label();
            txtUnscheduledWorklistViewName = new System.Windows.Forms.TextBox();
            lblUnscheduledWorklistViewName = new System.Windows.Forms.Label();
            lblDefaultPatientClass = new System.Windows.Forms.Label();
            lblAvailabilityIndicators = new System.Windows.Forms.Label();
            lblDefaultOrderingOrganization = new System.Windows.Forms.Label();
            lblStatusForScheduledStudies = new System.Windows.Forms.Label();
            ultraGrpSCTConfiguration1 = new Infragistics.Win.Misc.UltraGroupBox();
            maxGroupSize = new System.Windows.Forms.NumericUpDown();
            chbExtraField = new System.Windows.Forms.CheckBox();
            lblUseExtraField = new System.Windows.Forms.Label();
            chbRoundNumber = new System.Windows.Forms.CheckBox();
            lblUseRoundNumber = new System.Windows.Forms.Label();
            lblMaxScreeningGroupSize = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(ultraMassScreenGroupSelection)).BeginInit();
            ultraMassScreenGroupSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ultraGroupBoxScreenGroupTypeUltraGrid)).BeginInit();
            ultraGroupBoxScreenGroupTypeUltraGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ugMassScreenGroupType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGroupBox1)).BeginInit();
            ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ultraGrpExMyVue)).BeginInit();
            ultraGrpExMyVue.SuspendLayout();
            ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(allowPatientReschedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(allowCancelReschedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(availableAppointmentMyVue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ultraExGrpEOD)).BeginInit();
            ultraExGrpEOD.SuspendLayout();
            ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ultraGrpExecutionLogic)).BeginInit();
            ultraGrpExecutionLogic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbDefaultExecutionReason)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbEODCancellationStatuses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGrpCommonNoShow)).BeginInit();
            ultraGrpCommonNoShow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbBlockingCodeField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbBlockingCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbEODCancellationStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGrpNoShow)).BeginInit();
            ultraGrpNoShow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbNoShowCountField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbBlockedUntilRoundNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbNoShowReason)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbStatusesToIncrementNoShow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(allowedNoShow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGrpGeneralEOD)).BeginInit();
            ultraGrpGeneralEOD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbLastScreeningDateField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbFireEODLogicStatuses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SetStatusesVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(EODDaysBetweenTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(EODDaysBetwenFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGgrpGeneral)).BeginInit();
            ultraGgrpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbNavBarForScheduledStudiesWorklist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbScheduledStudiesWorklistName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGrpSchedulingAndLetterDistribution)).BeginInit();
            ultraGrpSchedulingAndLetterDistribution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbDefaultPatientClass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDefaultOrderingOrganization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbStatusForScheduledStudies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDistributionRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbAvailabilityIndicators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(daysInThefuture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGrpSCTConfiguration1)).BeginInit();
            ultraGrpSCTConfiguration1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(maxGroupSize)).BeginInit();
            SuspendLayout();
            // 
            // multiselectionPicker1
            // 
            multiselectionPicker1.AutoScroll = true;
            multiselectionPicker1.Location = new System.Drawing.Point(9, 45);
            multiselectionPicker1.Name = "multiselectionPicker1";
            multiselectionPicker1.Size = new System.Drawing.Size(167, 255);
            multiselectionPicker1.SplitterDistance = 65;
            multiselectionPicker1.TabIndex = 12;
            // 
            // ultraMassScreenGroupSelection
            // 
            ultraMassScreenGroupSelection.Controls.Add(ultraGroupBoxScreenGroupTypeUltraGrid);
            ultraMassScreenGroupSelection.Controls.Add(btnDelete);
            ultraMassScreenGroupSelection.Controls.Add(btnNew);
            ultraMassScreenGroupSelection.Location = new System.Drawing.Point(47, 19);
            ultraMassScreenGroupSelection.Name = "ultraMassScreenGroupSelection";
            ultraMassScreenGroupSelection.Size = new System.Drawing.Size(805, 242);
            ultraMassScreenGroupSelection.TabIndex = 50;
            ultraMassScreenGroupSelection.Text = "Screening Group Type";
            // 
            // ultraGroupBoxScreenGroupTypeUltraGrid
            // 
            ultraGroupBoxScreenGroupTypeUltraGrid.Controls.Add(ugMassScreenGroupType);
            ultraGroupBoxScreenGroupTypeUltraGrid.Location = new System.Drawing.Point(45, 39);
            ultraGroupBoxScreenGroupTypeUltraGrid.Name = "ultraGroupBoxScreenGroupTypeUltraGrid";
            ultraGroupBoxScreenGroupTypeUltraGrid.Size = new System.Drawing.Size(719, 140);
            ultraGroupBoxScreenGroupTypeUltraGrid.TabIndex = 50;
            // 
            // ugMassScreenGroupType
            // 
            ugMassScreenGroupType.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
            ugMassScreenGroupType.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ugMassScreenGroupType.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            ugMassScreenGroupType.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            ugMassScreenGroupType.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            ugMassScreenGroupType.Dock = System.Windows.Forms.DockStyle.Fill;
            ugMassScreenGroupType.Location = new System.Drawing.Point(3, 0);
            ugMassScreenGroupType.Name = "ugMassScreenGroupType";
            ugMassScreenGroupType.Size = new System.Drawing.Size(713, 137);
            ugMassScreenGroupType.TabIndex = 0;
            ugMassScreenGroupType.InitializeLayout += ugMassScreenGroupType_InitializeLayout;
            ugMassScreenGroupType.AfterSelectChange += ugMassScreenGroupType_AfterSelectChange;
            // 
            // btnDelete
            // 
            btnDelete.Location = new System.Drawing.Point(689, 197);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(75, 23);
            btnDelete.TabIndex = 2;
            btnDelete.Text = "Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnNew
            // 
            btnNew.Location = new System.Drawing.Point(597, 197);
            btnNew.Name = "btnNew";
            btnNew.Size = new System.Drawing.Size(75, 23);
            btnNew.TabIndex = 1;
            btnNew.Text = "New";
            btnNew.UseVisualStyleBackColor = true;
            btnNew.Click += btnNew_Click;
            // 
            // ultraGroupBox1
            // 
            ultraGroupBox1.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            ultraGroupBox1.Controls.Add(ultraGrpExMyVue);
            ultraGroupBox1.Controls.Add(ultraExGrpEOD);
            ultraGroupBox1.Controls.Add(ultraGgrpGeneral);
            ultraGroupBox1.Controls.Add(ultraGrpSchedulingAndLetterDistribution);
            ultraGroupBox1.Controls.Add(ultraGrpSCTConfiguration1);
            ultraGroupBox1.Location = new System.Drawing.Point(47, 278);
            ultraGroupBox1.Name = "ultraGroupBox1";
            ultraGroupBox1.Size = new System.Drawing.Size(805, 1808);
            ultraGroupBox1.TabIndex = 3;
            //
            // ultraGrpExMyVue
            //
            ultraGrpExMyVue.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.ControlBorder;
            ultraGrpExMyVue.Controls.Add(ultraExpandableGroupBoxPanel2);
            ultraGrpExMyVue.ExpandedSize = new System.Drawing.Size(727, 172);
            ultraGrpExMyVue.Location = new System.Drawing.Point(37, 1594);
            ultraGrpExMyVue.Name = "ultraGrpExMyVue";
            ultraGrpExMyVue.Size = new System.Drawing.Size(727, 172);
            ultraGrpExMyVue.StyleSetName = "Mass Scheduling";
            ultraGrpExMyVue.TabIndex = 43;
            ultraGrpExMyVue.Text = "MyVue Configuration";
            //
            // ultraExpandableGroupBoxPanel2
            //
            ultraExpandableGroupBoxPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ultraExpandableGroupBoxPanel2.Controls.Add(lblAvailibleAppointmentsMyVue2);
            ultraExpandableGroupBoxPanel2.Controls.Add(lblAllowPatientReschedule2);
            ultraExpandableGroupBoxPanel2.Controls.Add(allowPatientReschedule);
            ultraExpandableGroupBoxPanel2.Controls.Add(allowCancelReschedule);
            ultraExpandableGroupBoxPanel2.Controls.Add(lblAllowCancelReschedule2);
            ultraExpandableGroupBoxPanel2.Controls.Add(chkCreatPACSAccount);
            ultraExpandableGroupBoxPanel2.Controls.Add(lblCreatePACSAccount);
            ultraExpandableGroupBoxPanel2.Controls.Add(availableAppointmentMyVue);
            ultraExpandableGroupBoxPanel2.Controls.Add(lblAvailibleAppointmentsMyVue1);
            ultraExpandableGroupBoxPanel2.Controls.Add(lblAllowCancelReschedule1);
            ultraExpandableGroupBoxPanel2.Controls.Add(lblAllowPatientReschedule1);
            ultraExpandableGroupBoxPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(3, 19);
            ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(721, 150);
            ultraExpandableGroupBoxPanel2.TabIndex = 0;
            //
            // lblAvailibleAppointmentsMyVue2
            //
            lblAvailibleAppointmentsMyVue2.AutoSize = true;
            lblAvailibleAppointmentsMyVue2.Location = new System.Drawing.Point(327, 109);
            lblAvailibleAppointmentsMyVue2.Name = "lblAvailibleAppointmentsMyVue2";
            lblAvailibleAppointmentsMyVue2.Size = new System.Drawing.Size(257, 13);
            lblAvailibleAppointmentsMyVue2.TabIndex = 41;
            lblAvailibleAppointmentsMyVue2.Text = "days from the current day (block schedule for X days)";
            //
            // lblAllowPatientReschedule2
            //
            lblAllowPatientReschedule2.AutoSize = true;
            lblAllowPatientReschedule2.Location = new System.Drawing.Point(327, 82);
            lblAllowPatientReschedule2.Name = "lblAllowPatientReschedule2";
            lblAllowPatientReschedule2.Size = new System.Drawing.Size(235, 13);
            lblAllowPatientReschedule2.TabIndex = 40;
            lblAllowPatientReschedule2.Text = "days past the original schedule date from MyVue";
            //
            // allowPatientReschedule
            //
            allowPatientReschedule.Location = new System.Drawing.Point(237, 80);
            allowPatientReschedule.Maximum = new decimal(new int[] {730, 0, 0, 0});
            allowPatientReschedule.Name = "allowPatientReschedule";
            allowPatientReschedule.Size = new System.Drawing.Size(60, 20);
            allowPatientReschedule.TabIndex = 46;
            //
            // allowCancelReschedule
            //
            allowCancelReschedule.Location = new System.Drawing.Point(237, 54);
            allowCancelReschedule.Minimum = new decimal(new int[] {1, 0, 0, 0});
            allowCancelReschedule.Name = "allowCancelReschedule";
            allowCancelReschedule.Size = new System.Drawing.Size(60, 20);
            allowCancelReschedule.TabIndex = 45;
            allowCancelReschedule.Value = new decimal(new int[] {1, 0, 0, 0});
            //
            // lblAllowCancelReschedule2
            //
            lblAllowCancelReschedule2.AutoSize = true;
            lblAllowCancelReschedule2.Location = new System.Drawing.Point(327, 56);
            lblAllowCancelReschedule2.Name = "lblAllowCancelReschedule2";
            lblAllowCancelReschedule2.Size = new System.Drawing.Size(168, 13);
            lblAllowCancelReschedule2.TabIndex = 36;
            lblAllowCancelReschedule2.Text = "hours before study scheduled time";
            //
            // chkCreatPACSAccount
            //
            chkCreatPACSAccount.AutoSize = true;
            chkCreatPACSAccount.Location = new System.Drawing.Point(237, 31);
            chkCreatPACSAccount.Name = "chkCreatPACSAccount";
            chkCreatPACSAccount.Size = new System.Drawing.Size(15, 14);
            chkCreatPACSAccount.TabIndex = 44;
            chkCreatPACSAccount.UseVisualStyleBackColor = true;
            //
            // lblCreatePACSAccount
            //
            lblCreatePACSAccount.AutoSize = true;
            lblCreatePACSAccount.Location = new System.Drawing.Point(6, 22);
            lblCreatePACSAccount.Name = "lblCreatePACSAccount";
            lblCreatePACSAccount.Size = new System.Drawing.Size(127, 26);
            lblCreatePACSAccount.TabIndex = 32;
            lblCreatePACSAccount.Text = "Create PACS Account for\nPatient Rescheduling";
            //
            // availableAppointmentMyVue
            //
            availableAppointmentMyVue.Location = new System.Drawing.Point(237, 106);
            availableAppointmentMyVue.Maximum = new decimal(new int[] {730, 0, 0, 0});
            availableAppointmentMyVue.Name = "availableAppointmentMyVue";
            availableAppointmentMyVue.Size = new System.Drawing.Size(60, 20);
            availableAppointmentMyVue.TabIndex = 47;
            //
            // lblAvailibleAppointmentsMyVue1
            //
            lblAvailibleAppointmentsMyVue1.AutoSize = true;
            lblAvailibleAppointmentsMyVue1.Location = new System.Drawing.Point(6, 109);
            lblAvailibleAppointmentsMyVue1.Name = "lblAvailibleAppointmentsMyVue1";
            lblAvailibleAppointmentsMyVue1.Size = new System.Drawing.Size(187, 13);
            lblAvailibleAppointmentsMyVue1.TabIndex = 23;
            lblAvailibleAppointmentsMyVue1.Text = "Available Appointments in MyVue start";
            //
            // lblAllowCancelReschedule1
            //
            lblAllowCancelReschedule1.AutoSize = true;
            lblAllowCancelReschedule1.Location = new System.Drawing.Point(6, 56);
            lblAllowCancelReschedule1.Name = "lblAllowCancelReschedule1";
            lblAllowCancelReschedule1.Size = new System.Drawing.Size(189, 13);
            lblAllowCancelReschedule1.TabIndex = 21;
            lblAllowCancelReschedule1.Text = "Allow Cancel/Reschedule from MyVue";
            //
            // lblAllowPatientReschedule1
            //
            lblAllowPatientReschedule1.AutoSize = true;
            lblAllowPatientReschedule1.Location = new System.Drawing.Point(6, 82);
            lblAllowPatientReschedule1.Name = "lblAllowPatientReschedule1";
            lblAllowPatientReschedule1.Size = new System.Drawing.Size(161, 13);
            lblAllowPatientReschedule1.TabIndex = 19;
            lblAllowPatientReschedule1.Text = "Allow patient to reschedule up to";
            // 
            // ultraExGrpEOD
            // 
            ultraExGrpEOD.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.ControlBorder;
            ultraExGrpEOD.Controls.Add(ultraExpandableGroupBoxPanel1);
            ultraExGrpEOD.ExpandedSize = new System.Drawing.Size(727, 761);
            ultraExGrpEOD.Location = new System.Drawing.Point(37, 827);
            ultraExGrpEOD.Name = "ultraExGrpEOD";
            ultraExGrpEOD.Size = new System.Drawing.Size(727, 761);
            ultraExGrpEOD.StyleSetName = "Mass Scheduling";
            ultraExGrpEOD.TabIndex = 21;
            ultraExGrpEOD.Text = "End of Day Task Configuration";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            ultraExpandableGroupBoxPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ultraExpandableGroupBoxPanel1.Controls.Add(ultraGrpExecutionLogic);
            ultraExpandableGroupBoxPanel1.Controls.Add(ultraGrpCommonNoShow);
            ultraExpandableGroupBoxPanel1.Controls.Add(ultraGrpNoShow);
            ultraExpandableGroupBoxPanel1.Controls.Add(ultraGrpGeneralEOD);
            ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(3, 19);
            ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(721, 739);
            ultraExpandableGroupBoxPanel1.TabIndex = 0;
            // 
            // ultraGrpExecutionLogic
            // 
            ultraGrpExecutionLogic.Controls.Add(cmbDefaultExecutionReason);
            ultraGrpExecutionLogic.Controls.Add(cmbEODCancellationStatuses);
            ultraGrpExecutionLogic.Controls.Add(txtCancelView);
            ultraGrpExecutionLogic.Controls.Add(txtBlockingView);
            ultraGrpExecutionLogic.Controls.Add(lblEODCancellationStatusesForStudies);
            ultraGrpExecutionLogic.Controls.Add(lblDefaultExecutionReason);
            ultraGrpExecutionLogic.Controls.Add(lblEODCancelView);
            ultraGrpExecutionLogic.Controls.Add(lblEODBlockingView);
            ultraGrpExecutionLogic.Location = new System.Drawing.Point(14, 542);
            ultraGrpExecutionLogic.Name = "ultraGrpExecutionLogic";
            ultraGrpExecutionLogic.Size = new System.Drawing.Size(694, 164);
            ultraGrpExecutionLogic.TabIndex = 38;
            ultraGrpExecutionLogic.Text = "Exclusion Logic";
            // 
            // cmbDefaultExecutionReason
            // 
            cmbDefaultExecutionReason.CheckedListSettings.CheckStateMember = "";
            cmbDefaultExecutionReason.Location = new System.Drawing.Point(237, 98);
            cmbDefaultExecutionReason.Name = "cmbDefaultExecutionReason";
            cmbDefaultExecutionReason.Size = new System.Drawing.Size(383, 22);
            cmbDefaultExecutionReason.TabIndex = 41;
            // 
            // cmbEODCancellationStatuses
            // 
            cmbEODCancellationStatuses.CheckedListSettings.CheckStateMember = "";
            cmbEODCancellationStatuses.Location = new System.Drawing.Point(237, 125);
            cmbEODCancellationStatuses.Name = "cmbEODCancellationStatuses";
            cmbEODCancellationStatuses.Size = new System.Drawing.Size(383, 22);
            cmbEODCancellationStatuses.TabIndex = 42;
            // 
            // txtCancelView
            // 
            txtCancelView.Location = new System.Drawing.Point(237, 72);
            txtCancelView.Name = "txtCancelView";
            txtCancelView.Size = new System.Drawing.Size(383, 20);
            txtCancelView.TabIndex = 40;
            // 
            // txtBlockingView
            // 
            txtBlockingView.Location = new System.Drawing.Point(237, 45);
            txtBlockingView.Name = "txtBlockingView";
            txtBlockingView.Size = new System.Drawing.Size(383, 20);
            txtBlockingView.TabIndex = 39;
            // 
            // lblEODCancellationStatusesForStudies
            // 
            lblEODCancellationStatusesForStudies.AutoSize = true;
            lblEODCancellationStatusesForStudies.Location = new System.Drawing.Point(6, 121);
            lblEODCancellationStatusesForStudies.Name = "lblEODCancellationStatusesForStudies";
            lblEODCancellationStatusesForStudies.Size = new System.Drawing.Size(116, 26);
            lblEODCancellationStatusesForStudies.TabIndex = 40;
            lblEODCancellationStatusesForStudies.Text = "EOD Task Statuses for\nCancellation of Studies";
            // 
            // lblDefaultExecutionReason
            // 
            lblDefaultExecutionReason.AutoSize = true;
            lblDefaultExecutionReason.Location = new System.Drawing.Point(6, 98);
            lblDefaultExecutionReason.Name = "lblDefaultExecutionReason";
            lblDefaultExecutionReason.Size = new System.Drawing.Size(182, 13);
            lblDefaultExecutionReason.TabIndex = 38;
            lblDefaultExecutionReason.Text = "EOD Task Default Exclusion Reason";
            // 
            // lblEODCancelView
            // 
            lblEODCancelView.AutoSize = true;
            lblEODCancelView.Location = new System.Drawing.Point(6, 71);
            lblEODCancelView.Name = "lblEODCancelView";
            lblEODCancelView.Size = new System.Drawing.Size(150, 13);
            lblEODCancelView.TabIndex = 25;
            lblEODCancelView.Text = "EOD Task Cancel View Name";
            // 
            // lblEODBlockingView
            // 
            lblEODBlockingView.AutoSize = true;
            lblEODBlockingView.Location = new System.Drawing.Point(6, 45);
            lblEODBlockingView.Name = "lblEODBlockingView";
            lblEODBlockingView.Size = new System.Drawing.Size(158, 13);
            lblEODBlockingView.TabIndex = 19;
            lblEODBlockingView.Text = "EOD Task Blocking View Name";
            // 
            // ultraGrpCommonNoShow
            // 
            ultraGrpCommonNoShow.Controls.Add(cmbBlockingCodeField);
            ultraGrpCommonNoShow.Controls.Add(lblBlockingCodeField);
            ultraGrpCommonNoShow.Controls.Add(cmbBlockingCode);
            ultraGrpCommonNoShow.Controls.Add(cmbEODCancellationStatus);
            ultraGrpCommonNoShow.Controls.Add(lblEODBlockingCode);
            ultraGrpCommonNoShow.Controls.Add(lblEODCancellationStatus);
            ultraGrpCommonNoShow.Location = new System.Drawing.Point(14, 403);
            ultraGrpCommonNoShow.Name = "ultraGrpCommonNoShow";
            ultraGrpCommonNoShow.Size = new System.Drawing.Size(694, 133);
            ultraGrpCommonNoShow.TabIndex = 34;
            ultraGrpCommonNoShow.Text = "Common No Show and Execution Logic";
            // 
            // cmbBlockingCodeField
            // 
            cmbBlockingCodeField.CheckedListSettings.CheckStateMember = "";
            cmbBlockingCodeField.Location = new System.Drawing.Point(237, 97);
            cmbBlockingCodeField.Name = "cmbBlockingCodeField";
            cmbBlockingCodeField.Size = new System.Drawing.Size(383, 22);
            cmbBlockingCodeField.TabIndex = 37;
            // 
            // lblBlockingCodeField
            // 
            lblBlockingCodeField.AutoSize = true;
            lblBlockingCodeField.Location = new System.Drawing.Point(6, 98);
            lblBlockingCodeField.Name = "lblBlockingCodeField";
            lblBlockingCodeField.Size = new System.Drawing.Size(101, 13);
            lblBlockingCodeField.TabIndex = 46;
            lblBlockingCodeField.Text = "Blocking Code Field";
            // 
            // cmbBlockingCode
            // 
            cmbBlockingCode.CheckedListSettings.CheckStateMember = "";
            cmbBlockingCode.Location = new System.Drawing.Point(237, 71);
            cmbBlockingCode.Name = "cmbBlockingCode";
            cmbBlockingCode.Size = new System.Drawing.Size(383, 22);
            cmbBlockingCode.TabIndex = 36;
            // 
            // cmbEODCancellationStatus
            // 
            cmbEODCancellationStatus.CheckedListSettings.CheckStateMember = "";
            cmbEODCancellationStatus.Location = new System.Drawing.Point(237, 46);
            cmbEODCancellationStatus.Name = "cmbEODCancellationStatus";
            cmbEODCancellationStatus.Size = new System.Drawing.Size(383, 22);
            cmbEODCancellationStatus.TabIndex = 35;
            // 
            // lblEODBlockingCode
            // 
            lblEODBlockingCode.AutoSize = true;
            lblEODBlockingCode.Location = new System.Drawing.Point(6, 72);
            lblEODBlockingCode.Name = "lblEODBlockingCode";
            lblEODBlockingCode.Size = new System.Drawing.Size(129, 13);
            lblEODBlockingCode.TabIndex = 25;
            lblEODBlockingCode.Text = "EOD Task Blocking Code";
            // 
            // lblEODCancellationStatus
            // 
            lblEODCancellationStatus.AutoSize = true;
            lblEODCancellationStatus.Location = new System.Drawing.Point(6, 46);
            lblEODCancellationStatus.Name = "lblEODCancellationStatus";
            lblEODCancellationStatus.Size = new System.Drawing.Size(124, 13);
            lblEODCancellationStatus.TabIndex = 19;
            lblEODCancellationStatus.Text = "EOD Cancellation Status";
            // 
            // ultraGrpNoShow
            // 
            ultraGrpNoShow.Controls.Add(cmbNoShowCountField);
            ultraGrpNoShow.Controls.Add(cmbBlockedUntilRoundNumber);
            ultraGrpNoShow.Controls.Add(lblBlockedUntilRoundNumberField);
            ultraGrpNoShow.Controls.Add(lblNoShowCountField);
            ultraGrpNoShow.Controls.Add(cmbNoShowReason);
            ultraGrpNoShow.Controls.Add(cmbStatusesToIncrementNoShow);
            ultraGrpNoShow.Controls.Add(allowedNoShow);
            ultraGrpNoShow.Controls.Add(lblAllowedNoShow);
            ultraGrpNoShow.Controls.Add(lblEODStatusesToIncrementNoShow);
            ultraGrpNoShow.Controls.Add(lblEODNoShowReason);
            ultraGrpNoShow.Location = new System.Drawing.Point(14, 207);
            ultraGrpNoShow.Name = "ultraGrpNoShow";
            ultraGrpNoShow.Size = new System.Drawing.Size(694, 190);
            ultraGrpNoShow.TabIndex = 28;
            ultraGrpNoShow.Text = "No Show Logic";
            // 
            // cmbNoShowCountField
            // 
            cmbNoShowCountField.CheckedListSettings.CheckStateMember = "";
            cmbNoShowCountField.Location = new System.Drawing.Point(237, 123);
            cmbNoShowCountField.Name = "cmbNoShowCountField";
            cmbNoShowCountField.Size = new System.Drawing.Size(383, 22);
            cmbNoShowCountField.TabIndex = 32;
            // 
            // cmbBlockedUntilRoundNumber
            // 
            cmbBlockedUntilRoundNumber.CheckedListSettings.CheckStateMember = "";
            cmbBlockedUntilRoundNumber.Location = new System.Drawing.Point(237, 148);
            cmbBlockedUntilRoundNumber.Name = "cmbBlockedUntilRoundNumber";
            cmbBlockedUntilRoundNumber.Size = new System.Drawing.Size(383, 22);
            cmbBlockedUntilRoundNumber.TabIndex = 33;
            // 
            // lblBlockedUntilRoundNumberField
            // 
            lblBlockedUntilRoundNumberField.AutoSize = true;
            lblBlockedUntilRoundNumberField.Location = new System.Drawing.Point(6, 149);
            lblBlockedUntilRoundNumberField.Name = "lblBlockedUntilRoundNumberField";
            lblBlockedUntilRoundNumberField.Size = new System.Drawing.Size(170, 13);
            lblBlockedUntilRoundNumberField.TabIndex = 45;
            lblBlockedUntilRoundNumberField.Text = "Blocked Until Round Number Field";
            // 
            // lblNoShowCountField
            // 
            lblNoShowCountField.AutoSize = true;
            lblNoShowCountField.Location = new System.Drawing.Point(6, 123);
            lblNoShowCountField.Name = "lblNoShowCountField";
            lblNoShowCountField.Size = new System.Drawing.Size(107, 13);
            lblNoShowCountField.TabIndex = 44;
            lblNoShowCountField.Text = "No Show Count Field";
            // 
            // cmbNoShowReason
            // 
            cmbNoShowReason.CheckedListSettings.CheckStateMember = "";
            cmbNoShowReason.Location = new System.Drawing.Point(237, 42);
            cmbNoShowReason.Name = "cmbNoShowReason";
            cmbNoShowReason.Size = new System.Drawing.Size(383, 22);
            cmbNoShowReason.TabIndex = 29;
            // 
            // cmbStatusesToIncrementNoShow
            // 
            cmbStatusesToIncrementNoShow.CheckedListSettings.CheckStateMember = "";
            cmbStatusesToIncrementNoShow.Location = new System.Drawing.Point(237, 67);
            cmbStatusesToIncrementNoShow.Name = "cmbStatusesToIncrementNoShow";
            cmbStatusesToIncrementNoShow.Size = new System.Drawing.Size(383, 22);
            cmbStatusesToIncrementNoShow.TabIndex = 30;
            // 
            // allowedNoShow
            // 
            allowedNoShow.Location = new System.Drawing.Point(237, 96);
            allowedNoShow.Maximum = new decimal(new int[] {730, 0, 0, 0});
            allowedNoShow.Minimum = new decimal(new int[] {1, 0, 0, 0});
            allowedNoShow.Name = "allowedNoShow";
            allowedNoShow.Size = new System.Drawing.Size(60, 20);
            allowedNoShow.TabIndex = 31;
            allowedNoShow.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // lblAllowedNoShow
            // 
            lblAllowedNoShow.AutoSize = true;
            lblAllowedNoShow.Location = new System.Drawing.Point(6, 98);
            lblAllowedNoShow.Name = "lblAllowedNoShow";
            lblAllowedNoShow.Size = new System.Drawing.Size(148, 13);
            lblAllowedNoShow.TabIndex = 23;
            lblAllowedNoShow.Text = "Number of Allowed No Shows";
            // 
            // lblEODStatusesToIncrementNoShow
            // 
            lblEODStatusesToIncrementNoShow.AutoSize = true;
            lblEODStatusesToIncrementNoShow.Location = new System.Drawing.Point(6, 68);
            lblEODStatusesToIncrementNoShow.Name = "lblEODStatusesToIncrementNoShow";
            lblEODStatusesToIncrementNoShow.Size = new System.Drawing.Size(163, 26);
            lblEODStatusesToIncrementNoShow.TabIndex = 25;
            lblEODStatusesToIncrementNoShow.Text = "EOD Task Statuses to Increment\nNo Show Count";
            // 
            // lblEODNoShowReason
            // 
            lblEODNoShowReason.AutoSize = true;
            lblEODNoShowReason.Location = new System.Drawing.Point(6, 42);
            lblEODNoShowReason.Name = "lblEODNoShowReason";
            lblEODNoShowReason.Size = new System.Drawing.Size(181, 13);
            lblEODNoShowReason.TabIndex = 19;
            lblEODNoShowReason.Text = "EOD Task Default No Show Reason";
            // 
            // ultraGrpGeneralEOD
            // 
            ultraGrpGeneralEOD.Controls.Add(cmbLastScreeningDateField);
            ultraGrpGeneralEOD.Controls.Add(lblLastScreeningDateField);
            ultraGrpGeneralEOD.Controls.Add(cmbFireEODLogicStatuses);
            ultraGrpGeneralEOD.Controls.Add(lblSetStatuses3);
            ultraGrpGeneralEOD.Controls.Add(SetStatusesVal);
            ultraGrpGeneralEOD.Controls.Add(lblSetStatuses2);
            ultraGrpGeneralEOD.Controls.Add(EODDaysBetweenTo);
            ultraGrpGeneralEOD.Controls.Add(lblEODDaysBetween3);
            ultraGrpGeneralEOD.Controls.Add(lblEODDaysBetween2);
            ultraGrpGeneralEOD.Controls.Add(EODDaysBetwenFrom);
            ultraGrpGeneralEOD.Controls.Add(lblFireEODLogicStatuses);
            ultraGrpGeneralEOD.Controls.Add(lblsetStatuses1);
            ultraGrpGeneralEOD.Controls.Add(lblEODaysBetween1);
            ultraGrpGeneralEOD.Location = new System.Drawing.Point(14, 17);
            ultraGrpGeneralEOD.Name = "ultraGrpGeneralEOD";
            ultraGrpGeneralEOD.Size = new System.Drawing.Size(694, 184);
            ultraGrpGeneralEOD.TabIndex = 22;
            ultraGrpGeneralEOD.Text = "Screening Group Configuration";
            // 
            // cmbLastScreeningDateField
            // 
            cmbLastScreeningDateField.CheckedListSettings.CheckStateMember = "";
            cmbLastScreeningDateField.Location = new System.Drawing.Point(237, 153);
            cmbLastScreeningDateField.Name = "cmbLastScreeningDateField";
            cmbLastScreeningDateField.Size = new System.Drawing.Size(383, 22);
            cmbLastScreeningDateField.TabIndex = 27;
            // 
            // lblLastScreeningDateField
            // 
            lblLastScreeningDateField.AutoSize = true;
            lblLastScreeningDateField.Location = new System.Drawing.Point(6, 154);
            lblLastScreeningDateField.Name = "lblLastScreeningDateField";
            lblLastScreeningDateField.Size = new System.Drawing.Size(129, 13);
            lblLastScreeningDateField.TabIndex = 47;
            lblLastScreeningDateField.Text = "Last Screening Date Field";
            // 
            // cmbFireEODLogicStatuses
            // 
            cmbFireEODLogicStatuses.CheckedListSettings.CheckStateMember = "";
            cmbFireEODLogicStatuses.Location = new System.Drawing.Point(237, 73);
            cmbFireEODLogicStatuses.Name = "cmbFireEODLogicStatuses";
            cmbFireEODLogicStatuses.Size = new System.Drawing.Size(383, 22);
            cmbFireEODLogicStatuses.TabIndex = 25;
            // 
            // lblSetStatuses3
            // 
            lblSetStatuses3.AutoSize = true;
            lblSetStatuses3.Location = new System.Drawing.Point(315, 130);
            lblSetStatuses3.Name = "lblSetStatuses3";
            lblSetStatuses3.Size = new System.Drawing.Size(168, 13);
            lblSetStatuses3.TabIndex = 41;
            lblSetStatuses3.Text = "days after creation (blank = never)";
            // 
            // SetStatusesVal
            // 
            SetStatusesVal.Location = new System.Drawing.Point(237, 127);
            SetStatusesVal.Maximum = new decimal(new int[] {730, 0, 0, 0});
            SetStatusesVal.Minimum = new decimal(new int[] {1, 0, 0, 0});
            SetStatusesVal.Name = "SetStatusesVal";
            SetStatusesVal.Size = new System.Drawing.Size(60, 20);
            SetStatusesVal.TabIndex = 26;
            SetStatusesVal.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // lblSetStatuses2
            // 
            lblSetStatuses2.AutoSize = true;
            lblSetStatuses2.Location = new System.Drawing.Point(6, 129);
            lblSetStatuses2.Name = "lblSetStatuses2";
            lblSetStatuses2.Size = new System.Drawing.Size(128, 13);
            lblSetStatuses2.TabIndex = 39;
            lblSetStatuses2.Text = "Inactive Screening Group";
            // 
            // EODDaysBetweenTo
            // 
            EODDaysBetweenTo.Location = new System.Drawing.Point(356, 39);
            EODDaysBetweenTo.Maximum = new decimal(new int[] {730, 0, 0, 0});
            EODDaysBetweenTo.Name = "EODDaysBetweenTo";
            EODDaysBetweenTo.Size = new System.Drawing.Size(60, 20);
            EODDaysBetweenTo.TabIndex = 24;
            // 
            // lblEODDaysBetween3
            // 
            lblEODDaysBetween3.AutoSize = true;
            lblEODDaysBetween3.Location = new System.Drawing.Point(438, 41);
            lblEODDaysBetween3.Name = "lblEODDaysBetween3";
            lblEODDaysBetween3.Size = new System.Drawing.Size(122, 13);
            lblEODDaysBetween3.TabIndex = 24;
            lblEODDaysBetween3.Text = "days ago (1 = yesterday)";
            // 
            // lblEODDaysBetween2
            // 
            lblEODDaysBetween2.AutoSize = true;
            lblEODDaysBetween2.Location = new System.Drawing.Point(315, 41);
            lblEODDaysBetween2.Name = "lblEODDaysBetween2";
            lblEODDaysBetween2.Size = new System.Drawing.Size(25, 13);
            lblEODDaysBetween2.TabIndex = 23;
            lblEODDaysBetween2.Text = "and";
            // 
            // EODDaysBetwenFrom
            // 
            EODDaysBetwenFrom.Location = new System.Drawing.Point(237, 39);
            EODDaysBetwenFrom.Maximum = new decimal(new int[] {730, 0, 0, 0});
            EODDaysBetwenFrom.Name = "EODDaysBetwenFrom";
            EODDaysBetwenFrom.Size = new System.Drawing.Size(60, 20);
            EODDaysBetwenFrom.TabIndex = 23;
            // 
            // lblFireEODLogicStatuses
            // 
            lblFireEODLogicStatuses.AutoSize = true;
            lblFireEODLogicStatuses.Location = new System.Drawing.Point(6, 73);
            lblFireEODLogicStatuses.Name = "lblFireEODLogicStatuses";
            lblFireEODLogicStatuses.Size = new System.Drawing.Size(187, 26);
            lblFireEODLogicStatuses.TabIndex = 21;
            lblFireEODLogicStatuses.Text = "Fire End Of Day Logic when changing\nstudies from these statuses";
            // 
            // lblsetStatuses1
            // 
            lblsetStatuses1.AutoSize = true;
            lblsetStatuses1.Location = new System.Drawing.Point(6, 99);
            lblsetStatuses1.Name = "lblsetStatuses1";
            lblsetStatuses1.Size = new System.Drawing.Size(506, 13);
            lblsetStatuses1.TabIndex = 19;
            lblsetStatuses1.Text = "Sets two values (MASS_EOD_ON_STATUS_CHANGE and MASS_EOD_SINGLE_STUDY_STATUSES)";
            // 
            // lblEODaysBetween1
            // 
            lblEODaysBetween1.AutoSize = true;
            lblEODaysBetween1.Location = new System.Drawing.Point(6, 41);
            lblEODaysBetween1.Name = "lblEODaysBetween1";
            lblEODaysBetween1.Size = new System.Drawing.Size(131, 26);
            lblEODaysBetween1.TabIndex = 17;
            lblEODaysBetween1.Text = "Run EOD Task on studies\nscheduled between";
            // 
            // ultraGgrpGeneral
            // 
            ultraGgrpGeneral.Controls.Add(chkActive);
            ultraGgrpGeneral.Controls.Add(lblSGTDescription);
            ultraGgrpGeneral.Controls.Add(lblScheduledStudiesWorklistName);
            ultraGgrpGeneral.Controls.Add(lblNavBarForScheduledStudiesWorklist);
            ultraGgrpGeneral.Controls.Add(lblDuplicateViewName);
            ultraGgrpGeneral.Controls.Add(txtDeuplicateViewName);
            ultraGgrpGeneral.Controls.Add(txtSGTDescription);
            ultraGgrpGeneral.Controls.Add(cmbNavBarForScheduledStudiesWorklist);
            ultraGgrpGeneral.Controls.Add(cmbScheduledStudiesWorklistName);
            ultraGgrpGeneral.Location = new System.Drawing.Point(37, 4);
            ultraGgrpGeneral.Name = "ultraGgrpGeneral";
            ultraGgrpGeneral.Size = new System.Drawing.Size(727, 145);
            ultraGgrpGeneral.TabIndex = 4;
            ultraGgrpGeneral.Text = "General";
            // 
            // chkActive
            // 
            chkActive.AutoSize = true;
            chkActive.Location = new System.Drawing.Point(567, 30);
            chkActive.Name = "chkActive";
            chkActive.Size = new System.Drawing.Size(56, 17);
            chkActive.TabIndex = 6;
            chkActive.Text = "Active";
            chkActive.UseVisualStyleBackColor = true;
            // 
            // lblSGTDescription
            // 
            lblSGTDescription.AutoSize = true;
            lblSGTDescription.BackColor = System.Drawing.Color.Transparent;
            lblSGTDescription.Location = new System.Drawing.Point(6, 28);
            lblSGTDescription.Name = "lblSGTDescription";
            lblSGTDescription.Size = new System.Drawing.Size(170, 13);
            lblSGTDescription.TabIndex = 10;
            lblSGTDescription.Text = "Screening Group Type Description";
            // 
            // lblScheduledStudiesWorklistName
            // 
            lblScheduledStudiesWorklistName.AutoSize = true;
            lblScheduledStudiesWorklistName.Location = new System.Drawing.Point(6, 54);
            lblScheduledStudiesWorklistName.Name = "lblScheduledStudiesWorklistName";
            lblScheduledStudiesWorklistName.Size = new System.Drawing.Size(168, 13);
            lblScheduledStudiesWorklistName.TabIndex = 12;
            lblScheduledStudiesWorklistName.Text = "Scheduled Studies Worklist Name";
            // 
            // lblNavBarForScheduledStudiesWorklist
            // 
            lblNavBarForScheduledStudiesWorklist.AutoSize = true;
            lblNavBarForScheduledStudiesWorklist.Location = new System.Drawing.Point(6, 80);
            lblNavBarForScheduledStudiesWorklist.Name = "lblNavBarForScheduledStudiesWorklist";
            lblNavBarForScheduledStudiesWorklist.Size = new System.Drawing.Size(194, 13);
            lblNavBarForScheduledStudiesWorklist.TabIndex = 14;
            lblNavBarForScheduledStudiesWorklist.Text = "Nav Bar for Scheduled Studies Worklist";
            // 
            // lblDuplicateViewName
            // 
            lblDuplicateViewName.AutoSize = true;
            lblDuplicateViewName.Location = new System.Drawing.Point(5, 105);
            lblDuplicateViewName.Name = "lblDuplicateViewName";
            lblDuplicateViewName.Size = new System.Drawing.Size(109, 13);
            lblDuplicateViewName.TabIndex = 47;
            lblDuplicateViewName.Text = "Duplicate View Name";
            // 
            // txtDeuplicateViewName
            // 
            txtDeuplicateViewName.Location = new System.Drawing.Point(236, 108);
            txtDeuplicateViewName.Name = "txtDeuplicateViewName";
            txtDeuplicateViewName.Size = new System.Drawing.Size(383, 20);
            txtDeuplicateViewName.TabIndex = 9;
            // 
            // txtSGTDescription
            // 
            txtSGTDescription.Location = new System.Drawing.Point(236, 28);
            txtSGTDescription.MaxLength = 200;
            txtSGTDescription.Name = "txtSGTDescription";
            txtSGTDescription.Size = new System.Drawing.Size(312, 20);
            txtSGTDescription.TabIndex = 5;
            // 
            // cmbNavBarForScheduledStudiesWorklist
            // 
            cmbNavBarForScheduledStudiesWorklist.CheckedListSettings.CheckStateMember = "";
            cmbNavBarForScheduledStudiesWorklist.Location = new System.Drawing.Point(236, 79);
            cmbNavBarForScheduledStudiesWorklist.Name = "cmbNavBarForScheduledStudiesWorklist";
            cmbNavBarForScheduledStudiesWorklist.Size = new System.Drawing.Size(383, 22);
            cmbNavBarForScheduledStudiesWorklist.TabIndex = 8;
            // 
            // cmbScheduledStudiesWorklistName
            // 
            cmbScheduledStudiesWorklistName.CheckedListSettings.CheckStateMember = "";
            cmbScheduledStudiesWorklistName.Location = new System.Drawing.Point(236, 53);
            cmbScheduledStudiesWorklistName.Name = "cmbScheduledStudiesWorklistName";
            cmbScheduledStudiesWorklistName.Size = new System.Drawing.Size(383, 22);
            cmbScheduledStudiesWorklistName.TabIndex = 7;
            // 
            // ultraGrpSchedulingAndLetterDistribution
            // 
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(cmbDefaultPatientClass);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(cmbDefaultOrderingOrganization);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(cmbStatusForScheduledStudies);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(cmbDistributionRules);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(cmbAvailabilityIndicators);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(mpMultiPickerSPSCodes);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(lblDaysInTheFuture2);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(lblDistributionRules);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(chkAutoPrint);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(lblAutoPrintAppointmentLetters);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(daysInThefuture);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(lblDaysIntheFuture1);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(txtUnscheduledWorklistViewName);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(lblUnscheduledWorklistViewName);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(lblDefaultPatientClass);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(lblAvailabilityIndicators);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(lblDefaultOrderingOrganization);
            ultraGrpSchedulingAndLetterDistribution.Controls.Add(lblStatusForScheduledStudies);
            ultraGrpSchedulingAndLetterDistribution.Location = new System.Drawing.Point(37, 288);
            ultraGrpSchedulingAndLetterDistribution.Name = "ultraGrpSchedulingAndLetterDistribution";
            ultraGrpSchedulingAndLetterDistribution.Size = new System.Drawing.Size(727, 521);
            ultraGrpSchedulingAndLetterDistribution.TabIndex = 11;
            ultraGrpSchedulingAndLetterDistribution.Text = "Scheduling and Letter Distribution Configuration";
            // 
            // cmbDefaultPatientClass
            // 
            cmbDefaultPatientClass.CheckedListSettings.CheckStateMember = "";
            cmbDefaultPatientClass.Location = new System.Drawing.Point(237, 381);
            cmbDefaultPatientClass.Name = "cmbDefaultPatientClass";
            cmbDefaultPatientClass.Size = new System.Drawing.Size(383, 22);
            cmbDefaultPatientClass.TabIndex = 16;
            // 
            // cmbDefaultOrderingOrganization
            // 
            cmbDefaultOrderingOrganization.CheckedListSettings.CheckStateMember = "";
            cmbDefaultOrderingOrganization.Location = new System.Drawing.Point(237, 355);
            cmbDefaultOrderingOrganization.Name = "cmbDefaultOrderingOrganization";
            cmbDefaultOrderingOrganization.Size = new System.Drawing.Size(383, 22);
            cmbDefaultOrderingOrganization.TabIndex = 15;
            // 
            // cmbStatusForScheduledStudies
            // 
            cmbStatusForScheduledStudies.CheckedListSettings.CheckStateMember = "";
            cmbStatusForScheduledStudies.Location = new System.Drawing.Point(237, 303);
            cmbStatusForScheduledStudies.Name = "cmbStatusForScheduledStudies";
            cmbStatusForScheduledStudies.Size = new System.Drawing.Size(383, 22);
            cmbStatusForScheduledStudies.TabIndex = 13;
            // 
            // cmbDistributionRules
            // 
            cmbDistributionRules.CheckedListSettings.CheckStateMember = "";
            cmbDistributionRules.Location = new System.Drawing.Point(237, 483);
            cmbDistributionRules.Name = "cmbDistributionRules";
            cmbDistributionRules.Size = new System.Drawing.Size(383, 22);
            cmbDistributionRules.TabIndex = 20;
            // 
            // cmbAvailabilityIndicators
            // 
            cmbAvailabilityIndicators.CheckedListSettings.CheckStateMember = "";
            cmbAvailabilityIndicators.Location = new System.Drawing.Point(237, 329);
            cmbAvailabilityIndicators.Name = "cmbAvailabilityIndicators";
            cmbAvailabilityIndicators.Size = new System.Drawing.Size(383, 22);
            cmbAvailabilityIndicators.TabIndex = 14;
            // 
            // mpMultiPickerSPSCodes
            // 
            mpMultiPickerSPSCodes.AllowRowUpdatesInTargetGrid = false;
            mpMultiPickerSPSCodes.CallingClass = null;
            mpMultiPickerSPSCodes.DriverSourceDataSets = null;
            mpMultiPickerSPSCodes.Location = new System.Drawing.Point(16, 48);
            mpMultiPickerSPSCodes.Name = "mpMultiPickerSPSCodes";
            mpMultiPickerSPSCodes.PickerAutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            mpMultiPickerSPSCodes.RPPlan = null;
            mpMultiPickerSPSCodes.Size = new System.Drawing.Size(694, 239);
            mpMultiPickerSPSCodes.SourceGridCaption = "Available SPS Codes";
            mpMultiPickerSPSCodes.TabIndex = 12;
            mpMultiPickerSPSCodes.TargetGridCaption = "Selected SPS Codes";
            mpMultiPickerSPSCodes.UltraGridTargetIsInEditMode = false;
            // 
            // lblDaysInTheFuture2
            // 
            lblDaysInTheFuture2.AutoSize = true;
            lblDaysInTheFuture2.Location = new System.Drawing.Point(303, 433);
            lblDaysInTheFuture2.Name = "lblDaysInTheFuture2";
            lblDaysInTheFuture2.Size = new System.Drawing.Size(70, 13);
            lblDaysInTheFuture2.TabIndex = 36;
            lblDaysInTheFuture2.Text = "days in future";
            // 
            // lblDistributionRules
            // 
            lblDistributionRules.AutoSize = true;
            lblDistributionRules.BackColor = System.Drawing.Color.Transparent;
            lblDistributionRules.Location = new System.Drawing.Point(6, 482);
            lblDistributionRules.Name = "lblDistributionRules";
            lblDistributionRules.Size = new System.Drawing.Size(178, 26);
            lblDistributionRules.TabIndex = 34;
            lblDistributionRules.Text = "Rules Engine Rule Sets to run when\nDistributing Mass Notification Letters";
            // 
            // chkAutoPrint
            // 
            chkAutoPrint.AutoSize = true;
            chkAutoPrint.Location = new System.Drawing.Point(237, 461);
            chkAutoPrint.Name = "chkAutoPrint";
            chkAutoPrint.Size = new System.Drawing.Size(15, 14);
            chkAutoPrint.TabIndex = 19;
            chkAutoPrint.UseVisualStyleBackColor = true;
            // 
            // lblAutoPrintAppointmentLetters
            // 
            lblAutoPrintAppointmentLetters.AutoSize = true;
            lblAutoPrintAppointmentLetters.Location = new System.Drawing.Point(6, 459);
            lblAutoPrintAppointmentLetters.Name = "lblAutoPrintAppointmentLetters";
            lblAutoPrintAppointmentLetters.Size = new System.Drawing.Size(144, 13);
            lblAutoPrintAppointmentLetters.TabIndex = 32;
            lblAutoPrintAppointmentLetters.Text = "Auto print appointment letters";
            // 
            // daysInThefuture
            // 
            daysInThefuture.Location = new System.Drawing.Point(237, 431);
            daysInThefuture.Maximum = new decimal(new int[] {730, 0, 0, 0});
            daysInThefuture.Name = "daysInThefuture";
            daysInThefuture.Size = new System.Drawing.Size(60, 20);
            daysInThefuture.TabIndex = 18;
            // 
            // lblDaysIntheFuture1
            // 
            lblDaysIntheFuture1.AutoSize = true;
            lblDaysIntheFuture1.Location = new System.Drawing.Point(6, 433);
            lblDaysIntheFuture1.Name = "lblDaysIntheFuture1";
            lblDaysIntheFuture1.Size = new System.Drawing.Size(170, 13);
            lblDaysIntheFuture1.TabIndex = 23;
            lblDaysIntheFuture1.Text = "By default, start scheduling studies";
            // 
            // txtUnscheduledWorklistViewName
            // 
            txtUnscheduledWorklistViewName.Location = new System.Drawing.Point(237, 408);
            txtUnscheduledWorklistViewName.Name = "txtUnscheduledWorklistViewName";
            txtUnscheduledWorklistViewName.Size = new System.Drawing.Size(384, 20);
            txtUnscheduledWorklistViewName.TabIndex = 17;
            // 
            // lblUnscheduledWorklistViewName
            // 
            lblUnscheduledWorklistViewName.AutoSize = true;
            lblUnscheduledWorklistViewName.Location = new System.Drawing.Point(6, 407);
            lblUnscheduledWorklistViewName.Name = "lblUnscheduledWorklistViewName";
            lblUnscheduledWorklistViewName.Size = new System.Drawing.Size(168, 13);
            lblUnscheduledWorklistViewName.TabIndex = 27;
            lblUnscheduledWorklistViewName.Text = "Unscheduled Worklist View Name";
            // 
            // lblDefaultPatientClass
            // 
            lblDefaultPatientClass.AutoSize = true;
            lblDefaultPatientClass.Location = new System.Drawing.Point(6, 381);
            lblDefaultPatientClass.Name = "lblDefaultPatientClass";
            lblDefaultPatientClass.Size = new System.Drawing.Size(105, 13);
            lblDefaultPatientClass.TabIndex = 25;
            lblDefaultPatientClass.Text = "Default Patient Class";
            // 
            // lblAvailabilityIndicators
            // 
            lblAvailabilityIndicators.AutoSize = true;
            lblAvailabilityIndicators.Location = new System.Drawing.Point(6, 329);
            lblAvailabilityIndicators.Name = "lblAvailabilityIndicators";
            lblAvailabilityIndicators.Size = new System.Drawing.Size(105, 13);
            lblAvailabilityIndicators.TabIndex = 21;
            lblAvailabilityIndicators.Text = "Availability Indicators";
            // 
            // lblDefaultOrderingOrganization
            // 
            lblDefaultOrderingOrganization.AutoSize = true;
            lblDefaultOrderingOrganization.Location = new System.Drawing.Point(6, 355);
            lblDefaultOrderingOrganization.Name = "lblDefaultOrderingOrganization";
            lblDefaultOrderingOrganization.Size = new System.Drawing.Size(146, 13);
            lblDefaultOrderingOrganization.TabIndex = 19;
            lblDefaultOrderingOrganization.Text = "Default Ordering Organization";
            // 
            // lblStatusForScheduledStudies
            // 
            lblStatusForScheduledStudies.AutoSize = true;
            lblStatusForScheduledStudies.Location = new System.Drawing.Point(6, 303);
            lblStatusForScheduledStudies.Name = "lblStatusForScheduledStudies";
            lblStatusForScheduledStudies.Size = new System.Drawing.Size(144, 13);
            lblStatusForScheduledStudies.TabIndex = 17;
            lblStatusForScheduledStudies.Text = "Status for Scheduled Studies";
            // 
            // ultraGrpSCTConfiguration1
            // 
            ultraGrpSCTConfiguration1.Controls.Add(maxGroupSize);
            ultraGrpSCTConfiguration1.Controls.Add(chbExtraField);
            ultraGrpSCTConfiguration1.Controls.Add(lblUseExtraField);
            ultraGrpSCTConfiguration1.Controls.Add(chbRoundNumber);
            ultraGrpSCTConfiguration1.Controls.Add(lblUseRoundNumber);
            ultraGrpSCTConfiguration1.Controls.Add(lblMaxScreeningGroupSize);
            ultraGrpSCTConfiguration1.Location = new System.Drawing.Point(37, 155);
            ultraGrpSCTConfiguration1.Name = "ultraGrpSCTConfiguration1";
            ultraGrpSCTConfiguration1.Size = new System.Drawing.Size(727, 118);
            ultraGrpSCTConfiguration1.TabIndex = 10;
            ultraGrpSCTConfiguration1.Text = "Screening Group Configuration";
            // 
            // maxGroupSize
            // 
            maxGroupSize.Location = new System.Drawing.Point(237, 39);
            maxGroupSize.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            maxGroupSize.Minimum = new decimal(new int[] {1, 0, 0, 0});
            maxGroupSize.Name = "maxGroupSize";
            maxGroupSize.Size = new System.Drawing.Size(60, 20);
            maxGroupSize.TabIndex = 11;
            maxGroupSize.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // chbExtraField
            // 
            chbExtraField.AutoSize = true;
            chbExtraField.Location = new System.Drawing.Point(237, 67);
            chbExtraField.Name = "chbExtraField";
            chbExtraField.Size = new System.Drawing.Size(15, 14);
            chbExtraField.TabIndex = 12;
            chbExtraField.UseVisualStyleBackColor = true;
            // 
            // lblUseExtraField
            // 
            lblUseExtraField.AutoSize = true;
            lblUseExtraField.Location = new System.Drawing.Point(6, 67);
            lblUseExtraField.Name = "lblUseExtraField";
            lblUseExtraField.Size = new System.Drawing.Size(75, 13);
            lblUseExtraField.TabIndex = 21;
            lblUseExtraField.Text = "UseExtra Field";
            // 
            // chbRoundNumber
            // 
            chbRoundNumber.AutoSize = true;
            chbRoundNumber.Location = new System.Drawing.Point(237, 93);
            chbRoundNumber.Name = "chbRoundNumber";
            chbRoundNumber.Size = new System.Drawing.Size(15, 14);
            chbRoundNumber.TabIndex = 13;
            chbRoundNumber.UseVisualStyleBackColor = true;
            // 
            // lblUseRoundNumber
            // 
            lblUseRoundNumber.AutoSize = true;
            lblUseRoundNumber.Location = new System.Drawing.Point(6, 93);
            lblUseRoundNumber.Name = "lblUseRoundNumber";
            lblUseRoundNumber.Size = new System.Drawing.Size(101, 13);
            lblUseRoundNumber.TabIndex = 19;
            lblUseRoundNumber.Text = "Use Round Number";
            // 
            // lblMaxScreeningGroupSize
            // 
            lblMaxScreeningGroupSize.AutoSize = true;
            lblMaxScreeningGroupSize.Location = new System.Drawing.Point(6, 41);
            lblMaxScreeningGroupSize.Name = "lblMaxScreeningGroupSize";
            lblMaxScreeningGroupSize.Size = new System.Drawing.Size(157, 13);
            lblMaxScreeningGroupSize.TabIndex = 17;
            lblMaxScreeningGroupSize.Text = "Maximum Screening Group Size";
            // 
            // MassSchedulingGroupTypeConfiguration
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            Controls.Add(ultraMassScreenGroupSelection);
            Controls.Add(ultraGroupBox1);
            ExpendSolutionExplorer = true;
            Name = "MassSchedulingGroupTypeConfiguration";
            Size = new System.Drawing.Size(868, 2065);
            ((System.ComponentModel.ISupportInitialize)(ultraMassScreenGroupSelection)).EndInit();
            ultraMassScreenGroupSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ultraGroupBoxScreenGroupTypeUltraGrid)).EndInit();
            ultraGroupBoxScreenGroupTypeUltraGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ugMassScreenGroupType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGroupBox1)).EndInit();
            ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ultraGrpExMyVue)).EndInit();
            ultraGrpExMyVue.ResumeLayout(false);
            ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            ultraExpandableGroupBoxPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(allowPatientReschedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(allowCancelReschedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(availableAppointmentMyVue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ultraExGrpEOD)).EndInit();
            ultraExGrpEOD.ResumeLayout(false);
            ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ultraGrpExecutionLogic)).EndInit();
            ultraGrpExecutionLogic.ResumeLayout(false);
            ultraGrpExecutionLogic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbDefaultExecutionReason)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbEODCancellationStatuses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGrpCommonNoShow)).EndInit();
            ultraGrpCommonNoShow.ResumeLayout(false);
            ultraGrpCommonNoShow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbBlockingCodeField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbBlockingCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbEODCancellationStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGrpNoShow)).EndInit();
            ultraGrpNoShow.ResumeLayout(false);
            ultraGrpNoShow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbNoShowCountField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbBlockedUntilRoundNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbNoShowReason)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbStatusesToIncrementNoShow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(allowedNoShow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGrpGeneralEOD)).EndInit();
            ultraGrpGeneralEOD.ResumeLayout(false);
            ultraGrpGeneralEOD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbLastScreeningDateField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbFireEODLogicStatuses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SetStatusesVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(EODDaysBetweenTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(EODDaysBetwenFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGgrpGeneral)).EndInit();
            ultraGgrpGeneral.ResumeLayout(false);
            ultraGgrpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbNavBarForScheduledStudiesWorklist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbScheduledStudiesWorklistName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGrpSchedulingAndLetterDistribution)).EndInit();
            ultraGrpSchedulingAndLetterDistribution.ResumeLayout(false);
            ultraGrpSchedulingAndLetterDistribution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbDefaultPatientClass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDefaultOrderingOrganization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbStatusForScheduledStudies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDistributionRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbAvailabilityIndicators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(daysInThefuture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ultraGrpSCTConfiguration1)).EndInit();
            ultraGrpSCTConfiguration1.ResumeLayout(false);
            ultraGrpSCTConfiguration1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(maxGroupSize)).EndInit();
            ResumeLayout(false);

        }

        #endregion

        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.MultiselectionPicker multiselectionPicker1;
        private Infragistics.Win.Misc.UltraGroupBox ultraMassScreenGroupSelection;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxScreenGroupTypeUltraGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugMassScreenGroupType;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnNew;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraGrpExMyVue;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private System.Windows.Forms.Label lblAvailibleAppointmentsMyVue2;
        private System.Windows.Forms.Label lblAllowPatientReschedule2;
        private System.Windows.Forms.NumericUpDown allowPatientReschedule;
        private System.Windows.Forms.NumericUpDown allowCancelReschedule;
        private System.Windows.Forms.Label lblAllowCancelReschedule2;
        private System.Windows.Forms.CheckBox chkCreatPACSAccount;
        private System.Windows.Forms.Label lblCreatePACSAccount;
        private System.Windows.Forms.NumericUpDown availableAppointmentMyVue;
        private System.Windows.Forms.Label lblAvailibleAppointmentsMyVue1;
        private System.Windows.Forms.Label lblAllowCancelReschedule1;
        private System.Windows.Forms.Label lblAllowPatientReschedule1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExGrpEOD;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGrpExecutionLogic;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbDefaultExecutionReason;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbEODCancellationStatuses;
        private System.Windows.Forms.TextBox txtCancelView;
        private System.Windows.Forms.TextBox txtBlockingView;
        private System.Windows.Forms.Label lblEODCancellationStatusesForStudies;
        private System.Windows.Forms.Label lblDefaultExecutionReason;
        private System.Windows.Forms.Label lblEODCancelView;
        private System.Windows.Forms.Label lblEODBlockingView;
        private Infragistics.Win.Misc.UltraGroupBox ultraGrpCommonNoShow;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbBlockingCodeField;
        private System.Windows.Forms.Label lblBlockingCodeField;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbBlockingCode;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbEODCancellationStatus;
        private System.Windows.Forms.Label lblEODBlockingCode;
        private System.Windows.Forms.Label lblEODCancellationStatus;
        private Infragistics.Win.Misc.UltraGroupBox ultraGrpNoShow;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbNoShowCountField;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbBlockedUntilRoundNumber;
        private System.Windows.Forms.Label lblBlockedUntilRoundNumberField;
        private System.Windows.Forms.Label lblNoShowCountField;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbNoShowReason;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbStatusesToIncrementNoShow;
        private System.Windows.Forms.NumericUpDown allowedNoShow;
        private System.Windows.Forms.Label lblAllowedNoShow;
        private System.Windows.Forms.Label lblEODStatusesToIncrementNoShow;
        private System.Windows.Forms.Label lblEODNoShowReason;
        private Infragistics.Win.Misc.UltraGroupBox ultraGrpGeneralEOD;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbLastScreeningDateField;
        private System.Windows.Forms.Label lblLastScreeningDateField;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbFireEODLogicStatuses;
        private System.Windows.Forms.Label lblSetStatuses3;
        private System.Windows.Forms.NumericUpDown SetStatusesVal;
        private System.Windows.Forms.Label lblSetStatuses2;
        private System.Windows.Forms.NumericUpDown EODDaysBetweenTo;
        private System.Windows.Forms.Label lblEODDaysBetween3;
        private System.Windows.Forms.Label lblEODDaysBetween2;
        private System.Windows.Forms.NumericUpDown EODDaysBetwenFrom;
        private System.Windows.Forms.Label lblFireEODLogicStatuses;
        private System.Windows.Forms.Label lblsetStatuses1;
        private System.Windows.Forms.Label lblEODaysBetween1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGgrpGeneral;
        private System.Windows.Forms.CheckBox chkActive;
        private System.Windows.Forms.Label lblSGTDescription;
        private System.Windows.Forms.Label lblScheduledStudiesWorklistName;
        private System.Windows.Forms.Label lblNavBarForScheduledStudiesWorklist;
        private System.Windows.Forms.Label lblDuplicateViewName;
        private System.Windows.Forms.TextBox txtDeuplicateViewName;
        private System.Windows.Forms.TextBox txtSGTDescription;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbNavBarForScheduledStudiesWorklist;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbScheduledStudiesWorklistName;
        private Infragistics.Win.Misc.UltraGroupBox ultraGrpSchedulingAndLetterDistribution;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbDefaultPatientClass;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbDefaultOrderingOrganization;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbStatusForScheduledStudies;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbDistributionRules;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbAvailabilityIndicators;
        private Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DocumentManagerMultiSPSPicker mpMultiPickerSPSCodes;
        private System.Windows.Forms.Label lblDaysInTheFuture2;
        private System.Windows.Forms.Label lblDistributionRules;
        private System.Windows.Forms.CheckBox chkAutoPrint;
        private System.Windows.Forms.Label lblAutoPrintAppointmentLetters;
        private System.Windows.Forms.NumericUpDown daysInThefuture;
        private System.Windows.Forms.Label lblDaysIntheFuture1;
        private System.Windows.Forms.TextBox txtUnscheduledWorklistViewName;
        private System.Windows.Forms.Label lblUnscheduledWorklistViewName;
        private System.Windows.Forms.Label lblDefaultPatientClass;
        private System.Windows.Forms.Label lblAvailabilityIndicators;
        private System.Windows.Forms.Label lblDefaultOrderingOrganization;
        private System.Windows.Forms.Label lblStatusForScheduledStudies;
        private Infragistics.Win.Misc.UltraGroupBox ultraGrpSCTConfiguration1;
        private System.Windows.Forms.NumericUpDown maxGroupSize;
        private System.Windows.Forms.CheckBox chbExtraField;
        private System.Windows.Forms.Label lblUseExtraField;
        private System.Windows.Forms.CheckBox chbRoundNumber;
        private System.Windows.Forms.Label lblUseRoundNumber;
        private System.Windows.Forms.Label lblMaxScreeningGroupSize;
    }
}
