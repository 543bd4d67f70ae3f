namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ValidationRules
{
    partial class ValidationRulesEditor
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
            this.cbxSeverity = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.cbxUserType = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.msOrderRulesTree = new System.Windows.Forms.TreeView();
            this.contextTreeRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddNewOrderRule = new System.Windows.Forms.Button();
            this.grpEvents = new System.Windows.Forms.GroupBox();
            this.multiselectionPicker1 = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.MultiselectionPicker();
            this.txtSqlExpression = new System.Windows.Forms.RichTextBox();
            this.btnValidateSql = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblWarningMessage = new System.Windows.Forms.Label();
            this.chkActive = new System.Windows.Forms.CheckBox();
            this.txtWarningMessage = new System.Windows.Forms.RichTextBox();
            this.lblSeverity = new System.Windows.Forms.Label();
            this.lblSqlExpression = new System.Windows.Forms.Label();
            this.lblUserType = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextTreeRightClick.SuspendLayout();
            this.grpEvents.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbxSeverity
            // 
            this.cbxSeverity.AllowDefaultsToAddInactiveItems = true;
            this.cbxSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSeverity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxSeverity.Location = new System.Drawing.Point(86, 44);
            this.cbxSeverity.Name = "cbxSeverity";
            this.cbxSeverity.Size = new System.Drawing.Size(100, 21);
            this.cbxSeverity.TabIndex = 1;
            this.cbxSeverity.SelectedIndexChanged += new System.EventHandler(this.DataChange);
            // 
            // cbxUserType
            // 
            this.cbxUserType.AllowDefaultsToAddInactiveItems = true;
            this.cbxUserType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUserType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxUserType.Location = new System.Drawing.Point(86, 71);
            this.cbxUserType.Name = "cbxUserType";
            this.cbxUserType.Size = new System.Drawing.Size(100, 21);
            this.cbxUserType.TabIndex = 2;
            this.cbxUserType.SelectedIndexChanged += new System.EventHandler(this.DataChange);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.msOrderRulesTree);
            this.splitContainer1.Panel1.Controls.Add(this.btnAddNewOrderRule);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.grpEvents);
            this.splitContainer1.Panel2.Controls.Add(this.txtSqlExpression);
            this.splitContainer1.Panel2.Controls.Add(this.cbxUserType);
            this.splitContainer1.Panel2.Controls.Add(this.cbxSeverity);
            this.splitContainer1.Panel2.Controls.Add(this.btnValidateSql);
            this.splitContainer1.Panel2.Controls.Add(this.lblDescription);
            this.splitContainer1.Panel2.Controls.Add(this.txtDescription);
            this.splitContainer1.Panel2.Controls.Add(this.lblWarningMessage);
            this.splitContainer1.Panel2.Controls.Add(this.chkActive);
            this.splitContainer1.Panel2.Controls.Add(this.txtWarningMessage);
            this.splitContainer1.Panel2.Controls.Add(this.lblSeverity);
            this.splitContainer1.Panel2.Controls.Add(this.lblSqlExpression);
            this.splitContainer1.Panel2.Controls.Add(this.lblUserType);
            this.splitContainer1.Size = new System.Drawing.Size(1005, 623);
            this.splitContainer1.SplitterDistance = 197;
            this.splitContainer1.SplitterWidth = 10;
            this.splitContainer1.TabIndex = 67;
            // 
            // msOrderRulesTree
            // 
            this.msOrderRulesTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.msOrderRulesTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.msOrderRulesTree.ContextMenuStrip = this.contextTreeRightClick;
            this.msOrderRulesTree.Location = new System.Drawing.Point(3, 31);
            this.msOrderRulesTree.Name = "msOrderRulesTree";
            this.msOrderRulesTree.Size = new System.Drawing.Size(190, 589);
            this.msOrderRulesTree.TabIndex = 3;
            this.msOrderRulesTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.msOrderRulesTree_NodeMouseClick);
            this.msOrderRulesTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.msOrderRulesTree_NodeMouseDoubleClick);
            // 
            // contextTreeRightClick
            // 
            this.contextTreeRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextTreeRightClick.Name = "contextTreeRightClick";
            this.contextTreeRightClick.Size = new System.Drawing.Size(122, 48);
            // 
            // addNewToolStripMenuItem
            // 
            this.addNewToolStripMenuItem.Name = "addNewToolStripMenuItem";
            this.addNewToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.addNewToolStripMenuItem.Text = "Add new";
            this.addNewToolStripMenuItem.Click += new System.EventHandler(this.addNewToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // btnAddNewOrderRule
            // 
            this.btnAddNewOrderRule.Location = new System.Drawing.Point(7, 4);
            this.btnAddNewOrderRule.Name = "btnAddNewOrderRule";
            this.btnAddNewOrderRule.Size = new System.Drawing.Size(50, 23);
            this.btnAddNewOrderRule.TabIndex = 60;
            this.btnAddNewOrderRule.Text = "(new)";
            this.btnAddNewOrderRule.UseVisualStyleBackColor = true;
            this.btnAddNewOrderRule.Click += new System.EventHandler(this.btnAddNewOrderRule_Click);
            // 
            // grpEvents
            // 
            this.grpEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpEvents.Controls.Add(this.multiselectionPicker1);
            this.grpEvents.Location = new System.Drawing.Point(20, 338);
            this.grpEvents.Name = "grpEvents";
            this.grpEvents.Size = new System.Drawing.Size(765, 260);
            this.grpEvents.TabIndex = 69;
            this.grpEvents.TabStop = false;
            this.grpEvents.Text = "Events:";
            // 
            // multiselectionPicker1
            // 
            this.multiselectionPicker1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiselectionPicker1.Location = new System.Drawing.Point(3, 16);
            this.multiselectionPicker1.Name = "multiselectionPicker1";
            this.multiselectionPicker1.Size = new System.Drawing.Size(759, 241);
            this.multiselectionPicker1.SplitterDistance = 311;
            this.multiselectionPicker1.TabIndex = 66;
            // 
            // txtSqlExpression
            // 
            this.txtSqlExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSqlExpression.Location = new System.Drawing.Point(20, 148);
            this.txtSqlExpression.Name = "txtSqlExpression";
            this.txtSqlExpression.Size = new System.Drawing.Size(765, 155);
            this.txtSqlExpression.TabIndex = 5;
            this.txtSqlExpression.Text = "";
            this.txtSqlExpression.TextChanged += new System.EventHandler(this.DataChange);
            // 
            // btnValidateSql
            // 
            this.btnValidateSql.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValidateSql.Location = new System.Drawing.Point(710, 307);
            this.btnValidateSql.Name = "btnValidateSql";
            this.btnValidateSql.Size = new System.Drawing.Size(75, 25);
            this.btnValidateSql.TabIndex = 68;
            this.btnValidateSql.Text = "Validate";
            this.btnValidateSql.UseVisualStyleBackColor = true;
            this.btnValidateSql.Click += new System.EventHandler(this.btnValidateSql_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(17, 21);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 47;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(86, 18);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(175, 20);
            this.txtDescription.TabIndex = 0;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // lblWarningMessage
            // 
            this.lblWarningMessage.AutoSize = true;
            this.lblWarningMessage.Location = new System.Drawing.Point(316, 2);
            this.lblWarningMessage.Name = "lblWarningMessage";
            this.lblWarningMessage.Size = new System.Drawing.Size(92, 13);
            this.lblWarningMessage.TabIndex = 55;
            this.lblWarningMessage.Text = "Warning message";
            // 
            // chkActive
            // 
            this.chkActive.AccessibleName = "";
            this.chkActive.AutoSize = true;
            this.chkActive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkActive.Location = new System.Drawing.Point(17, 100);
            this.chkActive.Name = "chkActive";
            this.chkActive.Size = new System.Drawing.Size(56, 17);
            this.chkActive.TabIndex = 3;
            this.chkActive.Text = "Active";
            this.chkActive.UseVisualStyleBackColor = true;
            this.chkActive.CheckedChanged += new System.EventHandler(this.DataChange);
            // 
            // txtWarningMessage
            // 
            this.txtWarningMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWarningMessage.Location = new System.Drawing.Point(317, 18);
            this.txtWarningMessage.Name = "txtWarningMessage";
            this.txtWarningMessage.Size = new System.Drawing.Size(468, 84);
            this.txtWarningMessage.TabIndex = 4;
            this.txtWarningMessage.Text = "";
            this.txtWarningMessage.TextChanged += new System.EventHandler(this.DataChange);
            // 
            // lblSeverity
            // 
            this.lblSeverity.AutoSize = true;
            this.lblSeverity.Location = new System.Drawing.Point(17, 48);
            this.lblSeverity.Name = "lblSeverity";
            this.lblSeverity.Size = new System.Drawing.Size(48, 13);
            this.lblSeverity.TabIndex = 49;
            this.lblSeverity.Text = "Severity:";
            // 
            // lblSqlExpression
            // 
            this.lblSqlExpression.AutoSize = true;
            this.lblSqlExpression.Location = new System.Drawing.Point(17, 132);
            this.lblSqlExpression.Name = "lblSqlExpression";
            this.lblSqlExpression.Size = new System.Drawing.Size(81, 13);
            this.lblSqlExpression.TabIndex = 53;
            this.lblSqlExpression.Text = "SQL expression";
            // 
            // lblUserType
            // 
            this.lblUserType.AutoSize = true;
            this.lblUserType.Location = new System.Drawing.Point(17, 75);
            this.lblUserType.Name = "lblUserType";
            this.lblUserType.Size = new System.Drawing.Size(55, 13);
            this.lblUserType.TabIndex = 51;
            this.lblUserType.Text = "User type:";
            // 
            // ValidationRulesEditor
            // 
            this.AccessibleName = "Studio.ConfigData.ValidationRules";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.DisplayName = "Validation Rules";
            this.DisplayNameSingular = "Validation Rules";
            this.GroupName = "Config/Data";
            this.IconImage = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.SPSEdit;
            this.Name = "ValidationRulesEditor";
            this.Size = new System.Drawing.Size(1011, 629);
            this.Load += new System.EventHandler(this.ValidationRulesEditor_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.contextTreeRightClick.ResumeLayout(false);
            this.grpEvents.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.TreeView msOrderRulesTree;
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox cbxSeverity;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.CheckBox chkActive;
        private System.Windows.Forms.Label lblSeverity;
        private System.Windows.Forms.Label lblUserType;
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox cbxUserType;
        private System.Windows.Forms.RichTextBox txtSqlExpression;
        private System.Windows.Forms.Label lblSqlExpression;
        private System.Windows.Forms.Label lblWarningMessage;
        private System.Windows.Forms.RichTextBox txtWarningMessage;
        private System.Windows.Forms.Button btnAddNewOrderRule;
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.MultiselectionPicker multiselectionPicker1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnValidateSql;
        private System.Windows.Forms.ContextMenuStrip contextTreeRightClick;
        private System.Windows.Forms.ToolStripMenuItem addNewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.GroupBox grpEvents;
    }
}
