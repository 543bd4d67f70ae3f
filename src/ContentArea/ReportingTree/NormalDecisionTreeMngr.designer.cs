namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportingTree
{
    partial class NormalDecisionTreeMngr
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
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gbSPSCodes = new System.Windows.Forms.GroupBox();
            this.ugrdSPSCodes = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.gbDecisionTree = new System.Windows.Forms.GroupBox();
            this.msDecisionTree = new System.Windows.Forms.TreeView();
            this.DecisionNameMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRenameTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.unlinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDeleteTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.gbStandardReports = new System.Windows.Forms.GroupBox();
            this.ugrdStandardReports = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gbSPSCodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrdSPSCodes)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.gbDecisionTree.SuspendLayout();
            this.DecisionNameMenuStrip.SuspendLayout();
            this.gbStandardReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrdStandardReports)).BeginInit();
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
            this.splitContainer1.Panel1.Controls.Add(this.gbSPSCodes);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(750, 600);
            this.splitContainer1.SplitterDistance = 250;
            this.splitContainer1.TabIndex = 0;
            // 
            // gbSPSCodes
            // 
            this.gbSPSCodes.BackColor = System.Drawing.SystemColors.Control;
            this.gbSPSCodes.Controls.Add(this.ugrdSPSCodes);
            this.gbSPSCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSPSCodes.Location = new System.Drawing.Point(0, 0);
            this.gbSPSCodes.Name = "gbSPSCodes";
            this.gbSPSCodes.Size = new System.Drawing.Size(250, 600);
            this.gbSPSCodes.TabIndex = 0;
            this.gbSPSCodes.TabStop = false;
            this.gbSPSCodes.Text = "SPS Codes";
            // 
            // ugrdSPSCodes
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugrdSPSCodes.DisplayLayout.Appearance = appearance1;
            this.ugrdSPSCodes.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugrdSPSCodes.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ugrdSPSCodes.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugrdSPSCodes.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ugrdSPSCodes.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugrdSPSCodes.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ugrdSPSCodes.DisplayLayout.MaxColScrollRegions = 1;
            this.ugrdSPSCodes.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugrdSPSCodes.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugrdSPSCodes.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ugrdSPSCodes.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugrdSPSCodes.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugrdSPSCodes.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ugrdSPSCodes.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugrdSPSCodes.DisplayLayout.Override.CellAppearance = appearance8;
            this.ugrdSPSCodes.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugrdSPSCodes.DisplayLayout.Override.CellPadding = 0;
            this.ugrdSPSCodes.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ugrdSPSCodes.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ugrdSPSCodes.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ugrdSPSCodes.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugrdSPSCodes.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ugrdSPSCodes.DisplayLayout.Override.RowAppearance = appearance11;
            this.ugrdSPSCodes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugrdSPSCodes.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugrdSPSCodes.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ugrdSPSCodes.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugrdSPSCodes.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugrdSPSCodes.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugrdSPSCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugrdSPSCodes.Location = new System.Drawing.Point(3, 16);
            this.ugrdSPSCodes.Name = "ugrdSPSCodes";
            this.ugrdSPSCodes.Size = new System.Drawing.Size(244, 581);
            this.ugrdSPSCodes.TabIndex = 0;
            this.ugrdSPSCodes.Text = "ultraGrid1";
            this.ugrdSPSCodes.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugrdSPSCodes_InitializeLayout);
            this.ugrdSPSCodes.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugrdSPSCodes_AfterSelectChange);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.gbDecisionTree);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.gbStandardReports);
            this.splitContainer2.Size = new System.Drawing.Size(496, 600);
            this.splitContainer2.SplitterDistance = 250;
            this.splitContainer2.TabIndex = 0;
            // 
            // gbDecisionTree
            // 
            this.gbDecisionTree.BackColor = System.Drawing.SystemColors.Control;
            this.gbDecisionTree.Controls.Add(this.msDecisionTree);
            this.gbDecisionTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDecisionTree.Location = new System.Drawing.Point(0, 0);
            this.gbDecisionTree.Name = "gbDecisionTree";
            this.gbDecisionTree.Size = new System.Drawing.Size(250, 600);
            this.gbDecisionTree.TabIndex = 0;
            this.gbDecisionTree.TabStop = false;
            this.gbDecisionTree.Text = "Reporting Decision Tree";
            // 
            // msDecisionTree
            // 
            this.msDecisionTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.msDecisionTree.ContextMenuStrip = this.DecisionNameMenuStrip;
            this.msDecisionTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.msDecisionTree.Location = new System.Drawing.Point(3, 16);
            this.msDecisionTree.Name = "msDecisionTree";
            this.msDecisionTree.Size = new System.Drawing.Size(244, 581);
            this.msDecisionTree.TabIndex = 2;
            this.msDecisionTree.DoubleClick += new System.EventHandler(this.msDecisionTree_DoubleClick);
            this.msDecisionTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.msDecisionTree_DragDrop);
            this.msDecisionTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.msDecisionTree_MouseDown);
            this.msDecisionTree.DragOver += new System.Windows.Forms.DragEventHandler(this.msDecisionTree_DragOver);
            // 
            // DecisionNameMenuStrip
            // 
            this.DecisionNameMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRenameTemplate,
            this.tsmiAddTemplate,
            this.unlinkToolStripMenuItem,
            this.toolStripSeparator2,
            this.tsmiDeleteTemplate});
            this.DecisionNameMenuStrip.Name = "contextMenuStrip1";
            this.DecisionNameMenuStrip.Size = new System.Drawing.Size(125, 98);
            this.DecisionNameMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.DecisionNameMenuStrip_Opening);
            // 
            // tsmiRenameTemplate
            // 
            this.tsmiRenameTemplate.Name = "tsmiRenameTemplate";
            this.tsmiRenameTemplate.Size = new System.Drawing.Size(124, 22);
            this.tsmiRenameTemplate.Text = "Rename";
            this.tsmiRenameTemplate.Click += new System.EventHandler(this.tsmiRenameTemplate_Click);
            // 
            // tsmiAddTemplate
            // 
            this.tsmiAddTemplate.Name = "tsmiAddTemplate";
            this.tsmiAddTemplate.Size = new System.Drawing.Size(124, 22);
            this.tsmiAddTemplate.Text = "Add";
            this.tsmiAddTemplate.Click += new System.EventHandler(this.tsmiAddTemplate_Click);
            // 
            // unlinkToolStripMenuItem
            // 
            this.unlinkToolStripMenuItem.Name = "unlinkToolStripMenuItem";
            this.unlinkToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.unlinkToolStripMenuItem.Text = "Unlink";
            this.unlinkToolStripMenuItem.Click += new System.EventHandler(this.unlinkToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(121, 6);
            // 
            // tsmiDeleteTemplate
            // 
            this.tsmiDeleteTemplate.Name = "tsmiDeleteTemplate";
            this.tsmiDeleteTemplate.Size = new System.Drawing.Size(124, 22);
            this.tsmiDeleteTemplate.Text = "Delete";
            this.tsmiDeleteTemplate.Click += new System.EventHandler(this.tsmiDeleteTemplate_Click);
            // 
            // gbStandardReports
            // 
            this.gbStandardReports.BackColor = System.Drawing.SystemColors.Control;
            this.gbStandardReports.Controls.Add(this.ugrdStandardReports);
            this.gbStandardReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbStandardReports.Location = new System.Drawing.Point(0, 0);
            this.gbStandardReports.Name = "gbStandardReports";
            this.gbStandardReports.Size = new System.Drawing.Size(242, 600);
            this.gbStandardReports.TabIndex = 0;
            this.gbStandardReports.TabStop = false;
            this.gbStandardReports.Text = "Standard Reports";
            // 
            // ugrdStandardReports
            // 
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugrdStandardReports.DisplayLayout.Appearance = appearance13;
            this.ugrdStandardReports.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugrdStandardReports.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.ugrdStandardReports.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugrdStandardReports.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.ugrdStandardReports.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugrdStandardReports.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.ugrdStandardReports.DisplayLayout.MaxColScrollRegions = 1;
            this.ugrdStandardReports.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugrdStandardReports.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugrdStandardReports.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.ugrdStandardReports.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugrdStandardReports.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.ugrdStandardReports.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugrdStandardReports.DisplayLayout.Override.CellAppearance = appearance20;
            this.ugrdStandardReports.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugrdStandardReports.DisplayLayout.Override.CellPadding = 0;
            this.ugrdStandardReports.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.ugrdStandardReports.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            this.ugrdStandardReports.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.ugrdStandardReports.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugrdStandardReports.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.ugrdStandardReports.DisplayLayout.Override.RowAppearance = appearance23;
            this.ugrdStandardReports.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugrdStandardReports.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugrdStandardReports.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.ugrdStandardReports.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugrdStandardReports.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugrdStandardReports.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugrdStandardReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugrdStandardReports.Location = new System.Drawing.Point(3, 16);
            this.ugrdStandardReports.Name = "ugrdStandardReports";
            this.ugrdStandardReports.Size = new System.Drawing.Size(236, 581);
            this.ugrdStandardReports.TabIndex = 0;
            this.ugrdStandardReports.Text = "ultraGrid1";
            this.ugrdStandardReports.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ugrdStandardReports_SelectionDrag);
            this.ugrdStandardReports.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugrdStandardReports_InitializeLayout);
            // 
            // NormalDecisionTreeMngr
            // 
            this.AccessibleName = "Studio.ReportingDocuments.DecisionTree";
            this.AllowNew = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.Controls.Add(this.splitContainer1);
            this.DisplayIndex = 810;
            this.DisplayName = "Decision Tree";
            this.DisplayNameSingular = "Decision Tree";
            this.GroupName = "Reporting/Documents";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.help;
            this.Name = "NormalDecisionTreeMngr";
            this.Size = new System.Drawing.Size(750, 600);
            this.Load += new System.EventHandler(this.Reports_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.NormalDecisionTreeMngr_Layout);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.gbSPSCodes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrdSPSCodes)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.gbDecisionTree.ResumeLayout(false);
            this.DecisionNameMenuStrip.ResumeLayout(false);
            this.gbStandardReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrdStandardReports)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox gbSPSCodes;
        private System.Windows.Forms.GroupBox gbDecisionTree;
        private System.Windows.Forms.GroupBox gbStandardReports;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugrdSPSCodes;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugrdStandardReports;
        private System.Windows.Forms.ContextMenuStrip DecisionNameMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiRenameTemplate;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddTemplate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteTemplate;
        private System.Windows.Forms.ToolStripMenuItem unlinkToolStripMenuItem;
        public System.Windows.Forms.TreeView msDecisionTree;
    }
}
