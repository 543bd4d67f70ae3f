namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.ModalityUpdate
{
    partial class ModalityMaintenanceForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            Velneto.RISr2.Logging.Logger.Log(101025);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
           
           
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chkExcludeMyView = new System.Windows.Forms.CheckBox();
            this.cbxResourceLocations = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.lblResLocation = new System.Windows.Forms.Label();
            this.cbxInventoryRoom = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.lblInventoryRoom = new System.Windows.Forms.Label();
            this.numMAX_STUDIES_TIMESLOT = new System.Windows.Forms.NumericUpDown();
            this.chkExcludeSearch = new System.Windows.Forms.CheckBox();
            this.chkActive = new System.Windows.Forms.CheckBox();
            this.lblCloseDate = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.ultraDateCloseDate = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.VelnetoDateTimePicker();
            this.lblMAX_STUDIES_TIMESLOT = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.ultraDateOpenDate = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.VelnetoDateTimePicker();
            this.lblOpenDate = new System.Windows.Forms.Label();
            this.lblWaitingRoom = new System.Windows.Forms.Label();
            this.lblModalityType = new System.Windows.Forms.Label();
            this.txtModalityDesc = new System.Windows.Forms.TextBox();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblModalityTitle = new System.Windows.Forms.Label();
            this.cbxWaitingRoom = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.cbxModalityType = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.txtModalityAETitle = new System.Windows.Forms.TextBox();
            this.chkAllowSched = new System.Windows.Forms.CheckBox();
            this.txtModalityStation = new System.Windows.Forms.TextBox();
            this.lblModalityStation = new System.Windows.Forms.Label();
            this.chkDigital = new System.Windows.Forms.CheckBox();
            this.lblModalityDesc = new System.Windows.Forms.Label();
            this.errorProvider1 = new Velneto.RISr2.r2Common.Controls.ErrorProviderFixed(this.components);
            this.modalityBrowser = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.ModalityUpdate.ModalityBrowser();
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMAX_STUDIES_TIMESLOT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateCloseDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateOpenDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.modalityBrowser);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chkExcludeMyView);
            this.splitContainer1.Panel2.Controls.Add(this.cbxResourceLocations);
            this.splitContainer1.Panel2.Controls.Add(this.lblResLocation);
            this.splitContainer1.Panel2.Controls.Add(this.cbxInventoryRoom);
            this.splitContainer1.Panel2.Controls.Add(this.lblInventoryRoom);
            this.splitContainer1.Panel2.Controls.Add(this.numMAX_STUDIES_TIMESLOT);
            this.splitContainer1.Panel2.Controls.Add(this.chkExcludeSearch);
            this.splitContainer1.Panel2.Controls.Add(this.chkActive);
            this.splitContainer1.Panel2.Controls.Add(this.lblCloseDate);
            this.splitContainer1.Panel2.Controls.Add(this.txtCode);
            this.splitContainer1.Panel2.Controls.Add(this.ultraDateCloseDate);
            this.splitContainer1.Panel2.Controls.Add(this.lblMAX_STUDIES_TIMESLOT);
            this.splitContainer1.Panel2.Controls.Add(this.lblLocation);
            this.splitContainer1.Panel2.Controls.Add(this.ultraDateOpenDate);
            this.splitContainer1.Panel2.Controls.Add(this.lblOpenDate);
            this.splitContainer1.Panel2.Controls.Add(this.lblWaitingRoom);
            this.splitContainer1.Panel2.Controls.Add(this.lblModalityType);
            this.splitContainer1.Panel2.Controls.Add(this.txtModalityDesc);
            this.splitContainer1.Panel2.Controls.Add(this.txtLocation);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.lblModalityTitle);
            this.splitContainer1.Panel2.Controls.Add(this.cbxWaitingRoom);
            this.splitContainer1.Panel2.Controls.Add(this.cbxModalityType);
            this.splitContainer1.Panel2.Controls.Add(this.txtModalityAETitle);
            this.splitContainer1.Panel2.Controls.Add(this.chkAllowSched);
            this.splitContainer1.Panel2.Controls.Add(this.txtModalityStation);
            this.splitContainer1.Panel2.Controls.Add(this.lblModalityStation);
            this.splitContainer1.Panel2.Controls.Add(this.chkDigital);
            this.splitContainer1.Panel2.Controls.Add(this.lblModalityDesc);
            this.splitContainer1.Size = new System.Drawing.Size(891, 485);
            this.splitContainer1.SplitterDistance = 204;
            this.splitContainer1.TabIndex = 41;
            // 
            // chkExcludeMyView
            // 
            this.chkExcludeMyView.AutoSize = true;
            this.chkExcludeMyView.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkExcludeMyView.Location = new System.Drawing.Point(312, 354);
            this.chkExcludeMyView.Name = "chkExcludeMyView";
            this.chkExcludeMyView.Size = new System.Drawing.Size(191, 17);
            this.chkExcludeMyView.TabIndex = 70;
            this.chkExcludeMyView.Text = "Exclude From Scheduling MyViews";
            this.chkExcludeMyView.UseVisualStyleBackColor = true;
            this.chkExcludeMyView.CheckedChanged += new System.EventHandler(this.Checked_StateChanged);
            // 
            // cbxResourceLocations
            // 
            this.cbxResourceLocations.AllowDefaultsToAddInactiveItems = true;
            this.cbxResourceLocations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxResourceLocations.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxResourceLocations.FormattingEnabled = true;
            this.cbxResourceLocations.Location = new System.Drawing.Point(205, 176);
            this.cbxResourceLocations.Name = "cbxResourceLocations";
            this.cbxResourceLocations.Size = new System.Drawing.Size(194, 21);
            this.cbxResourceLocations.TabIndex = 69;
            this.cbxResourceLocations.SelectedIndexChanged += new System.EventHandler(this.cbxResourceLocations_SelectedIndexChanged);
            // 
            // lblResLocation
            // 
            this.lblResLocation.AutoSize = true;
            this.lblResLocation.Location = new System.Drawing.Point(37, 179);
            this.lblResLocation.Name = "lblResLocation";
            this.lblResLocation.Size = new System.Drawing.Size(106, 13);
            this.lblResLocation.TabIndex = 68;
            this.lblResLocation.Text = "Location (Resource):";
            // 
            // cbxInventoryRoom
            // 
            this.cbxInventoryRoom.AllowDefaultsToAddInactiveItems = true;
            this.cbxInventoryRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxInventoryRoom.DropDownWidth = 194;
            this.cbxInventoryRoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxInventoryRoom.FormattingEnabled = true;
            this.cbxInventoryRoom.Location = new System.Drawing.Point(205, 232);
            this.cbxInventoryRoom.Name = "cbxInventoryRoom";
            this.cbxInventoryRoom.Size = new System.Drawing.Size(194, 21);
            this.cbxInventoryRoom.Sorted = true;
            this.cbxInventoryRoom.TabIndex = 67;
            this.cbxInventoryRoom.SelectedIndexChanged += new System.EventHandler(this.cbxInventoryRoom_SelectedIndexChanged);
            // 
            // lblInventoryRoom
            // 
            this.lblInventoryRoom.AutoSize = true;
            this.lblInventoryRoom.Location = new System.Drawing.Point(37, 235);
            this.lblInventoryRoom.Name = "lblInventoryRoom";
            this.lblInventoryRoom.Size = new System.Drawing.Size(82, 13);
            this.lblInventoryRoom.TabIndex = 66;
            this.lblInventoryRoom.Text = "Inventory Room";
            // 
            // numMAX_STUDIES_TIMESLOT
            // 
            this.numMAX_STUDIES_TIMESLOT.Enabled = false;
            this.numMAX_STUDIES_TIMESLOT.Location = new System.Drawing.Point(205, 261);
            this.numMAX_STUDIES_TIMESLOT.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numMAX_STUDIES_TIMESLOT.Name = "numMAX_STUDIES_TIMESLOT";
            this.numMAX_STUDIES_TIMESLOT.Size = new System.Drawing.Size(100, 20);
            this.numMAX_STUDIES_TIMESLOT.TabIndex = 8;
            this.numMAX_STUDIES_TIMESLOT.ValueChanged += new System.EventHandler(this.numMAX_STUDIES_TIMESLOT_ValueChanged);
            // 
            // chkExcludeSearch
            // 
            this.chkExcludeSearch.AccessibleName = "Studio.Configuration.Modalities.ModalityUpdate.ExcludeFromSearch";
            this.chkExcludeSearch.AutoSize = true;
            this.chkExcludeSearch.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkExcludeSearch.Enabled = false;
            this.chkExcludeSearch.Location = new System.Drawing.Point(521, 354);
            this.chkExcludeSearch.Name = "chkExcludeSearch";
            this.chkExcludeSearch.Size = new System.Drawing.Size(127, 17);
            this.chkExcludeSearch.TabIndex = 14;
            this.chkExcludeSearch.Text = "Exclude From Search";
            this.chkExcludeSearch.UseVisualStyleBackColor = true;
            this.chkExcludeSearch.Visible = false;
            this.chkExcludeSearch.CheckedChanged += new System.EventHandler(this.Checked_StateChanged);
            // 
            // chkActive
            // 
            this.chkActive.AccessibleName = "Studio.Configuration.Modalities.ModalityUpdate.Active";
            this.chkActive.AutoSize = true;
            this.chkActive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkActive.Enabled = false;
            this.chkActive.Location = new System.Drawing.Point(238, 354);
            this.chkActive.Name = "chkActive";
            this.chkActive.Size = new System.Drawing.Size(56, 17);
            this.chkActive.TabIndex = 13;
            this.chkActive.Text = "Active";
            this.chkActive.UseVisualStyleBackColor = true;
            this.chkActive.CheckedChanged += new System.EventHandler(this.Checked_StateChanged);
            // 
            // lblCloseDate
            // 
            this.lblCloseDate.AutoSize = true;
            this.lblCloseDate.Location = new System.Drawing.Point(37, 319);
            this.lblCloseDate.Name = "lblCloseDate";
            this.lblCloseDate.Size = new System.Drawing.Size(62, 13);
            this.lblCloseDate.TabIndex = 65;
            this.lblCloseDate.Text = "Close Date:";
            // 
            // txtCode
            // 
            this.txtCode.Enabled = false;
            this.txtCode.Location = new System.Drawing.Point(205, 8);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(100, 20);
            this.txtCode.TabIndex = 0;
            this.txtCode.TextChanged += new System.EventHandler(this.field_ValueChanged);
            this.txtCode.Validating += new System.ComponentModel.CancelEventHandler(this.txtCode_Validating);
            // 
            // ultraDateCloseDate
            // 
            this.ultraDateCloseDate.AccessibleName = "Studio.Configuration.Modalities.ModalityUpdate.CloseDate";
            this.ultraDateCloseDate.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraDateCloseDate.DateTime = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.ultraDateCloseDate.Enabled = false;
            this.ultraDateCloseDate.Location = new System.Drawing.Point(205, 317);
            this.ultraDateCloseDate.MaskInput = "{date}";
            this.ultraDateCloseDate.Name = "ultraDateCloseDate";
            this.ultraDateCloseDate.Size = new System.Drawing.Size(100, 17);
            this.ultraDateCloseDate.TabIndex = 10;
            this.ultraDateCloseDate.Value = null;
            this.ultraDateCloseDate.ValueChanged += new System.EventHandler(this.ultraDateCloseDate_ValueChanged);
            this.ultraDateCloseDate.TextChanged += new System.EventHandler(this.field_ValueChanged);
            this.ultraDateCloseDate.Enter += new System.EventHandler(this.ultraDate_Enter);
            this.ultraDateCloseDate.LostFocus += new System.EventHandler(this.ultraDateCloseDate_LostFocus);
            // 
            // lblMAX_STUDIES_TIMESLOT
            // 
            this.lblMAX_STUDIES_TIMESLOT.AutoSize = true;
            this.lblMAX_STUDIES_TIMESLOT.Location = new System.Drawing.Point(37, 263);
            this.lblMAX_STUDIES_TIMESLOT.Name = "lblMAX_STUDIES_TIMESLOT";
            this.lblMAX_STUDIES_TIMESLOT.Size = new System.Drawing.Size(134, 13);
            this.lblMAX_STUDIES_TIMESLOT.TabIndex = 57;
            this.lblMAX_STUDIES_TIMESLOT.Text = "Max Studies Per Time Slot:";
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(37, 151);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(51, 13);
            this.lblLocation.TabIndex = 57;
            this.lblLocation.Text = "Location:";
            // 
            // ultraDateOpenDate
            // 
            this.ultraDateOpenDate.AccessibleName = "Studio.Configuration.Modalities.ModalityUpdate.OpenDate";
            this.ultraDateOpenDate.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraDateOpenDate.DateTime = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.ultraDateOpenDate.Enabled = false;
            this.ultraDateOpenDate.Location = new System.Drawing.Point(205, 289);
            this.ultraDateOpenDate.MaskInput = "{date}";
            this.ultraDateOpenDate.Name = "ultraDateOpenDate";
            this.ultraDateOpenDate.Size = new System.Drawing.Size(100, 17);
            this.ultraDateOpenDate.TabIndex = 9;
            this.ultraDateOpenDate.Value = null;
            this.ultraDateOpenDate.ValueChanged += new System.EventHandler(this.ultraDateOpenDate_ValueChanged);
            this.ultraDateOpenDate.TextChanged += new System.EventHandler(this.field_ValueChanged);
            this.ultraDateOpenDate.Enter += new System.EventHandler(this.ultraDate_Enter);
            this.ultraDateOpenDate.LostFocus += new System.EventHandler(this.ultraDateOpenDate_LostFocus);
            // 
            // lblOpenDate
            // 
            this.lblOpenDate.AutoSize = true;
            this.lblOpenDate.Location = new System.Drawing.Point(37, 291);
            this.lblOpenDate.Name = "lblOpenDate";
            this.lblOpenDate.Size = new System.Drawing.Size(62, 13);
            this.lblOpenDate.TabIndex = 64;
            this.lblOpenDate.Text = "Open Date:";
            // 
            // lblWaitingRoom
            // 
            this.lblWaitingRoom.AutoSize = true;
            this.lblWaitingRoom.Location = new System.Drawing.Point(37, 207);
            this.lblWaitingRoom.Name = "lblWaitingRoom";
            this.lblWaitingRoom.Size = new System.Drawing.Size(77, 13);
            this.lblWaitingRoom.TabIndex = 59;
            this.lblWaitingRoom.Text = "Waiting Room:";
            this.lblWaitingRoom.Click += new System.EventHandler(this.lblWaitingRoom_Click);
            // 
            // lblModalityType
            // 
            this.lblModalityType.AutoSize = true;
            this.lblModalityType.Location = new System.Drawing.Point(37, 123);
            this.lblModalityType.Name = "lblModalityType";
            this.lblModalityType.Size = new System.Drawing.Size(34, 13);
            this.lblModalityType.TabIndex = 59;
            this.lblModalityType.Text = "Type:";
            // 
            // txtModalityDesc
            // 
            this.txtModalityDesc.Enabled = false;
            this.txtModalityDesc.Location = new System.Drawing.Point(205, 64);
            this.txtModalityDesc.Name = "txtModalityDesc";
            this.txtModalityDesc.Size = new System.Drawing.Size(194, 20);
            this.txtModalityDesc.TabIndex = 2;
            this.txtModalityDesc.TextChanged += new System.EventHandler(this.field_ValueChanged);
            this.txtModalityDesc.Validating += new System.ComponentModel.CancelEventHandler(this.txtModalityDesc_Validating);
            // 
            // txtLocation
            // 
            this.txtLocation.Enabled = false;
            this.txtLocation.Location = new System.Drawing.Point(205, 148);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(194, 20);
            this.txtLocation.TabIndex = 5;
            this.txtLocation.TextChanged += new System.EventHandler(this.field_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 45;
            this.label1.Text = "Code:";
            // 
            // lblModalityTitle
            // 
            this.lblModalityTitle.AutoSize = true;
            this.lblModalityTitle.Location = new System.Drawing.Point(37, 39);
            this.lblModalityTitle.Name = "lblModalityTitle";
            this.lblModalityTitle.Size = new System.Drawing.Size(47, 13);
            this.lblModalityTitle.TabIndex = 45;
            this.lblModalityTitle.Text = "AE Title:";
            // 
            // cbxWaitingRoom
            // 
            this.cbxWaitingRoom.AllowDefaultsToAddInactiveItems = true;
            this.cbxWaitingRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxWaitingRoom.Enabled = false;
            this.cbxWaitingRoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxWaitingRoom.FormattingEnabled = true;
            this.cbxWaitingRoom.Location = new System.Drawing.Point(205, 204);
            this.cbxWaitingRoom.Name = "cbxWaitingRoom";
            this.cbxWaitingRoom.Size = new System.Drawing.Size(194, 21);
            this.cbxWaitingRoom.Sorted = true;
            this.cbxWaitingRoom.TabIndex = 7;
            this.cbxWaitingRoom.SelectedIndexChanged += new System.EventHandler(this.cbxWaitingRoom_SelectedIndexChanged);
            // 
            // cbxModalityType
            // 
            this.cbxModalityType.AllowDefaultsToAddInactiveItems = true;
            this.cbxModalityType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxModalityType.Enabled = false;
            this.cbxModalityType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxModalityType.FormattingEnabled = true;
            this.cbxModalityType.Location = new System.Drawing.Point(205, 120);
            this.cbxModalityType.Name = "cbxModalityType";
            this.cbxModalityType.Size = new System.Drawing.Size(194, 21);
            this.cbxModalityType.Sorted = true;
            this.cbxModalityType.TabIndex = 4;
            this.cbxModalityType.SelectedIndexChanged += new System.EventHandler(this.cbxModalityType_SelectedIndexChanged_1);
            this.cbxModalityType.Validating += new System.ComponentModel.CancelEventHandler(this.cbxModalityType_Validating);
            // 
            // txtModalityAETitle
            // 
            this.txtModalityAETitle.Enabled = false;
            this.txtModalityAETitle.Location = new System.Drawing.Point(205, 36);
            this.txtModalityAETitle.Name = "txtModalityAETitle";
            this.txtModalityAETitle.Size = new System.Drawing.Size(194, 20);
            this.txtModalityAETitle.TabIndex = 1;
            this.txtModalityAETitle.TextChanged += new System.EventHandler(this.field_ValueChanged);
            this.txtModalityAETitle.Validating += new System.ComponentModel.CancelEventHandler(this.txtModalityAETitle_Validating);
            // 
            // chkAllowSched
            // 
            this.chkAllowSched.AccessibleName = "Studio.Configuration.Modalities.ModalityUpdate.AllowScheduling";
            this.chkAllowSched.AutoSize = true;
            this.chkAllowSched.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAllowSched.Enabled = false;
            this.chkAllowSched.Location = new System.Drawing.Point(113, 354);
            this.chkAllowSched.Name = "chkAllowSched";
            this.chkAllowSched.Size = new System.Drawing.Size(107, 17);
            this.chkAllowSched.TabIndex = 12;
            this.chkAllowSched.Text = "Allow Scheduling";
            this.chkAllowSched.UseVisualStyleBackColor = true;
            this.chkAllowSched.CheckedChanged += new System.EventHandler(this.Checked_StateChanged);
            // 
            // txtModalityStation
            // 
            this.txtModalityStation.Enabled = false;
            this.txtModalityStation.Location = new System.Drawing.Point(205, 92);
            this.txtModalityStation.Name = "txtModalityStation";
            this.txtModalityStation.Size = new System.Drawing.Size(194, 20);
            this.txtModalityStation.TabIndex = 3;
            this.txtModalityStation.TextChanged += new System.EventHandler(this.field_ValueChanged);
            // 
            // lblModalityStation
            // 
            this.lblModalityStation.AutoSize = true;
            this.lblModalityStation.Location = new System.Drawing.Point(37, 95);
            this.lblModalityStation.Name = "lblModalityStation";
            this.lblModalityStation.Size = new System.Drawing.Size(74, 13);
            this.lblModalityStation.TabIndex = 52;
            this.lblModalityStation.Text = "Station Name:";
            // 
            // chkDigital
            // 
            this.chkDigital.AccessibleName = "Studio.Configuration.Modalities.ModalityUpdate.Digital";
            this.chkDigital.AutoSize = true;
            this.chkDigital.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDigital.Checked = true;
            this.chkDigital.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDigital.Enabled = false;
            this.chkDigital.Location = new System.Drawing.Point(40, 354);
            this.chkDigital.Name = "chkDigital";
            this.chkDigital.Size = new System.Drawing.Size(55, 17);
            this.chkDigital.TabIndex = 11;
            this.chkDigital.Text = "Digital";
            this.chkDigital.UseVisualStyleBackColor = true;
            this.chkDigital.CheckedChanged += new System.EventHandler(this.Checked_StateChanged);
            // 
            // lblModalityDesc
            // 
            this.lblModalityDesc.AutoSize = true;
            this.lblModalityDesc.Location = new System.Drawing.Point(37, 67);
            this.lblModalityDesc.Name = "lblModalityDesc";
            this.lblModalityDesc.Size = new System.Drawing.Size(63, 13);
            this.lblModalityDesc.TabIndex = 51;
            this.lblModalityDesc.Text = "Description:";
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // modalityBrowser
            // 
            this.modalityBrowser.ActiveNode = null;
            this.modalityBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modalityBrowser.IsEditable = true;
            this.modalityBrowser.Location = new System.Drawing.Point(0, 0);
            this.modalityBrowser.Name = "modalityBrowser";
            this.modalityBrowser.Size = new System.Drawing.Size(204, 485);
            this.modalityBrowser.TabIndex = 0;
            this.modalityBrowser.AfterModalityNodeActivated += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.modalityBrowser_ModalityNodeActivated);
            this.modalityBrowser.ModalityRowDeleted += new System.EventHandler(this.orgStructureBrowser_ModalityRowDeleted);
            this.modalityBrowser.ModalityRowAdded += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.modalityBrowser_ModalityRowAdded);
            this.modalityBrowser.AfterOrgNodeActivated += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.modalityBrowser_OrgNodeActivated);
            this.modalityBrowser.BeforeNodeActivated += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.modalityBrowser_BeforeNodeActivated);
            // 
            // ModalityMaintenanceForm
            // 
            this.AccessibleName = "Studio.PhysicalSiteConfig.ModallityMaintenance";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(654, 407);
            this.Controls.Add(this.splitContainer1);
            this.DisplayIndex = 2010;
            this.DisplayName = "Modality maintenance";
            this.DisplayNameSingular = "Modality maintenance";
            this.GroupName = "Physical Site Config";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.ModalityEdit;
            this.Name = "ModalityMaintenanceForm";
            this.Size = new System.Drawing.Size(891, 485);
            this.Load += new System.EventHandler(this.ModalityMaintenanceForm_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ModalityMaintenanceForm_Layout);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMAX_STUDIES_TIMESLOT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateCloseDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateOpenDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.CheckBox chkActive;
        private System.Windows.Forms.Label lblCloseDate;
        private System.Windows.Forms.Label lblOpenDate;
        private System.Windows.Forms.Label lblModalityType;
        private DataWindow.DataWindowBase.CustomControls.Combobox cbxModalityType;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.CheckBox chkAllowSched;
        private System.Windows.Forms.CheckBox chkDigital;
        private System.Windows.Forms.Label lblModalityStation;
        private System.Windows.Forms.Label lblModalityDesc;
        private System.Windows.Forms.TextBox txtModalityStation;
        private System.Windows.Forms.TextBox txtModalityDesc;
        private System.Windows.Forms.TextBox txtModalityAETitle;
        private System.Windows.Forms.Label lblModalityTitle;
        private ModalityBrowser modalityBrowser;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblMAX_STUDIES_TIMESLOT;
        private System.Windows.Forms.NumericUpDown numMAX_STUDIES_TIMESLOT;
        private DataWindow.DataWindowBase.CustomControls.VelnetoDateTimePicker ultraDateCloseDate;
        private DataWindow.DataWindowBase.CustomControls.VelnetoDateTimePicker ultraDateOpenDate;
        private System.Windows.Forms.Label lblWaitingRoom;
        private DataWindow.DataWindowBase.CustomControls.Combobox cbxWaitingRoom;
        private System.Windows.Forms.Label lblInventoryRoom;
        private DataWindow.DataWindowBase.CustomControls.Combobox cbxInventoryRoom;
        private DataWindow.DataWindowBase.CustomControls.Combobox cbxResourceLocations;
        private System.Windows.Forms.Label lblResLocation;
        private System.Windows.Forms.CheckBox chkExcludeSearch;
        private System.Windows.Forms.CheckBox chkExcludeMyView;
    }
}
