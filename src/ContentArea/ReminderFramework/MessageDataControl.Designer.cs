using Velneto.RISr2.Lib.util;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReminderFramework
{
    partial class MessageDataControl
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
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageDataControl));
            this.linkLblInsertFieldTitle = new System.Windows.Forms.LinkLabel();
            this.rchTxtBoxContent = new System.Windows.Forms.RichTextBox();
            this.linkLblInsertFieldContent = new System.Windows.Forms.LinkLabel();
            this.lblContent = new System.Windows.Forms.Label();
            this.txtBoxTitle = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.cmboDataFieldsTitle = new System.Windows.Forms.ComboBox();
            this.mandatoryStar = new System.Windows.Forms.Label();
            this.panelContent = new System.Windows.Forms.Panel();
            this.mandatoryStar1 = new System.Windows.Forms.Label();
            this.cmboDataFieldsContent = new System.Windows.Forms.ComboBox();
            this.ultraExpandableGroupBox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraGrpBroadcast = new Infragistics.Win.Misc.UltraGroupBox();
            this.mandatoryStar2 = new System.Windows.Forms.Label();
            this.lblSender = new System.Windows.Forms.Label();
            this.txtSearchSender = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.TextBoxSearch();
            this.flpExpiryDays = new System.Windows.Forms.FlowLayoutPanel();
            this.cmboExpiryNumber = new System.Windows.Forms.ComboBox();
            this.cmboExpiryType = new System.Windows.Forms.ComboBox();
            this.lblAfterEffectiveDate = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.cbxEpiryDays = new System.Windows.Forms.CheckBox();
            this.flpPriority = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButtonNormal = new System.Windows.Forms.RadioButton();
            this.radioButtonHight = new System.Windows.Forms.RadioButton();
            this.cbxPopUp = new System.Windows.Forms.CheckBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider2 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelTitle.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox)).BeginInit();
            this.ultraExpandableGroupBox.SuspendLayout();
            this.ultraExpandableGroupBoxPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrpBroadcast)).BeginInit();
            this.ultraGrpBroadcast.SuspendLayout();
            this.flpExpiryDays.SuspendLayout();
            this.flpPriority.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).BeginInit();
            this.SuspendLayout();
            // 
            // linkLblInsertFieldTitle
            // 
            this.linkLblInsertFieldTitle.AccessibleName = "JustTranslate";
            this.linkLblInsertFieldTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLblInsertFieldTitle.AutoSize = true;
            this.linkLblInsertFieldTitle.LinkColor = System.Drawing.Color.Black;
            this.linkLblInsertFieldTitle.Location = new System.Drawing.Point(251, 2);
            this.linkLblInsertFieldTitle.Name = "linkLblInsertFieldTitle";
            this.linkLblInsertFieldTitle.Size = new System.Drawing.Size(79, 13);
            this.linkLblInsertFieldTitle.TabIndex = 25;
            this.linkLblInsertFieldTitle.TabStop = true;
            this.linkLblInsertFieldTitle.Text = "Insert data field";
            this.linkLblInsertFieldTitle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLblInsertField_LinkClicked);
            // 
            // rchTxtBoxContent
            // 
            this.rchTxtBoxContent.Location = new System.Drawing.Point(7, 24);
            this.rchTxtBoxContent.Name = "rchTxtBoxContent";
            this.rchTxtBoxContent.Size = new System.Drawing.Size(324, 112);
            this.rchTxtBoxContent.TabIndex = 23;
            this.rchTxtBoxContent.Text = "";
            this.rchTxtBoxContent.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtBox_MouseClick);
            this.rchTxtBoxContent.TextChanged += new System.EventHandler(this.rchTxtBoxContent_TextChanged);
            this.rchTxtBoxContent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtBox_KeyPress);
            this.rchTxtBoxContent.LostFocus += new System.EventHandler(this.control_LostFocus);
            // 
            // linkLblInsertFieldContent
            // 
            this.linkLblInsertFieldContent.AccessibleName = "JustTranslate";
            this.linkLblInsertFieldContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLblInsertFieldContent.AutoSize = true;
            this.linkLblInsertFieldContent.LinkColor = System.Drawing.Color.Black;
            this.linkLblInsertFieldContent.Location = new System.Drawing.Point(252, 9);
            this.linkLblInsertFieldContent.Name = "linkLblInsertFieldContent";
            this.linkLblInsertFieldContent.Size = new System.Drawing.Size(79, 13);
            this.linkLblInsertFieldContent.TabIndex = 24;
            this.linkLblInsertFieldContent.TabStop = true;
            this.linkLblInsertFieldContent.Text = "Insert data field";
            this.linkLblInsertFieldContent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLblInsertField_LinkClicked);
            // 
            // lblContent
            // 
            this.lblContent.AccessibleName = "JustTranslate";
            this.lblContent.AutoSize = true;
            this.lblContent.Location = new System.Drawing.Point(12, 9);
            this.lblContent.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(44, 13);
            this.lblContent.TabIndex = 21;
            this.lblContent.Text = "Content";
            // 
            // txtBoxTitle
            // 
            this.txtBoxTitle.Location = new System.Drawing.Point(6, 17);
            this.txtBoxTitle.MaxLength = 200;
            this.txtBoxTitle.Name = "txtBoxTitle";
            this.txtBoxTitle.Size = new System.Drawing.Size(325, 20);
            this.txtBoxTitle.TabIndex = 22;
            this.txtBoxTitle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtBox_MouseClick);
            this.txtBoxTitle.TextChanged += new System.EventHandler(this.txtBoxTitle_TextChanged);
            this.txtBoxTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtBox_KeyPress);
            this.txtBoxTitle.LostFocus += new System.EventHandler(this.control_LostFocus);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(11, 3);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(27, 13);
            this.lblTitle.TabIndex = 20;
            this.lblTitle.Text = "Title";
            // 
            // panelTitle
            // 
            this.panelTitle.AutoSize = true;
            this.panelTitle.Controls.Add(this.cmboDataFieldsTitle);
            this.panelTitle.Controls.Add(this.lblTitle);
            this.panelTitle.Controls.Add(this.txtBoxTitle);
            this.panelTitle.Controls.Add(this.mandatoryStar);
            this.panelTitle.Controls.Add(this.linkLblInsertFieldTitle);
            this.panelTitle.Location = new System.Drawing.Point(4, 11);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(347, 43);
            this.panelTitle.TabIndex = 27;
            // 
            // cmboDataFieldsTitle
            // 
            this.cmboDataFieldsTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboDataFieldsTitle.FormattingEnabled = true;
            this.cmboDataFieldsTitle.Location = new System.Drawing.Point(8, 19);
            this.cmboDataFieldsTitle.Name = "cmboDataFieldsTitle";
            this.cmboDataFieldsTitle.Size = new System.Drawing.Size(158, 21);
            this.cmboDataFieldsTitle.TabIndex = 27;
            this.cmboDataFieldsTitle.Visible = false;
            this.cmboDataFieldsTitle.SelectionChangeCommitted += new System.EventHandler(this.cmboDataFields_SelectionChangeCommitted);
            this.cmboDataFieldsTitle.VisibleChanged += new System.EventHandler(this.cmboDataFields_VisibleChanged);
            this.cmboDataFieldsTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmboDataFields_KeyDown);
            this.cmboDataFieldsTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmboDataFields_KeyPress);
            this.cmboDataFieldsTitle.LostFocus += new System.EventHandler(this.cmboDataFields_LostFocus);
            // 
            // mandatoryStar
            // 
            this.mandatoryStar.AutoSize = true;
            this.mandatoryStar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mandatoryStar.ForeColor = System.Drawing.Color.Red;
            this.mandatoryStar.Location = new System.Drawing.Point(4, 3);
            this.mandatoryStar.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.mandatoryStar.Name = "mandatoryStar";
            this.mandatoryStar.Size = new System.Drawing.Size(12, 15);
            this.mandatoryStar.TabIndex = 13;
            this.mandatoryStar.Text = "*";
            // 
            // panelContent
            // 
            this.panelContent.AutoSize = true;
            this.panelContent.Controls.Add(this.lblContent);
            this.panelContent.Controls.Add(this.mandatoryStar1);
            this.panelContent.Controls.Add(this.cmboDataFieldsContent);
            this.panelContent.Controls.Add(this.rchTxtBoxContent);
            this.panelContent.Controls.Add(this.linkLblInsertFieldContent);
            this.panelContent.Location = new System.Drawing.Point(4, 55);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(347, 145);
            this.panelContent.TabIndex = 29;
            // 
            // mandatoryStar1
            // 
            this.mandatoryStar1.AutoSize = true;
            this.mandatoryStar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mandatoryStar1.ForeColor = System.Drawing.Color.Red;
            this.mandatoryStar1.Location = new System.Drawing.Point(4, 9);
            this.mandatoryStar1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.mandatoryStar1.Name = "mandatoryStar1";
            this.mandatoryStar1.Size = new System.Drawing.Size(12, 15);
            this.mandatoryStar1.TabIndex = 28;
            this.mandatoryStar1.Text = "*";
            // 
            // cmboDataFieldsContent
            // 
            this.cmboDataFieldsContent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboDataFieldsContent.FormattingEnabled = true;
            this.cmboDataFieldsContent.Location = new System.Drawing.Point(9, 25);
            this.cmboDataFieldsContent.Name = "cmboDataFieldsContent";
            this.cmboDataFieldsContent.Size = new System.Drawing.Size(161, 21);
            this.cmboDataFieldsContent.TabIndex = 28;
            this.cmboDataFieldsContent.Visible = false;
            this.cmboDataFieldsContent.SelectionChangeCommitted += new System.EventHandler(this.cmboDataFields_SelectionChangeCommitted);
            this.cmboDataFieldsContent.VisibleChanged += new System.EventHandler(this.cmboDataFields_VisibleChanged);
            this.cmboDataFieldsContent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmboDataFields_KeyDown);
            this.cmboDataFieldsContent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmboDataFields_KeyPress);
            this.cmboDataFieldsContent.LostFocus += new System.EventHandler(this.cmboDataFields_LostFocus);
            // 
            // ultraExpandableGroupBox
            // 
            this.ultraExpandableGroupBox.Controls.Add(this.ultraExpandableGroupBoxPanel);
            this.ultraExpandableGroupBox.ExpandedSize = new System.Drawing.Size(360, 436);
            this.ultraExpandableGroupBox.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.None;
            appearance2.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance2.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraExpandableGroupBox.HeaderAppearance = appearance2;
            this.ultraExpandableGroupBox.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.ultraExpandableGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ultraExpandableGroupBox.Name = "ultraExpandableGroupBox";
            this.ultraExpandableGroupBox.Size = new System.Drawing.Size(360, 436);
            this.ultraExpandableGroupBox.TabIndex = 30;
            this.ultraExpandableGroupBox.Text = "ultraExpandableGroupBox1";
            this.ultraExpandableGroupBox.UseAppStyling = false;
            this.ultraExpandableGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            this.ultraExpandableGroupBox.ExpandedStateChanged += new System.EventHandler(this.ultraExpandableGroupBox_ExpandedStateChanged);
            // 
            // ultraExpandableGroupBoxPanel
            // 
            this.ultraExpandableGroupBoxPanel.Controls.Add(this.ultraGrpBroadcast);
            this.ultraExpandableGroupBoxPanel.Controls.Add(this.panelTitle);
            this.ultraExpandableGroupBoxPanel.Controls.Add(this.panelContent);
            this.ultraExpandableGroupBoxPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel.Location = new System.Drawing.Point(3, 20);
            this.ultraExpandableGroupBoxPanel.Name = "ultraExpandableGroupBoxPanel";
            this.ultraExpandableGroupBoxPanel.Size = new System.Drawing.Size(354, 413);
            this.ultraExpandableGroupBoxPanel.TabIndex = 0;
            // 
            // ultraGrpBroadcast
            // 
            this.ultraGrpBroadcast.Controls.Add(this.mandatoryStar2);
            this.ultraGrpBroadcast.Controls.Add(this.lblSender);
            this.ultraGrpBroadcast.Controls.Add(this.txtSearchSender);
            this.ultraGrpBroadcast.Controls.Add(this.flpExpiryDays);
            this.ultraGrpBroadcast.Controls.Add(this.lblPriority);
            this.ultraGrpBroadcast.Controls.Add(this.cbxEpiryDays);
            this.ultraGrpBroadcast.Controls.Add(this.flpPriority);
            this.ultraGrpBroadcast.Controls.Add(this.cbxPopUp);
            this.ultraGrpBroadcast.Location = new System.Drawing.Point(4, 204);
            this.ultraGrpBroadcast.Name = "ultraGrpBroadcast";
            this.ultraGrpBroadcast.Size = new System.Drawing.Size(347, 209);
            this.ultraGrpBroadcast.TabIndex = 30;
            this.ultraGrpBroadcast.UseAppStyling = false;
            // 
            // mandatoryStar2
            // 
            this.mandatoryStar2.AutoSize = true;
            this.mandatoryStar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mandatoryStar2.ForeColor = System.Drawing.Color.Red;
            this.mandatoryStar2.Location = new System.Drawing.Point(4, 9);
            this.mandatoryStar2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.mandatoryStar2.Name = "mandatoryStar2";
            this.mandatoryStar2.Size = new System.Drawing.Size(12, 15);
            this.mandatoryStar2.TabIndex = 29;
            this.mandatoryStar2.Text = "*";
            // 
            // lblSender
            // 
            this.lblSender.AccessibleName = "JustTranslate";
            this.lblSender.AutoSize = true;
            this.lblSender.Location = new System.Drawing.Point(12, 9);
            this.lblSender.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblSender.Name = "lblSender";
            this.lblSender.Size = new System.Drawing.Size(41, 13);
            this.lblSender.TabIndex = 0;
            this.lblSender.Text = "Sender";
            // 
            // txtSearchSender
            // 
            this.txtSearchSender.AllowDefaultsToAddInactiveItems = true;
            this.txtSearchSender.AlternateWidth = 0;
            this.txtSearchSender.AuthorizationForAddition = null;
            this.txtSearchSender.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtSearchSender.CriteriaFilter = "txtLastName";
            this.txtSearchSender.DataSetName = "";
            this.txtSearchSender.DataWindowContainerForAddition = null;
            this.txtSearchSender.DisableSearch = false;
            this.txtSearchSender.DisplayFormat = "{0}";
            this.txtSearchSender.FilterByPersonReferenceTypeKey = false;
            this.txtSearchSender.Font = new System.Drawing.Font("Tahoma", 8.75F);
            this.txtSearchSender.Location = new System.Drawing.Point(6, 25);
            this.txtSearchSender.Name = "txtSearchSender";
            this.txtSearchSender.PopupPlacement = Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Popup.ePlacement.Bottom;
            this.txtSearchSender.SearchControl = null;
            this.txtSearchSender.SearchPanel = "IMFindContact";
            this.txtSearchSender.Size = new System.Drawing.Size(301, 22);
            this.txtSearchSender.SpecialKeyHandling = null;
            this.txtSearchSender.TabIndex = 45;
            this.txtSearchSender.TouchScreenEnhanced = false;
            this.txtSearchSender.TypeAheadEnabled = true;
            this.txtSearchSender.LostFocus += new System.EventHandler(this.control_LostFocus);
            // 
            // flpExpiryDays
            // 
            this.flpExpiryDays.Controls.Add(this.cmboExpiryNumber);
            this.flpExpiryDays.Controls.Add(this.cmboExpiryType);
            this.flpExpiryDays.Controls.Add(this.lblAfterEffectiveDate);
            this.flpExpiryDays.Location = new System.Drawing.Point(8, 148);
            this.flpExpiryDays.Name = "flpExpiryDays";
            this.flpExpiryDays.Size = new System.Drawing.Size(285, 39);
            this.flpExpiryDays.TabIndex = 12;
            // 
            // cmboExpiryNumber
            // 
            this.cmboExpiryNumber.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmboExpiryNumber.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmboExpiryNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboExpiryNumber.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmboExpiryNumber.FormattingEnabled = true;
            this.cmboExpiryNumber.Location = new System.Drawing.Point(3, 3);
            this.cmboExpiryNumber.Name = "cmboExpiryNumber";
            this.cmboExpiryNumber.Size = new System.Drawing.Size(58, 21);
            this.cmboExpiryNumber.TabIndex = 10;
            // 
            // cmboExpiryType
            // 
            this.cmboExpiryType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmboExpiryType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmboExpiryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboExpiryType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmboExpiryType.FormattingEnabled = true;
            this.cmboExpiryType.Location = new System.Drawing.Point(67, 3);
            this.cmboExpiryType.Name = "cmboExpiryType";
            this.cmboExpiryType.Size = new System.Drawing.Size(84, 21);
            this.cmboExpiryType.TabIndex = 11;
            // 
            // lblAfterEffectiveDate
            // 
            this.lblAfterEffectiveDate.AccessibleName = "JustTranslate";
            this.lblAfterEffectiveDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblAfterEffectiveDate.AutoSize = true;
            this.lblAfterEffectiveDate.Location = new System.Drawing.Point(157, 7);
            this.lblAfterEffectiveDate.Name = "lblAfterEffectiveDate";
            this.lblAfterEffectiveDate.Size = new System.Drawing.Size(97, 13);
            this.lblAfterEffectiveDate.TabIndex = 12;
            this.lblAfterEffectiveDate.Text = "After effective date";
            // 
            // lblPriority
            // 
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new System.Drawing.Point(5, 55);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(38, 13);
            this.lblPriority.TabIndex = 8;
            this.lblPriority.Text = "Priority";
            // 
            // cbxEpiryDays
            // 
            this.cbxEpiryDays.AccessibleName = "JustTranslate";
            this.cbxEpiryDays.AutoSize = true;
            this.cbxEpiryDays.Location = new System.Drawing.Point(8, 125);
            this.cbxEpiryDays.Name = "cbxEpiryDays";
            this.cbxEpiryDays.Size = new System.Drawing.Size(81, 17);
            this.cbxEpiryDays.TabIndex = 7;
            this.cbxEpiryDays.Text = "Expiry Days";
            this.cbxEpiryDays.UseVisualStyleBackColor = true;
            this.cbxEpiryDays.CheckedChanged += new System.EventHandler(this.cbxEpiryDays_CheckedChanged);
            // 
            // flpPriority
            // 
            this.flpPriority.Controls.Add(this.radioButtonNormal);
            this.flpPriority.Controls.Add(this.radioButtonHight);
            this.flpPriority.Location = new System.Drawing.Point(7, 68);
            this.flpPriority.Name = "flpPriority";
            this.flpPriority.Size = new System.Drawing.Size(117, 27);
            this.flpPriority.TabIndex = 9;
            // 
            // radioButtonNormal
            // 
            this.radioButtonNormal.AccessibleName = "JustTranslate";
            this.radioButtonNormal.AutoSize = true;
            this.radioButtonNormal.Location = new System.Drawing.Point(3, 3);
            this.radioButtonNormal.Name = "radioButtonNormal";
            this.radioButtonNormal.Size = new System.Drawing.Size(58, 17);
            this.radioButtonNormal.TabIndex = 0;
            this.radioButtonNormal.TabStop = true;
            this.radioButtonNormal.Text = "Normal";
            this.radioButtonNormal.UseVisualStyleBackColor = true;
            // 
            // radioButtonHight
            // 
            this.radioButtonHight.AccessibleName = "JustTranslate";
            this.radioButtonHight.AutoSize = true;
            this.radioButtonHight.Location = new System.Drawing.Point(67, 3);
            this.radioButtonHight.Name = "radioButtonHight";
            this.radioButtonHight.Size = new System.Drawing.Size(47, 17);
            this.radioButtonHight.TabIndex = 1;
            this.radioButtonHight.TabStop = true;
            this.radioButtonHight.Text = "High";
            this.radioButtonHight.UseVisualStyleBackColor = true;
            // 
            // cbxPopUp
            // 
            this.cbxPopUp.AccessibleName = "JustTranslate";
            this.cbxPopUp.AutoSize = true;
            this.cbxPopUp.Location = new System.Drawing.Point(8, 101);
            this.cbxPopUp.Name = "cbxPopUp";
            this.cbxPopUp.Size = new System.Drawing.Size(103, 17);
            this.cbxPopUp.TabIndex = 6;
            this.cbxPopUp.Text = "Popup Message";
            this.cbxPopUp.UseVisualStyleBackColor = true;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // errorProvider2
            // 
            this.errorProvider2.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider2.ContainerControl = this;
            // 
            // MessageDataControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.ultraExpandableGroupBox);
            this.Name = "MessageDataControl";
            this.Size = new System.Drawing.Size(366, 442);
            this.Load += new System.EventHandler(this.MessageDataControl_Load);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox)).EndInit();
            this.ultraExpandableGroupBox.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrpBroadcast)).EndInit();
            this.ultraGrpBroadcast.ResumeLayout(false);
            this.ultraGrpBroadcast.PerformLayout();
            this.flpExpiryDays.ResumeLayout(false);
            this.flpExpiryDays.PerformLayout();
            this.flpPriority.ResumeLayout(false);
            this.flpPriority.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.LinkLabel linkLblInsertFieldTitle;
        private System.Windows.Forms.RichTextBox rchTxtBoxContent;
        private System.Windows.Forms.LinkLabel linkLblInsertFieldContent;
        private System.Windows.Forms.Label lblContent;
        private System.Windows.Forms.TextBox txtBoxTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Panel panelContent;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel;
        private Infragistics.Win.Misc.UltraGroupBox ultraGrpBroadcast;
        private System.Windows.Forms.Label lblSender;
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.TextBoxSearch txtSearchSender;
        private System.Windows.Forms.FlowLayoutPanel flpExpiryDays;
        private System.Windows.Forms.ComboBox cmboExpiryNumber;
        private System.Windows.Forms.ComboBox cmboExpiryType;
        private System.Windows.Forms.Label lblAfterEffectiveDate;
        private System.Windows.Forms.Label lblPriority;
        private System.Windows.Forms.CheckBox cbxEpiryDays;
        private System.Windows.Forms.FlowLayoutPanel flpPriority;
        private System.Windows.Forms.RadioButton radioButtonNormal;
        private System.Windows.Forms.RadioButton radioButtonHight;
        private System.Windows.Forms.CheckBox cbxPopUp;
        private System.Windows.Forms.ComboBox cmboDataFieldsTitle;
        private System.Windows.Forms.ComboBox cmboDataFieldsContent;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ErrorProvider errorProvider2;
        private System.Windows.Forms.Label mandatoryStar;
        private System.Windows.Forms.Label mandatoryStar1;
        private System.Windows.Forms.Label mandatoryStar2;

        public Infragistics.Win.Misc.UltraExpandableGroupBox UltraExpandableGroupBox
        {
            get { return ultraExpandableGroupBox; }
            set { ultraExpandableGroupBox = value; }
        }

        #region Fields

        public static log4net.ILog Logger = Lib.LogWriter.LogManager.GetCachedLogger(Lib.ReminderFramework.ReminderEnums.ReminderLoggers.RemindersContentAreaLogger.DisplayName());

        #endregion
    }
}
