namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.DistributionRules
{
    partial class DistributionRulesEditor
    {
        private System.Windows.Forms.TextBox txtRuleName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ComboBox ddlDocType;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblDocType;
        private System.Windows.Forms.CheckBox cbActive;
        private System.Windows.Forms.ComboBox ddlGroupView;
        private System.Windows.Forms.Label lblGroupView;
        private System.Windows.Forms.ComboBox ddlWL;
        private System.Windows.Forms.Label lblWL;
        private System.Windows.Forms.ComboBox ddlGroupBy;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.Label lbPerforming;
        private System.Windows.Forms.Label lblOrdering;
        private System.Windows.Forms.NumericUpDown udCopies;
        private System.Windows.Forms.Label lblCopies;
        private System.Windows.Forms.ComboBox ddlPrinter;
        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.RadioButton rbFax;
        private System.Windows.Forms.RadioButton rbEmail;
        private System.Windows.Forms.RadioButton rbPrint;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.CheckBox cbSun;
        private System.Windows.Forms.CheckBox cbSat;
        private System.Windows.Forms.CheckBox cbFri;
        private System.Windows.Forms.CheckBox cbThurs;
        private System.Windows.Forms.CheckBox cbWed;
        private System.Windows.Forms.CheckBox cbTues;
        private System.Windows.Forms.RadioButton rbWeekly;
        private System.Windows.Forms.RadioButton rbDaily;
        private System.Windows.Forms.CheckBox cbMon;
        private System.Windows.Forms.Panel pnlPrint;
        private System.Windows.Forms.Panel pnlWeek;
        private System.Windows.Forms.Panel pnlDM;
        private System.Windows.Forms.Label lblPatientL;
        private System.Windows.Forms.Button btnShowTree;
        private System.Windows.Forms.Panel pnlPatientLocation;
        private System.Windows.Forms.Panel pnlDistributionMethod;
        private System.Windows.Forms.Panel pnlScheduling;
        private System.Windows.Forms.ComboBox ddlLocationFilter;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Panel pnlPerforming;
        private System.Windows.Forms.Panel pnlOrdering;
        private System.Windows.Forms.Label lblSchedule;
        private System.Windows.Forms.ListBox lsbPerforming;
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.MultiSelectDropDown ddlPatientLocation;
        private System.Windows.Forms.Panel pnlEmail;
        private System.Windows.Forms.Label lblFailed;
        private System.Windows.Forms.TextBox txtFailedRecipients;
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.MultiSelectDropDown ddlOrderingOrg;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlEmail = new System.Windows.Forms.Panel();
            this.lblFailed = new System.Windows.Forms.Label();
            this.txtFailedRecipients = new System.Windows.Forms.TextBox();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.pnlPerforming = new System.Windows.Forms.Panel();
            this.lsbPerforming = new System.Windows.Forms.ListBox();
            this.lbPerforming = new System.Windows.Forms.Label();
            this.btnShowTree = new System.Windows.Forms.Button();
            this.pnlOrdering = new System.Windows.Forms.Panel();
            this.ddlOrderingOrg = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.MultiSelectDropDown();
            this.lblOrdering = new System.Windows.Forms.Label();
            this.pnlPatientLocation = new System.Windows.Forms.Panel();
            this.ddlPatientLocation = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.MultiSelectDropDown();
            this.lblPatientL = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.ddlLocationFilter = new System.Windows.Forms.ComboBox();
            this.pnlScheduling = new System.Windows.Forms.Panel();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.lblTime = new System.Windows.Forms.Label();
            this.pnlWeek = new System.Windows.Forms.Panel();
            this.cbThurs = new System.Windows.Forms.CheckBox();
            this.cbMon = new System.Windows.Forms.CheckBox();
            this.cbTues = new System.Windows.Forms.CheckBox();
            this.cbWed = new System.Windows.Forms.CheckBox();
            this.cbSun = new System.Windows.Forms.CheckBox();
            this.cbFri = new System.Windows.Forms.CheckBox();
            this.cbSat = new System.Windows.Forms.CheckBox();
            this.rbDaily = new System.Windows.Forms.RadioButton();
            this.rbWeekly = new System.Windows.Forms.RadioButton();
            this.pnlDistributionMethod = new System.Windows.Forms.Panel();
            this.pnlPrint = new System.Windows.Forms.Panel();
            this.udCopies = new System.Windows.Forms.NumericUpDown();
            this.ddlPrinter = new System.Windows.Forms.ComboBox();
            this.lblCopies = new System.Windows.Forms.Label();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.rbPrint = new System.Windows.Forms.RadioButton();
            this.pnlDM = new System.Windows.Forms.Panel();
            this.rbFax = new System.Windows.Forms.RadioButton();
            this.rbEmail = new System.Windows.Forms.RadioButton();
            this.ddlGroupBy = new System.Windows.Forms.ComboBox();
            this.lblGroup = new System.Windows.Forms.Label();
            this.ddlDocType = new System.Windows.Forms.ComboBox();
            this.lblDocType = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtRuleName = new System.Windows.Forms.TextBox();
            this.ddlGroupView = new System.Windows.Forms.ComboBox();
            this.lblGroupView = new System.Windows.Forms.Label();
            this.cbActive = new System.Windows.Forms.CheckBox();
            this.lblName = new System.Windows.Forms.Label();
            this.ddlWL = new System.Windows.Forms.ComboBox();
            this.lblWL = new System.Windows.Forms.Label();
            this.pnlEmail.SuspendLayout();
            this.pnlPerforming.SuspendLayout();
            this.pnlOrdering.SuspendLayout();
            this.pnlPatientLocation.SuspendLayout();
            this.pnlScheduling.SuspendLayout();
            this.pnlWeek.SuspendLayout();
            this.pnlDistributionMethod.SuspendLayout();
            this.pnlPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udCopies)).BeginInit();
            this.pnlDM.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEmail
            // 
            this.pnlEmail.Controls.Add(this.lblFailed);
            this.pnlEmail.Controls.Add(this.txtFailedRecipients);
            this.pnlEmail.Location = new System.Drawing.Point(10, 384);
            this.pnlEmail.Name = "pnlEmail";
            this.pnlEmail.Size = new System.Drawing.Size(562, 114);
            this.pnlEmail.TabIndex = 11;
            // 
            // lblFailed
            // 
            this.lblFailed.AutoSize = true;
            this.lblFailed.Location = new System.Drawing.Point(5, 10);
            this.lblFailed.Name = "lblFailed";
            this.lblFailed.Size = new System.Drawing.Size(364, 13);
            this.lblFailed.TabIndex = 0;
            this.lblFailed.Text = "Email Addresses for Failure Notification (Addresses should be delimited by \';\')";
            // 
            // txtFailedRecipients
            // 
            this.txtFailedRecipients.Location = new System.Drawing.Point(8, 26);
            this.txtFailedRecipients.MaxLength = 4000;
            this.txtFailedRecipients.Multiline = true;
            this.txtFailedRecipients.Name = "txtFailedRecipients";
            this.txtFailedRecipients.Size = new System.Drawing.Size(488, 78);
            this.txtFailedRecipients.TabIndex = 11;
            this.txtFailedRecipients.TextChanged += new System.EventHandler(this.txtFailedRecipients_TextChanged);
            // 
            // lblSchedule
            // 
            this.lblSchedule.AutoSize = true;
            this.lblSchedule.Location = new System.Drawing.Point(21, 631);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new System.Drawing.Size(66, 13);
            this.lblSchedule.TabIndex = 0;
            this.lblSchedule.Text = "Recurrence:";
            // 
            // pnlPerforming
            // 
            this.pnlPerforming.Controls.Add(this.lsbPerforming);
            this.pnlPerforming.Controls.Add(this.lbPerforming);
            this.pnlPerforming.Controls.Add(this.btnShowTree);
            this.pnlPerforming.Location = new System.Drawing.Point(635, 36);
            this.pnlPerforming.Name = "pnlPerforming";
            this.pnlPerforming.Size = new System.Drawing.Size(544, 137);
            this.pnlPerforming.TabIndex = 8;
            this.pnlPerforming.Visible = false;
            // 
            // lsbPerforming
            // 
            this.lsbPerforming.Enabled = false;
            this.lsbPerforming.FormattingEnabled = true;
            this.lsbPerforming.Location = new System.Drawing.Point(123, 3);
            this.lsbPerforming.Name = "lsbPerforming";
            this.lsbPerforming.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lsbPerforming.Size = new System.Drawing.Size(373, 121);
            this.lsbPerforming.TabIndex = 8;
            // 
            // lbPerforming
            // 
            this.lbPerforming.AutoSize = true;
            this.lbPerforming.Location = new System.Drawing.Point(5, 6);
            this.lbPerforming.Name = "lbPerforming";
            this.lbPerforming.Size = new System.Drawing.Size(95, 13);
            this.lbPerforming.TabIndex = 0;
            this.lbPerforming.Text = "Performing Facility:";
            // 
            // btnShowTree
            // 
            this.btnShowTree.Image = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.OrgChart;
            this.btnShowTree.Location = new System.Drawing.Point(502, 1);
            this.btnShowTree.Name = "btnShowTree";
            this.btnShowTree.Size = new System.Drawing.Size(25, 23);
            this.btnShowTree.TabIndex = 8;
            this.btnShowTree.UseVisualStyleBackColor = true;
            this.btnShowTree.Click += new System.EventHandler(this.btnShowTree_Click);
            // 
            // pnlOrdering
            // 
            this.pnlOrdering.Controls.Add(this.ddlOrderingOrg);
            this.pnlOrdering.Controls.Add(this.lblOrdering);
            this.pnlOrdering.Location = new System.Drawing.Point(635, 179);
            this.pnlOrdering.Name = "pnlOrdering";
            this.pnlOrdering.Size = new System.Drawing.Size(544, 38);
            this.pnlOrdering.TabIndex = 9;
            this.pnlOrdering.Visible = false;
            // 
            // ddlOrderingOrg
            // 
            this.ddlOrderingOrg.DisplayToolTip = false;
            this.ddlOrderingOrg.FormattingEnabled = true;
            this.ddlOrderingOrg.Location = new System.Drawing.Point(123, 5);
            this.ddlOrderingOrg.Name = "ddlOrderingOrg";
            this.ddlOrderingOrg.ShowSelectAllDeselectAllButtons = false;
            this.ddlOrderingOrg.Size = new System.Drawing.Size(373, 21);
            this.ddlOrderingOrg.TabIndex = 9;
            this.ddlOrderingOrg.OnCheckedChanged += new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.ChangeEventHandler(this.ddlOrderingOrg_OnCheckedChanged);
            // 
            // lblOrdering
            // 
            this.lblOrdering.AutoSize = true;
            this.lblOrdering.Location = new System.Drawing.Point(6, 6);
            this.lblOrdering.Name = "lblOrdering";
            this.lblOrdering.Size = new System.Drawing.Size(112, 13);
            this.lblOrdering.TabIndex = 0;
            this.lblOrdering.Text = "Ordering Organization:";
            // 
            // pnlPatientLocation
            // 
            this.pnlPatientLocation.Controls.Add(this.ddlPatientLocation);
            this.pnlPatientLocation.Controls.Add(this.lblPatientL);
            this.pnlPatientLocation.Location = new System.Drawing.Point(635, 223);
            this.pnlPatientLocation.Name = "pnlPatientLocation";
            this.pnlPatientLocation.Size = new System.Drawing.Size(544, 38);
            this.pnlPatientLocation.TabIndex = 10;
            this.pnlPatientLocation.Visible = false;
            // 
            // ddlPatientLocation
            // 
            this.ddlPatientLocation.DisplayToolTip = false;
            this.ddlPatientLocation.FormattingEnabled = true;
            this.ddlPatientLocation.Location = new System.Drawing.Point(123, 3);
            this.ddlPatientLocation.Name = "ddlPatientLocation";
            this.ddlPatientLocation.ShowSelectAllDeselectAllButtons = false;
            this.ddlPatientLocation.Size = new System.Drawing.Size(373, 21);
            this.ddlPatientLocation.TabIndex = 10;
            this.ddlPatientLocation.OnCheckedChanged += new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.ChangeEventHandler(this.ddlPatientLocation_OnCheckedChanged);
            // 
            // lblPatientL
            // 
            this.lblPatientL.AutoSize = true;
            this.lblPatientL.Location = new System.Drawing.Point(5, 6);
            this.lblPatientL.Name = "lblPatientL";
            this.lblPatientL.Size = new System.Drawing.Size(84, 13);
            this.lblPatientL.TabIndex = 0;
            this.lblPatientL.Text = "Patient Location";
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(15, 214);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(76, 13);
            this.lblLocation.TabIndex = 0;
            this.lblLocation.Text = "Location Filter:";
            // 
            // ddlLocationFilter
            // 
            this.ddlLocationFilter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ddlLocationFilter.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ddlLocationFilter.FormattingEnabled = true;
            this.ddlLocationFilter.Location = new System.Drawing.Point(133, 211);
            this.ddlLocationFilter.Name = "ddlLocationFilter";
            this.ddlLocationFilter.Size = new System.Drawing.Size(373, 21);
            this.ddlLocationFilter.TabIndex = 7;
            this.ddlLocationFilter.SelectedIndexChanged += new System.EventHandler(this.ddlLocationFilter_SelectedIndexChanged);
            this.ddlLocationFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ddlLocationFilter_KeyDown);
            // 
            // pnlScheduling
            // 
            this.pnlScheduling.Controls.Add(this.dtpTime);
            this.pnlScheduling.Controls.Add(this.lblTime);
            this.pnlScheduling.Controls.Add(this.pnlWeek);
            this.pnlScheduling.Controls.Add(this.rbDaily);
            this.pnlScheduling.Controls.Add(this.rbWeekly);
            this.pnlScheduling.Location = new System.Drawing.Point(10, 650);
            this.pnlScheduling.Name = "pnlScheduling";
            this.pnlScheduling.Size = new System.Drawing.Size(562, 126);
            this.pnlScheduling.TabIndex = 13;
            // 
            // dtpTime
            // 
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpTime.Location = new System.Drawing.Point(50, 27);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(95, 20);
            this.dtpTime.TabIndex = 20;
            this.dtpTime.ValueChanged += new System.EventHandler(this.dtpTime_ValueChanged);
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(11, 32);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(33, 13);
            this.lblTime.TabIndex = 0;
            this.lblTime.Text = "Time:";
            // 
            // pnlWeek
            // 
            this.pnlWeek.Controls.Add(this.cbThurs);
            this.pnlWeek.Controls.Add(this.cbMon);
            this.pnlWeek.Controls.Add(this.cbTues);
            this.pnlWeek.Controls.Add(this.cbWed);
            this.pnlWeek.Controls.Add(this.cbSun);
            this.pnlWeek.Controls.Add(this.cbFri);
            this.pnlWeek.Controls.Add(this.cbSat);
            this.pnlWeek.Location = new System.Drawing.Point(12, 50);
            this.pnlWeek.Name = "pnlWeek";
            this.pnlWeek.Size = new System.Drawing.Size(239, 71);
            this.pnlWeek.TabIndex = 13;
            this.pnlWeek.Visible = false;
            // 
            // cbThurs
            // 
            this.cbThurs.AutoSize = true;
            this.cbThurs.Location = new System.Drawing.Point(3, 26);
            this.cbThurs.Name = "cbThurs";
            this.cbThurs.Size = new System.Drawing.Size(70, 17);
            this.cbThurs.TabIndex = 24;
            this.cbThurs.Text = "Thursday";
            this.cbThurs.UseVisualStyleBackColor = true;
            this.cbThurs.CheckedChanged += new System.EventHandler(this.cbThurs_CheckedChanged);
            // 
            // cbMon
            // 
            this.cbMon.AutoSize = true;
            this.cbMon.Location = new System.Drawing.Point(3, 3);
            this.cbMon.Name = "cbMon";
            this.cbMon.Size = new System.Drawing.Size(64, 17);
            this.cbMon.TabIndex = 21;
            this.cbMon.Text = "Monday";
            this.cbMon.UseVisualStyleBackColor = true;
            this.cbMon.CheckedChanged += new System.EventHandler(this.cbMon_CheckedChanged);
            // 
            // cbTues
            // 
            this.cbTues.AutoSize = true;
            this.cbTues.Location = new System.Drawing.Point(79, 3);
            this.cbTues.Name = "cbTues";
            this.cbTues.Size = new System.Drawing.Size(67, 17);
            this.cbTues.TabIndex = 22;
            this.cbTues.Text = "Tuesday";
            this.cbTues.UseVisualStyleBackColor = true;
            this.cbTues.CheckedChanged += new System.EventHandler(this.cbTues_CheckedChanged);
            // 
            // cbWed
            // 
            this.cbWed.AutoSize = true;
            this.cbWed.Location = new System.Drawing.Point(152, 3);
            this.cbWed.Name = "cbWed";
            this.cbWed.Size = new System.Drawing.Size(83, 17);
            this.cbWed.TabIndex = 23;
            this.cbWed.Text = "Wednesday";
            this.cbWed.UseVisualStyleBackColor = true;
            this.cbWed.CheckedChanged += new System.EventHandler(this.cbWed_CheckedChanged);
            // 
            // cbSun
            // 
            this.cbSun.AutoSize = true;
            this.cbSun.Location = new System.Drawing.Point(3, 49);
            this.cbSun.Name = "cbSun";
            this.cbSun.Size = new System.Drawing.Size(62, 17);
            this.cbSun.TabIndex = 27;
            this.cbSun.Text = "Sunday";
            this.cbSun.UseVisualStyleBackColor = true;
            this.cbSun.CheckedChanged += new System.EventHandler(this.cbSun_CheckedChanged);
            // 
            // cbFri
            // 
            this.cbFri.AutoSize = true;
            this.cbFri.Location = new System.Drawing.Point(79, 26);
            this.cbFri.Name = "cbFri";
            this.cbFri.Size = new System.Drawing.Size(54, 17);
            this.cbFri.TabIndex = 25;
            this.cbFri.Text = "Friday";
            this.cbFri.UseVisualStyleBackColor = true;
            this.cbFri.CheckedChanged += new System.EventHandler(this.cbFri_CheckedChanged);
            // 
            // cbSat
            // 
            this.cbSat.AutoSize = true;
            this.cbSat.Location = new System.Drawing.Point(152, 26);
            this.cbSat.Name = "cbSat";
            this.cbSat.Size = new System.Drawing.Size(68, 17);
            this.cbSat.TabIndex = 26;
            this.cbSat.Text = "Saturday";
            this.cbSat.UseVisualStyleBackColor = true;
            this.cbSat.CheckedChanged += new System.EventHandler(this.cbSat_CheckedChanged);
            // 
            // rbDaily
            // 
            this.rbDaily.AutoSize = true;
            this.rbDaily.Location = new System.Drawing.Point(12, 4);
            this.rbDaily.Name = "rbDaily";
            this.rbDaily.Size = new System.Drawing.Size(48, 17);
            this.rbDaily.TabIndex = 18;
            this.rbDaily.TabStop = true;
            this.rbDaily.Text = "Daily";
            this.rbDaily.UseVisualStyleBackColor = true;
            this.rbDaily.CheckedChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // rbWeekly
            // 
            this.rbWeekly.AutoSize = true;
            this.rbWeekly.Location = new System.Drawing.Point(66, 4);
            this.rbWeekly.Name = "rbWeekly";
            this.rbWeekly.Size = new System.Drawing.Size(61, 17);
            this.rbWeekly.TabIndex = 19;
            this.rbWeekly.TabStop = true;
            this.rbWeekly.Text = "Weekly";
            this.rbWeekly.UseVisualStyleBackColor = true;
            this.rbWeekly.CheckedChanged += new System.EventHandler(this.rbWeekly_CheckedChanged);
            // 
            // pnlDistributionMethod
            // 
            this.pnlDistributionMethod.Controls.Add(this.pnlPrint);
            this.pnlDistributionMethod.Controls.Add(this.rbPrint);
            this.pnlDistributionMethod.Controls.Add(this.pnlDM);
            this.pnlDistributionMethod.Location = new System.Drawing.Point(10, 518);
            this.pnlDistributionMethod.Name = "pnlDistributionMethod";
            this.pnlDistributionMethod.Size = new System.Drawing.Size(562, 86);
            this.pnlDistributionMethod.TabIndex = 13;
            // 
            // pnlPrint
            // 
            this.pnlPrint.Controls.Add(this.udCopies);
            this.pnlPrint.Controls.Add(this.ddlPrinter);
            this.pnlPrint.Controls.Add(this.lblCopies);
            this.pnlPrint.Controls.Add(this.lblPrinter);
            this.pnlPrint.Location = new System.Drawing.Point(0, 32);
            this.pnlPrint.Name = "pnlPrint";
            this.pnlPrint.Size = new System.Drawing.Size(559, 54);
            this.pnlPrint.TabIndex = 6;
            // 
            // udCopies
            // 
            this.udCopies.Location = new System.Drawing.Point(123, 30);
            this.udCopies.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udCopies.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udCopies.Name = "udCopies";
            this.udCopies.Size = new System.Drawing.Size(36, 20);
            this.udCopies.TabIndex = 17;
            this.udCopies.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udCopies.ValueChanged += new System.EventHandler(this.udCopies_ValueChanged);
            // 
            // ddlPrinter
            // 
            this.ddlPrinter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ddlPrinter.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ddlPrinter.FormattingEnabled = true;
            this.ddlPrinter.Items.AddRange(new object[] {
            "XeroxPostBig"});
            this.ddlPrinter.Location = new System.Drawing.Point(123, 3);
            this.ddlPrinter.Name = "ddlPrinter";
            this.ddlPrinter.Size = new System.Drawing.Size(373, 21);
            this.ddlPrinter.TabIndex = 16;
            this.ddlPrinter.SelectedIndexChanged += new System.EventHandler(this.ddlPrinter_SelectedIndexChanged);
            this.ddlPrinter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ddlPrinter_KeyDown);
            // 
            // lblCopies
            // 
            this.lblCopies.AutoSize = true;
            this.lblCopies.Location = new System.Drawing.Point(12, 32);
            this.lblCopies.Name = "lblCopies";
            this.lblCopies.Size = new System.Drawing.Size(94, 13);
            this.lblCopies.TabIndex = 0;
            this.lblCopies.Text = "Number of Copies:";
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new System.Drawing.Point(12, 6);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(40, 13);
            this.lblPrinter.TabIndex = 0;
            this.lblPrinter.Text = "Printer:";
            // 
            // rbPrint
            // 
            this.rbPrint.AutoSize = true;
            this.rbPrint.Location = new System.Drawing.Point(12, 6);
            this.rbPrint.Name = "rbPrint";
            this.rbPrint.Size = new System.Drawing.Size(46, 17);
            this.rbPrint.TabIndex = 13;
            this.rbPrint.TabStop = true;
            this.rbPrint.Text = "Print";
            this.rbPrint.UseVisualStyleBackColor = true;
            this.rbPrint.CheckedChanged += new System.EventHandler(this.rbPrint_CheckedChanged);
            // 
            // pnlDM
            // 
            this.pnlDM.Controls.Add(this.rbFax);
            this.pnlDM.Controls.Add(this.rbEmail);
            this.pnlDM.Location = new System.Drawing.Point(64, 0);
            this.pnlDM.Name = "pnlDM";
            this.pnlDM.Size = new System.Drawing.Size(105, 26);
            this.pnlDM.TabIndex = 13;
            this.pnlDM.Visible = false;
            // 
            // rbFax
            // 
            this.rbFax.AutoSize = true;
            this.rbFax.Location = new System.Drawing.Point(59, 6);
            this.rbFax.Name = "rbFax";
            this.rbFax.Size = new System.Drawing.Size(42, 17);
            this.rbFax.TabIndex = 15;
            this.rbFax.TabStop = true;
            this.rbFax.Text = "Fax";
            this.rbFax.UseVisualStyleBackColor = true;
            this.rbFax.CheckedChanged += new System.EventHandler(this.rbFax_CheckedChanged);
            // 
            // rbEmail
            // 
            this.rbEmail.AutoSize = true;
            this.rbEmail.Location = new System.Drawing.Point(3, 6);
            this.rbEmail.Name = "rbEmail";
            this.rbEmail.Size = new System.Drawing.Size(50, 17);
            this.rbEmail.TabIndex = 14;
            this.rbEmail.TabStop = true;
            this.rbEmail.Text = "Email";
            this.rbEmail.UseVisualStyleBackColor = true;
            this.rbEmail.CheckedChanged += new System.EventHandler(this.rbEmail_CheckedChanged);
            // 
            // ddlGroupBy
            // 
            this.ddlGroupBy.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ddlGroupBy.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ddlGroupBy.FormattingEnabled = true;
            this.ddlGroupBy.Location = new System.Drawing.Point(133, 184);
            this.ddlGroupBy.Name = "ddlGroupBy";
            this.ddlGroupBy.Size = new System.Drawing.Size(373, 21);
            this.ddlGroupBy.TabIndex = 6;
            this.ddlGroupBy.SelectedIndexChanged += new System.EventHandler(this.ddlGroupBy_SelectedIndexChanged);
            this.ddlGroupBy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ddlGroupBy_KeyDown);
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(15, 186);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(54, 13);
            this.lblGroup.TabIndex = 0;
            this.lblGroup.Text = "Group By:";
            // 
            // ddlDocType
            // 
            this.ddlDocType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ddlDocType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ddlDocType.FormattingEnabled = true;
            this.ddlDocType.Location = new System.Drawing.Point(133, 103);
            this.ddlDocType.Name = "ddlDocType";
            this.ddlDocType.Size = new System.Drawing.Size(373, 21);
            this.ddlDocType.TabIndex = 3;
            this.ddlDocType.SelectedIndexChanged += new System.EventHandler(this.ddlDocType_SelectedIndexChanged);
            this.ddlDocType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ddlDocType_KeyDown);
            // 
            // lblDocType
            // 
            this.lblDocType.AutoSize = true;
            this.lblDocType.Location = new System.Drawing.Point(15, 106);
            this.lblDocType.Name = "lblDocType";
            this.lblDocType.Size = new System.Drawing.Size(86, 13);
            this.lblDocType.TabIndex = 0;
            this.lblDocType.Text = "Document Type:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(133, 62);
            this.txtDescription.MaxLength = 500;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(373, 20);
            this.txtDescription.TabIndex = 2;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(15, 65);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 4;
            this.lblDescription.Text = "Description:";
            // 
            // txtRuleName
            // 
            this.txtRuleName.Enabled = false;
            this.txtRuleName.Location = new System.Drawing.Point(133, 36);
            this.txtRuleName.Name = "txtRuleName";
            this.txtRuleName.Size = new System.Drawing.Size(373, 20);
            this.txtRuleName.TabIndex = 1;
            // 
            // ddlGroupView
            // 
            this.ddlGroupView.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ddlGroupView.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ddlGroupView.FormattingEnabled = true;
            this.ddlGroupView.Location = new System.Drawing.Point(133, 157);
            this.ddlGroupView.Name = "ddlGroupView";
            this.ddlGroupView.Size = new System.Drawing.Size(373, 21);
            this.ddlGroupView.TabIndex = 5;
            this.ddlGroupView.SelectedIndexChanged += new System.EventHandler(this.ddlGroupView_SelectedIndexChanged);
            this.ddlGroupView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ddlGroupView_KeyDown);
            // 
            // lblGroupView
            // 
            this.lblGroupView.AutoSize = true;
            this.lblGroupView.Location = new System.Drawing.Point(15, 160);
            this.lblGroupView.Name = "lblGroupView";
            this.lblGroupView.Size = new System.Drawing.Size(65, 13);
            this.lblGroupView.TabIndex = 0;
            this.lblGroupView.Text = "Group-View:";
            // 
            // cbActive
            // 
            this.cbActive.AutoSize = true;
            this.cbActive.Location = new System.Drawing.Point(18, 13);
            this.cbActive.Name = "cbActive";
            this.cbActive.Size = new System.Drawing.Size(56, 17);
            this.cbActive.TabIndex = 0;
            this.cbActive.Text = "Active";
            this.cbActive.UseVisualStyleBackColor = true;
            this.cbActive.CheckedChanged += new System.EventHandler(this.cbActive_CheckedChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 39);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(63, 13);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Rule Name:";
            // 
            // ddlWL
            // 
            this.ddlWL.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ddlWL.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ddlWL.FormattingEnabled = true;
            this.ddlWL.Location = new System.Drawing.Point(133, 130);
            this.ddlWL.Name = "ddlWL";
            this.ddlWL.Size = new System.Drawing.Size(373, 21);
            this.ddlWL.TabIndex = 4;
            this.ddlWL.SelectedIndexChanged += new System.EventHandler(this.ddlWL_SelectedIndexChanged);
            this.ddlWL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ddlWL_KeyDown);
            // 
            // lblWL
            // 
            this.lblWL.AutoSize = true;
            this.lblWL.Location = new System.Drawing.Point(15, 133);
            this.lblWL.Name = "lblWL";
            this.lblWL.Size = new System.Drawing.Size(91, 13);
            this.lblWL.TabIndex = 0;
            this.lblWL.Text = "Baseline Worklist:";
            // 
            // DistributionRulesEditor
            // 
            this.AccessibleDescription = "Studio.Editors.DistributionRulesEditor";
            this.AccessibleName = "Studio.Editors.DistributionRulesEditor";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.pnlEmail);
            this.Controls.Add(this.lblSchedule);
            this.Controls.Add(this.pnlPerforming);
            this.Controls.Add(this.pnlOrdering);
            this.Controls.Add(this.pnlPatientLocation);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.ddlLocationFilter);
            this.Controls.Add(this.pnlScheduling);
            this.Controls.Add(this.pnlDistributionMethod);
            this.Controls.Add(this.ddlGroupBy);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.ddlDocType);
            this.Controls.Add(this.lblDocType);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtRuleName);
            this.Controls.Add(this.ddlGroupView);
            this.Controls.Add(this.lblGroupView);
            this.Controls.Add(this.cbActive);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.ddlWL);
            this.Controls.Add(this.lblWL);
            this.DisplayName = "Distribution Rules Editor";
            this.DisplayNameSingular = "Distribution Rule";
            this.GroupName = "Editors";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.lables_and_forms;
            this.Name = "DistributionRulesEditor";
            this.ShowInSolutionExplorer = true;
            this.Size = new System.Drawing.Size(1281, 816);
            this.Suffix = "Rule";
            this.Load += new System.EventHandler(this.DistributionRulesEditor_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.DistributionRulesEditor_Layout);
            this.pnlEmail.ResumeLayout(false);
            this.pnlEmail.PerformLayout();
            this.pnlPerforming.ResumeLayout(false);
            this.pnlPerforming.PerformLayout();
            this.pnlOrdering.ResumeLayout(false);
            this.pnlOrdering.PerformLayout();
            this.pnlPatientLocation.ResumeLayout(false);
            this.pnlPatientLocation.PerformLayout();
            this.pnlScheduling.ResumeLayout(false);
            this.pnlScheduling.PerformLayout();
            this.pnlWeek.ResumeLayout(false);
            this.pnlWeek.PerformLayout();
            this.pnlDistributionMethod.ResumeLayout(false);
            this.pnlDistributionMethod.PerformLayout();
            this.pnlPrint.ResumeLayout(false);
            this.pnlPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udCopies)).EndInit();
            this.pnlDM.ResumeLayout(false);
            this.pnlDM.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
