namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ShortcutEditor
{
    partial class ShortcutGroupControl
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.ultraExpandableGroupBox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.flowLayoutPanelGroupControl = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelShortcuts = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDefult = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelAction = new System.Windows.Forms.Label();
            this.splitter = new System.Windows.Forms.Splitter();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonSetDefaults = new System.Windows.Forms.Button();
            this.buttonDisplayDefaults = new System.Windows.Forms.Button();
            this.btn_deleteShortcuts = new Infragistics.Win.Misc.UltraButton();
            this.toolTipGroupControl = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox)).BeginInit();
            this.ultraExpandableGroupBox.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            this.flowLayoutPanelGroupControl.SuspendLayout();
            this.flowLayoutPanelShortcuts.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraExpandableGroupBox
            // 
            this.ultraExpandableGroupBox.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.ultraExpandableGroupBox.ExpandedSize = new System.Drawing.Size(714, 102);
            this.ultraExpandableGroupBox.ExpansionIndicatorCollapsed = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Expansion_Indicator_Collapsed;
            this.ultraExpandableGroupBox.ExpansionIndicatorExpanded = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Expansion_Indicator_Expanded;
            this.ultraExpandableGroupBox.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.ultraExpandableGroupBox.Location = new System.Drawing.Point(3, 6);
            this.ultraExpandableGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.ultraExpandableGroupBox.Name = "ultraExpandableGroupBox";
            this.ultraExpandableGroupBox.Size = new System.Drawing.Size(714, 102);
            this.ultraExpandableGroupBox.StyleSetName = "Shortcuts Editor";
            this.ultraExpandableGroupBox.TabIndex = 0;
            this.ultraExpandableGroupBox.Text = "ultraExpandableGroupBox1";
            this.ultraExpandableGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            this.ultraExpandableGroupBox.ExpandedStateChanged += new System.EventHandler(this.ultraExpandableGroupBox_ExpandedStateChanged);
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.AutoSize = true;
            this.ultraExpandableGroupBoxPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.flowLayoutPanelGroupControl);
            this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(3, 20);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(708, 79);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            // 
            // flowLayoutPanelGroupControl
            // 
            this.flowLayoutPanelGroupControl.AutoSize = true;
            this.flowLayoutPanelGroupControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelGroupControl.Controls.Add(this.flowLayoutPanelShortcuts);
            this.flowLayoutPanelGroupControl.Controls.Add(this.splitter);
            this.flowLayoutPanelGroupControl.Controls.Add(this.flowLayoutPanelButtons);
            this.flowLayoutPanelGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelGroupControl.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelGroupControl.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelGroupControl.Name = "flowLayoutPanelGroupControl";
            this.flowLayoutPanelGroupControl.Size = new System.Drawing.Size(708, 79);
            this.flowLayoutPanelGroupControl.TabIndex = 5;
            // 
            // flowLayoutPanelShortcuts
            // 
            this.flowLayoutPanelShortcuts.AutoSize = true;
            this.flowLayoutPanelShortcuts.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanelShortcuts.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelShortcuts.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelShortcuts.Name = "flowLayoutPanelShortcuts";
            this.flowLayoutPanelShortcuts.Size = new System.Drawing.Size(701, 29);
            this.flowLayoutPanelShortcuts.TabIndex = 0;
            this.flowLayoutPanelShortcuts.Tag = "flowLayoutPanelShortcutItems";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 191F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 136F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 139F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDefult, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelAction, 5, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(695, 23);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AccessibleName = "JustTranslate";
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 15);
            this.label1.TabIndex = 17;
            this.label1.Text = "Action";
            // 
            // lblDefult
            // 
            this.lblDefult.AccessibleName = "JustTranslate";
            this.lblDefult.AutoSize = true;
            this.lblDefult.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDefult.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblDefult.Location = new System.Drawing.Point(559, 0);
            this.lblDefult.Name = "lblDefult";
            this.lblDefult.Size = new System.Drawing.Size(100, 15);
            this.lblDefult.TabIndex = 20;
            this.lblDefult.Text = "Default Shortcuts";
            this.lblDefult.Visible = false;
            // 
            // label2
            // 
            this.label2.AccessibleName = "JustTranslate";
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label2.Location = new System.Drawing.Point(203, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 15);
            this.label2.TabIndex = 18;
            this.label2.Text = "Shortcut";
            // 
            // labelAction
            // 
            this.labelAction.AccessibleName = "JustTranslate";
            this.labelAction.AutoSize = true;
            this.labelAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelAction.Location = new System.Drawing.Point(423, 0);
            this.labelAction.Name = "labelAction";
            this.labelAction.Size = new System.Drawing.Size(82, 15);
            this.labelAction.TabIndex = 16;
            this.labelAction.Text = "Chosen Key";
            // 
            // splitter
            // 
            this.splitter.BackColor = System.Drawing.Color.DarkGray;
            this.splitter.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitter.Location = new System.Drawing.Point(0, 38);
            this.splitter.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(700, 1);
            this.splitter.TabIndex = 5;
            this.splitter.TabStop = false;
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.flowLayoutPanelButtons.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanelButtons.Controls.Add(this.buttonSetDefaults);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonDisplayDefaults);
            this.flowLayoutPanelButtons.Controls.Add(this.btn_deleteShortcuts);
            this.flowLayoutPanelButtons.Location = new System.Drawing.Point(0, 42);
            this.flowLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.Size = new System.Drawing.Size(383, 29);
            this.flowLayoutPanelButtons.TabIndex = 4;
            // 
            // buttonSetDefaults
            // 
            this.buttonSetDefaults.AccessibleName = "JustTranslate";
            this.buttonSetDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSetDefaults.AutoSize = true;
            this.buttonSetDefaults.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSetDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSetDefaults.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonSetDefaults.Location = new System.Drawing.Point(3, 3);
            this.buttonSetDefaults.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.buttonSetDefaults.Name = "buttonSetDefaults";
            this.buttonSetDefaults.Size = new System.Drawing.Size(164, 25);
            this.buttonSetDefaults.TabIndex = 1;
            this.buttonSetDefaults.Text = "Apply Default Shortcuts";
            this.buttonSetDefaults.UseVisualStyleBackColor = false;
            this.buttonSetDefaults.Click += new System.EventHandler(this.buttonSetDefaults_Click);
            // 
            // buttonDisplayDefaults
            // 
            this.buttonDisplayDefaults.AccessibleName = "JustTranslate";
            this.buttonDisplayDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDisplayDefaults.AutoSize = true;
            this.buttonDisplayDefaults.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDisplayDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonDisplayDefaults.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonDisplayDefaults.Location = new System.Drawing.Point(170, 3);
            this.buttonDisplayDefaults.Name = "buttonDisplayDefaults";
            this.buttonDisplayDefaults.Size = new System.Drawing.Size(167, 25);
            this.buttonDisplayDefaults.TabIndex = 3;
            this.buttonDisplayDefaults.Text = "Show Default Shortcuts";
            this.buttonDisplayDefaults.UseVisualStyleBackColor = false;
            this.buttonDisplayDefaults.Click += new System.EventHandler(this.buttonDisplayDefaults_Click);
            // 
            // btn_deleteShortcuts
            // 
            appearance1.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.delete_16x16;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btn_deleteShortcuts.Appearance = appearance1;
            this.btn_deleteShortcuts.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.btn_deleteShortcuts.Location = new System.Drawing.Point(340, 3);
            this.btn_deleteShortcuts.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btn_deleteShortcuts.Name = "btn_deleteShortcuts";
            this.btn_deleteShortcuts.Size = new System.Drawing.Size(24, 25);
            this.btn_deleteShortcuts.TabIndex = 4;
            this.btn_deleteShortcuts.Click += new System.EventHandler(this.btn_deleteShortcuts_Click);
            // 
            // ShortcutGroupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ultraExpandableGroupBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ShortcutGroupControl";
            this.Size = new System.Drawing.Size(719, 110);
            this.Load += new System.EventHandler(this.ShortcutGroupControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox)).EndInit();
            this.ultraExpandableGroupBox.ResumeLayout(false);
            this.ultraExpandableGroupBox.PerformLayout();
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            this.flowLayoutPanelGroupControl.ResumeLayout(false);
            this.flowLayoutPanelGroupControl.PerformLayout();
            this.flowLayoutPanelShortcuts.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.flowLayoutPanelButtons.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelShortcuts;
        private System.Windows.Forms.Label lblDefult;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelAction;
        private System.Windows.Forms.Button buttonSetDefaults;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonDisplayDefaults;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelGroupControl;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        private System.Windows.Forms.Splitter splitter;
        private Infragistics.Win.Misc.UltraButton btn_deleteShortcuts;
        private System.Windows.Forms.ToolTip toolTipGroupControl;
    }
}
