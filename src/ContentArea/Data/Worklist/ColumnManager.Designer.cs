namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.Worklist
{
    partial class ColumnManager
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnHelp = new System.Windows.Forms.Button();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugbAdvanced = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkPhysicalColumn = new System.Windows.Forms.CheckBox();
            this.btnBackFill = new System.Windows.Forms.Button();
            this.lblWorklistColumnName = new System.Windows.Forms.Label();
            this.txtWorklistColumnName = new System.Windows.Forms.TextBox();
            this.txtOracleType = new System.Windows.Forms.TextBox();
            this.lblOracleType = new System.Windows.Forms.Label();
            this.ugbColumnPickerContext = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnSwitchMode = new System.Windows.Forms.Button();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblFilterDS = new System.Windows.Forms.Label();
            this.cmbFilterDS = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbFilterTable = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbFilterColumn = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkTimeInfo = new System.Windows.Forms.CheckBox();
            this.chkMandatoryColumn = new System.Windows.Forms.CheckBox();
            this.chkPublished = new System.Windows.Forms.CheckBox();
            this.chkActive = new System.Windows.Forms.CheckBox();
            this.chkPrivatePatientData = new System.Windows.Forms.CheckBox();
            this.chkHideFromColumnSelector = new System.Windows.Forms.CheckBox();
            this.lblGridDisplayName = new System.Windows.Forms.Label();
            this.txtGridDisplayName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbAdvanced)).BeginInit();
            this.ugbAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbColumnPickerContext)).BeginInit();
            this.ugbColumnPickerContext.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(840, 390);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(70, 25);
            this.btnHelp.TabIndex = 25;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelpMode_Click);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.ugbAdvanced);
            this.ultraGroupBox1.Controls.Add(this.ugbColumnPickerContext);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBox3);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBox2);
            this.ultraGroupBox1.Controls.Add(this.lblGridDisplayName);
            this.ultraGroupBox1.Controls.Add(this.txtGridDisplayName);
            this.ultraGroupBox1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.ultraGroupBox1.Location = new System.Drawing.Point(1, 2);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(1025, 856);
            this.ultraGroupBox1.TabIndex = 22;
            this.ultraGroupBox1.Text = "Create/Edit column";
            // 
            // ugbAdvanced
            // 
            this.ugbAdvanced.Controls.Add(this.chkPhysicalColumn);
            this.ugbAdvanced.Controls.Add(this.btnBackFill);
            this.ugbAdvanced.Controls.Add(this.lblWorklistColumnName);
            this.ugbAdvanced.Controls.Add(this.txtWorklistColumnName);
            this.ugbAdvanced.Controls.Add(this.txtOracleType);
            this.ugbAdvanced.Controls.Add(this.lblOracleType);
            this.ugbAdvanced.Location = new System.Drawing.Point(180, 671);
            this.ugbAdvanced.Name = "ugbAdvanced";
            this.ugbAdvanced.Size = new System.Drawing.Size(644, 170);
            this.ugbAdvanced.TabIndex = 24;
            this.ugbAdvanced.Text = "Advanced";
            // 
            // chkPhysicalColumn
            // 
            this.chkPhysicalColumn.AutoSize = true;
            this.chkPhysicalColumn.Location = new System.Drawing.Point(30, 56);
            this.chkPhysicalColumn.Name = "chkPhysicalColumn";
            this.chkPhysicalColumn.Size = new System.Drawing.Size(215, 17);
            this.chkPhysicalColumn.TabIndex = 0;
            this.chkPhysicalColumn.Text = "Add column to worklist table for indexing";
            this.chkPhysicalColumn.UseVisualStyleBackColor = true;
            this.chkPhysicalColumn.CheckedChanged += new System.EventHandler(this.chkPhysicalColumn_CheckedChanged);
            // 
            // btnBackFill
            // 
            this.btnBackFill.Location = new System.Drawing.Point(529, 53);
            this.btnBackFill.Name = "btnBackFill";
            this.btnBackFill.Size = new System.Drawing.Size(109, 25);
            this.btnBackFill.TabIndex = 4;
            this.btnBackFill.Text = "BackFill/Refresh";
            this.btnBackFill.UseVisualStyleBackColor = true;
            this.btnBackFill.Click += new System.EventHandler(this.btnBackFill_Click);
            // 
            // lblWorklistColumnName
            // 
            this.lblWorklistColumnName.Enabled = false;
            this.lblWorklistColumnName.Location = new System.Drawing.Point(30, 89);
            this.lblWorklistColumnName.Name = "lblWorklistColumnName";
            this.lblWorklistColumnName.Size = new System.Drawing.Size(166, 17);
            this.lblWorklistColumnName.TabIndex = 20;
            this.lblWorklistColumnName.Text = "Oracle Column Name";
            this.lblWorklistColumnName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWorklistColumnName
            // 
            this.txtWorklistColumnName.Enabled = false;
            this.txtWorklistColumnName.Location = new System.Drawing.Point(209, 88);
            this.txtWorklistColumnName.Name = "txtWorklistColumnName";
            this.txtWorklistColumnName.Size = new System.Drawing.Size(189, 20);
            this.txtWorklistColumnName.TabIndex = 1;
            // 
            // txtOracleType
            // 
            this.txtOracleType.Enabled = false;
            this.txtOracleType.Location = new System.Drawing.Point(209, 122);
            this.txtOracleType.Name = "txtOracleType";
            this.txtOracleType.Size = new System.Drawing.Size(189, 20);
            this.txtOracleType.TabIndex = 2;
            // 
            // lblOracleType
            // 
            this.lblOracleType.Enabled = false;
            this.lblOracleType.Location = new System.Drawing.Point(85, 121);
            this.lblOracleType.Name = "lblOracleType";
            this.lblOracleType.Size = new System.Drawing.Size(111, 17);
            this.lblOracleType.TabIndex = 23;
            this.lblOracleType.Text = "Oracle Type";
            this.lblOracleType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ugbColumnPickerContext
            // 
            this.ugbColumnPickerContext.Controls.Add(this.btnSwitchMode);
            this.ugbColumnPickerContext.Location = new System.Drawing.Point(12, 69);
            this.ugbColumnPickerContext.Name = "ugbColumnPickerContext";
            this.ugbColumnPickerContext.Size = new System.Drawing.Size(1003, 420);
            this.ugbColumnPickerContext.TabIndex = 25;
            this.ugbColumnPickerContext.Text = "ColumnPicker";
            // 
            // btnSwitchMode
            // 
            this.btnSwitchMode.Location = new System.Drawing.Point(915, 390);
            this.btnSwitchMode.Name = "btnSwitchMode";
            this.btnSwitchMode.Size = new System.Drawing.Size(70, 25);
            this.btnSwitchMode.TabIndex = 25;
            this.btnSwitchMode.Text = "Switch  mode";
            this.btnSwitchMode.UseVisualStyleBackColor = true;
            this.btnSwitchMode.Click += new System.EventHandler(this.btnSwitchMode_Click);
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.lblFilterDS);
            this.ultraGroupBox3.Controls.Add(this.cmbFilterDS);
            this.ultraGroupBox3.Controls.Add(this.label3);
            this.ultraGroupBox3.Controls.Add(this.cmbFilterTable);
            this.ultraGroupBox3.Controls.Add(this.label2);
            this.ultraGroupBox3.Controls.Add(this.cmbFilterColumn);
            this.ultraGroupBox3.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.ultraGroupBox3.Location = new System.Drawing.Point(505, 500);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(318, 169);
            this.ultraGroupBox3.TabIndex = 23;
            this.ultraGroupBox3.Text = "Filter attributes";
            // 
            // lblFilterDS
            // 
            this.lblFilterDS.Location = new System.Drawing.Point(9, 32);
            this.lblFilterDS.Name = "lblFilterDS";
            this.lblFilterDS.Size = new System.Drawing.Size(72, 16);
            this.lblFilterDS.TabIndex = 0;
            this.lblFilterDS.Text = "Filter DataSet";
            this.lblFilterDS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbFilterDS
            // 
            this.cmbFilterDS.AllowDefaultsToAddInactiveItems = true;
            this.cmbFilterDS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbFilterDS.FormattingEnabled = true;
            this.cmbFilterDS.Location = new System.Drawing.Point(87, 31);
            this.cmbFilterDS.Name = "cmbFilterDS";
            this.cmbFilterDS.Size = new System.Drawing.Size(225, 21);
            this.cmbFilterDS.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 18);
            this.label3.TabIndex = 7;
            this.label3.Text = "Filter Column";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbFilterTable
            // 
            this.cmbFilterTable.AllowDefaultsToAddInactiveItems = true;
            this.cmbFilterTable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbFilterTable.FormattingEnabled = true;
            this.cmbFilterTable.Location = new System.Drawing.Point(87, 58);
            this.cmbFilterTable.Name = "cmbFilterTable";
            this.cmbFilterTable.Size = new System.Drawing.Size(225, 21);
            this.cmbFilterTable.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "Filter Table";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbFilterColumn
            // 
            this.cmbFilterColumn.AllowDefaultsToAddInactiveItems = true;
            this.cmbFilterColumn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbFilterColumn.FormattingEnabled = true;
            this.cmbFilterColumn.Location = new System.Drawing.Point(87, 85);
            this.cmbFilterColumn.Name = "cmbFilterColumn";
            this.cmbFilterColumn.Size = new System.Drawing.Size(225, 21);
            this.cmbFilterColumn.TabIndex = 2;
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.chkTimeInfo);
            this.ultraGroupBox2.Controls.Add(this.chkMandatoryColumn);
            this.ultraGroupBox2.Controls.Add(this.chkPublished);
            this.ultraGroupBox2.Controls.Add(this.chkActive);
            this.ultraGroupBox2.Controls.Add(this.chkPrivatePatientData);
            this.ultraGroupBox2.Controls.Add(this.chkHideFromColumnSelector);
            this.ultraGroupBox2.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.ultraGroupBox2.Location = new System.Drawing.Point(180, 500);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(298, 169);
            this.ultraGroupBox2.TabIndex = 22;
            this.ultraGroupBox2.Text = "Column attributes";
            // 
            // chkTimeInfo
            // 
            this.chkTimeInfo.AutoSize = true;
            this.chkTimeInfo.Location = new System.Drawing.Point(51, 101);
            this.chkTimeInfo.Name = "chkTimeInfo";
            this.chkTimeInfo.Size = new System.Drawing.Size(130, 17);
            this.chkTimeInfo.TabIndex = 4;
            this.chkTimeInfo.Text = "Display time indication";
            this.chkTimeInfo.UseVisualStyleBackColor = true;
            // 
            // chkMandatoryColumn
            // 
            this.chkMandatoryColumn.AutoSize = true;
            this.chkMandatoryColumn.Enabled = false;
            this.chkMandatoryColumn.Location = new System.Drawing.Point(51, 32);
            this.chkMandatoryColumn.Name = "chkMandatoryColumn";
            this.chkMandatoryColumn.Size = new System.Drawing.Size(113, 17);
            this.chkMandatoryColumn.TabIndex = 0;
            this.chkMandatoryColumn.Text = "Mandatory column";
            this.chkMandatoryColumn.UseVisualStyleBackColor = true;
            this.chkMandatoryColumn.CheckedChanged += new System.EventHandler(this.chkMandatoryColumn_CheckedChanged);
            // 
            // chkPublished
            // 
            this.chkPublished.AutoSize = true;
            this.chkPublished.Location = new System.Drawing.Point(51, 78);
            this.chkPublished.Name = "chkPublished";
            this.chkPublished.Size = new System.Drawing.Size(72, 17);
            this.chkPublished.TabIndex = 1;
            this.chkPublished.Text = "Published";
            this.chkPublished.UseVisualStyleBackColor = true;
            // 
            // chkActive
            // 
            this.chkActive.AutoSize = true;
            this.chkActive.Location = new System.Drawing.Point(51, 147);
            this.chkActive.Name = "chkActive";
            this.chkActive.Size = new System.Drawing.Size(65, 17);
            this.chkActive.TabIndex = 2;
            this.chkActive.Text = "Enabled";
            this.chkActive.UseVisualStyleBackColor = true;
            this.chkActive.Visible = false;
            // 
            // chkPrivatePatientData
            // 
            this.chkPrivatePatientData.AutoSize = true;
            this.chkPrivatePatientData.Location = new System.Drawing.Point(51, 55);
            this.chkPrivatePatientData.Name = "chkPrivatePatientData";
            this.chkPrivatePatientData.Size = new System.Drawing.Size(118, 17);
            this.chkPrivatePatientData.TabIndex = 3;
            this.chkPrivatePatientData.Text = "Private patient data";
            this.chkPrivatePatientData.UseVisualStyleBackColor = true;
            // 
            // chkHideFromColumnSelector
            // 
            this.chkHideFromColumnSelector.AutoSize = true;
            this.chkHideFromColumnSelector.Location = new System.Drawing.Point(51, 124);
            this.chkHideFromColumnSelector.Name = "chkHideFromColumnSelector";
            this.chkHideFromColumnSelector.Size = new System.Drawing.Size(208, 17);
            this.chkHideFromColumnSelector.TabIndex = 23;
            this.chkHideFromColumnSelector.Text = "Hide column from web column selector";
            this.chkHideFromColumnSelector.UseVisualStyleBackColor = true;
            this.chkHideFromColumnSelector.Visible = false;
            // 
            // lblGridDisplayName
            // 
            this.lblGridDisplayName.Location = new System.Drawing.Point(2, 34);
            this.lblGridDisplayName.Name = "lblGridDisplayName";
            this.lblGridDisplayName.Size = new System.Drawing.Size(110, 17);
            this.lblGridDisplayName.TabIndex = 0;
            this.lblGridDisplayName.Text = "Column display name";
            this.lblGridDisplayName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtGridDisplayName
            // 
            this.txtGridDisplayName.Location = new System.Drawing.Point(113, 31);
            this.txtGridDisplayName.Name = "txtGridDisplayName";
            this.txtGridDisplayName.Size = new System.Drawing.Size(227, 20);
            this.txtGridDisplayName.TabIndex = 0;
            this.txtGridDisplayName.Leave += new System.EventHandler(this.txtGridDisplayName_Leave);
            // 
            // ColumnManager
            // 
            this.AllowNew = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.ultraGroupBox1);
            this.DisplayIndex = 1000;
            this.DisplayName = "Column Manager";
            this.DisplayNameSingular = "Column Manager";
            this.GroupName = "HIDE";
            this.Name = "ColumnManager";
            this.Size = new System.Drawing.Size(1033, 858);
            this.Suffix = "Column Properties";
            this.Load += new System.EventHandler(this.ColumnManager_Load);
            this.Click += new System.EventHandler(this.ColumnManager_Click);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ColumnManager_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbAdvanced)).EndInit();
            this.ugbAdvanced.ResumeLayout(false);
            this.ugbAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbColumnPickerContext)).EndInit();
            this.ugbColumnPickerContext.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblGridDisplayName;
        private System.Windows.Forms.Label lblFilterDS;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox cmbFilterDS;
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox cmbFilterTable;
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox cmbFilterColumn;
        private System.Windows.Forms.TextBox txtGridDisplayName;
        private System.Windows.Forms.CheckBox chkPhysicalColumn;
        private System.Windows.Forms.TextBox txtWorklistColumnName;
        private System.Windows.Forms.Label lblWorklistColumnName;
        private System.Windows.Forms.TextBox txtOracleType;
        private System.Windows.Forms.Label lblOracleType;
        private System.Windows.Forms.Button btnBackFill;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraGroupBox ugbColumnPickerContext;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private System.Windows.Forms.CheckBox chkMandatoryColumn;
        private System.Windows.Forms.CheckBox chkPublished;
        private System.Windows.Forms.CheckBox chkActive;
        private System.Windows.Forms.CheckBox chkPrivatePatientData;
        private Infragistics.Win.Misc.UltraGroupBox ugbAdvanced;
        private System.Windows.Forms.CheckBox chkTimeInfo;
        private System.Windows.Forms.Button btnSwitchMode;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.CheckBox chkHideFromColumnSelector;
    }
}
