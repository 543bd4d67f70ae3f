namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ResourceAssignments
{
    partial class ResourceAssignments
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
            Velneto.RISr2.Logging.Logger.Log(101232);
            if (disposing && (components != null))
            {
                components.Dispose();
                Forms.MainShell.FindInstance(null).curContext = null;
                this.ContextMenuStrip = null;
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
            this.ugridResourceAssignments = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStudies = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemEditStudies = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAddSingle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDeleteResource = new System.Windows.Forms.ToolStripMenuItem();
            this.ugbResourceAssignmentsTemplates = new Infragistics.Win.Misc.UltraGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxResources = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            ((System.ComponentModel.ISupportInitialize)(this.ugridResourceAssignments)).BeginInit();
            this.contextMenuStudies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbResourceAssignmentsTemplates)).BeginInit();
            this.ugbResourceAssignmentsTemplates.SuspendLayout();
            this.SuspendLayout();
            // 
            // ugridResourceAssignments
            // 
            this.ugridResourceAssignments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugridResourceAssignments.ContextMenuStrip = this.contextMenuStudies;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugridResourceAssignments.DisplayLayout.Appearance = appearance1;
            this.ugridResourceAssignments.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugridResourceAssignments.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ugridResourceAssignments.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugridResourceAssignments.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ugridResourceAssignments.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugridResourceAssignments.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ugridResourceAssignments.DisplayLayout.MaxColScrollRegions = 1;
            this.ugridResourceAssignments.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugridResourceAssignments.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugridResourceAssignments.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ugridResourceAssignments.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugridResourceAssignments.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugridResourceAssignments.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ugridResourceAssignments.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugridResourceAssignments.DisplayLayout.Override.CellAppearance = appearance8;
            this.ugridResourceAssignments.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugridResourceAssignments.DisplayLayout.Override.CellPadding = 0;
            this.ugridResourceAssignments.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.RowAndCellWhenRequired;
            this.ugridResourceAssignments.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ugridResourceAssignments.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ugridResourceAssignments.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ugridResourceAssignments.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugridResourceAssignments.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ugridResourceAssignments.DisplayLayout.Override.RowAppearance = appearance11;
            this.ugridResourceAssignments.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.AppearancesOnly;
            this.ugridResourceAssignments.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugridResourceAssignments.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugridResourceAssignments.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            this.ugridResourceAssignments.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugridResourceAssignments.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ugridResourceAssignments.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugridResourceAssignments.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugridResourceAssignments.Location = new System.Drawing.Point(9, 63);
            this.ugridResourceAssignments.Name = "ugridResourceAssignments";
            this.ugridResourceAssignments.Size = new System.Drawing.Size(804, 603);
            this.ugridResourceAssignments.TabIndex = 0;
            this.ugridResourceAssignments.Text = "Modality Schedule Group";
            this.ugridResourceAssignments.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridResourceAssignments_AfterCellUpdate);
            this.ugridResourceAssignments.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridResourceAssignments_InitializeLayout);
            this.ugridResourceAssignments.BeforeRowUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.ugResourceAssignments_BeforeRowUpdate);
            this.ugridResourceAssignments.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.ugResourceAssignments_BeforeCellDeactivate);
            this.ugridResourceAssignments.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.ugResourceAssignments_Error);
            this.ugridResourceAssignments.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugModalitySchedule_MouseDown);
            // 
            // contextMenuStudies
            // 
            this.contextMenuStudies.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEditStudies,
            this.menuItemAddSingle,
            this.menuItemDeleteResource});
            this.contextMenuStudies.Name = "contextMenuStudies";
            this.contextMenuStudies.Size = new System.Drawing.Size(144, 70);
            // 
            // menuItemEditStudies
            // 
            this.menuItemEditStudies.Name = "menuItemEditStudies";
            this.menuItemEditStudies.Size = new System.Drawing.Size(143, 22);
            this.menuItemEditStudies.Text = "Add Multiple";
            this.menuItemEditStudies.Click += new System.EventHandler(this.menuItemEditStudies_Click);
            // 
            // menuItemAddSingle
            // 
            this.menuItemAddSingle.Name = "menuItemAddSingle";
            this.menuItemAddSingle.Size = new System.Drawing.Size(143, 22);
            this.menuItemAddSingle.Text = "Add Single";
            this.menuItemAddSingle.Click += new System.EventHandler(this.menuItemAddSingle_Click);
            // 
            // menuItemDeleteResource
            // 
            this.menuItemDeleteResource.Name = "menuItemDeleteResource";
            this.menuItemDeleteResource.Size = new System.Drawing.Size(143, 22);
            this.menuItemDeleteResource.Text = "Remove";
            this.menuItemDeleteResource.Click += new System.EventHandler(this.menuItemDeleteResource_Click);
            // 
            // ugbResourceAssignmentsTemplates
            // 
            this.ugbResourceAssignmentsTemplates.Controls.Add(this.label1);
            this.ugbResourceAssignmentsTemplates.Controls.Add(this.cbxResources);
            this.ugbResourceAssignmentsTemplates.Controls.Add(this.ugridResourceAssignments);
            this.ugbResourceAssignmentsTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbResourceAssignmentsTemplates.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.ugbResourceAssignmentsTemplates.Location = new System.Drawing.Point(0, 0);
            this.ugbResourceAssignmentsTemplates.Name = "ugbResourceAssignmentsTemplates";
            this.ugbResourceAssignmentsTemplates.Size = new System.Drawing.Size(819, 672);
            this.ugbResourceAssignmentsTemplates.TabIndex = 2;
            this.ugbResourceAssignmentsTemplates.Text = "Resource to study map";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(156, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Filter by resource role:";
            // 
            // cbxResources
            // 
            this.cbxResources.AllowDefaultsToAddInactiveItems = true;
            this.cbxResources.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxResources.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxResources.FormattingEnabled = true;
            this.cbxResources.Location = new System.Drawing.Point(168, 36);
            this.cbxResources.Name = "cbxResources";
            this.cbxResources.Size = new System.Drawing.Size(192, 21);
            this.cbxResources.TabIndex = 4;
            this.cbxResources.SelectedIndexChanged += new System.EventHandler(this.cbxResources_SelectedIndexChanged);
            // 
            // ResourceAssignments
            // 
            this.AccessibleName = "Studio.SchedulingEditors.ResourceToStudyMap";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(this.ugbResourceAssignmentsTemplates);
            this.DisplayIndex = 220;
            this.DisplayName = "Resource to study map";
            this.DisplayNameSingular = "Resource to study map";
            this.GroupName = "Scheduling Editors";
            this.IconImage = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.ResourceToStudy;
            this.Name = "ResourceAssignments";
            this.Size = new System.Drawing.Size(819, 672);
            this.Load += new System.EventHandler(this.ResourceAssignments_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ResourceAssignments_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.ugridResourceAssignments)).EndInit();
            this.contextMenuStudies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbResourceAssignmentsTemplates)).EndInit();
            this.ugbResourceAssignmentsTemplates.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid ugridResourceAssignments;
        private System.Windows.Forms.ContextMenuStrip contextMenuStudies;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditStudies;
        private System.Windows.Forms.ToolStripMenuItem menuItemAddSingle;
        private System.Windows.Forms.ToolStripMenuItem menuItemDeleteResource;
        private Infragistics.Win.Misc.UltraGroupBox ugbResourceAssignmentsTemplates;
        private DataWindowBase.CustomControls.Combobox cbxResources;
        private System.Windows.Forms.Label label1;
        private DataWindowBase.CustomControls.Combobox cbxLocations;
    }
}
