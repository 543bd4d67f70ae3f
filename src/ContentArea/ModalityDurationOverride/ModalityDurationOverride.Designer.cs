namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ModalityDurationOverride
{
    partial class ModalityDurationOverride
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
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            this.ugbDUrationOverride = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugModalityDurationOverride = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStudies = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemEditStudies = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAddSingle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDeleteModality = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.ugbDUrationOverride)).BeginInit();
            this.ugbDUrationOverride.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugModalityDurationOverride)).BeginInit();
            this.contextMenuStudies.SuspendLayout();
            this.SuspendLayout();
            // 
            // ugbDUrationOverride
            // 
            this.ugbDUrationOverride.Controls.Add(this.ugModalityDurationOverride);
            this.ugbDUrationOverride.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbDUrationOverride.Location = new System.Drawing.Point(0, 0);
            this.ugbDUrationOverride.Name = "ugbDUrationOverride";
            this.ugbDUrationOverride.Size = new System.Drawing.Size(707, 410);
            this.ugbDUrationOverride.TabIndex = 0;
            this.ugbDUrationOverride.Text = "Study to Modality Duration Override";
            // 
            // ugModalityDurationOverride
            // 
            this.ugModalityDurationOverride.ContextMenuStrip = this.contextMenuStudies;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugModalityDurationOverride.DisplayLayout.Appearance = appearance1;
            this.ugModalityDurationOverride.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugModalityDurationOverride.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ugModalityDurationOverride.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugModalityDurationOverride.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ugModalityDurationOverride.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugModalityDurationOverride.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            this.ugModalityDurationOverride.DisplayLayout.MaxColScrollRegions = 1;
            this.ugModalityDurationOverride.DisplayLayout.MaxRowScrollRegions = 1;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugModalityDurationOverride.DisplayLayout.Override.ActiveCellAppearance = appearance7;
            appearance8.BackColor = System.Drawing.SystemColors.Highlight;
            appearance8.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugModalityDurationOverride.DisplayLayout.Override.ActiveRowAppearance = appearance8;
            this.ugModalityDurationOverride.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugModalityDurationOverride.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugModalityDurationOverride.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            this.ugModalityDurationOverride.DisplayLayout.Override.CardAreaAppearance = appearance9;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            appearance10.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugModalityDurationOverride.DisplayLayout.Override.CellAppearance = appearance10;
            this.ugModalityDurationOverride.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugModalityDurationOverride.DisplayLayout.Override.CellPadding = 0;
            this.ugModalityDurationOverride.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.RowAndCell;
            this.ugModalityDurationOverride.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance11.BackColor = System.Drawing.SystemColors.Control;
            appearance11.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance11.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance11.BorderColor = System.Drawing.SystemColors.Window;
            this.ugModalityDurationOverride.DisplayLayout.Override.GroupByRowAppearance = appearance11;
            appearance12.TextHAlignAsString = "Left";
            this.ugModalityDurationOverride.DisplayLayout.Override.HeaderAppearance = appearance12;
            this.ugModalityDurationOverride.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugModalityDurationOverride.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.Color.Silver;
            this.ugModalityDurationOverride.DisplayLayout.Override.RowAppearance = appearance13;
            this.ugModalityDurationOverride.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.AppearancesOnly;
            this.ugModalityDurationOverride.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugModalityDurationOverride.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugModalityDurationOverride.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            this.ugModalityDurationOverride.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            appearance19.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugModalityDurationOverride.DisplayLayout.Override.TemplateAddRowAppearance = appearance19;
            this.ugModalityDurationOverride.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugModalityDurationOverride.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugModalityDurationOverride.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugModalityDurationOverride.Location = new System.Drawing.Point(3, 16);
            this.ugModalityDurationOverride.Name = "ugModalityDurationOverride";
            this.ugModalityDurationOverride.Size = new System.Drawing.Size(701, 391);
            this.ugModalityDurationOverride.TabIndex = 1;
            this.ugModalityDurationOverride.Text = "Modality Schedule Group";
            this.ugModalityDurationOverride.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ugModalityDurationOverride_ClickCell);
            this.ugModalityDurationOverride.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.ugModalityDurationOverride_BeforeCellDeactivate);
            this.ugModalityDurationOverride.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ugModalityDurationOverride_MouseClick);
            this.ugModalityDurationOverride.BeforeRowUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.ugModalityDurationOverride_BeforeRowUpdate);
            this.ugModalityDurationOverride.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugModalityDurationOverride_InitializeLayout);
            // 
            // contextMenuStudies
            // 
            this.contextMenuStudies.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEditStudies,
            this.menuItemAddSingle,
            this.menuItemDeleteModality});
            this.contextMenuStudies.Name = "contextMenuStudies";
            this.contextMenuStudies.Size = new System.Drawing.Size(133, 70);
            // 
            // menuItemEditStudies
            // 
            this.menuItemEditStudies.Name = "menuItemEditStudies";
            this.menuItemEditStudies.Size = new System.Drawing.Size(132, 22);
            this.menuItemEditStudies.Text = "Add Multiple";
            this.menuItemEditStudies.Click += new System.EventHandler(this.menuItemEditStudies_Click);
            // 
            // menuItemAddSingle
            // 
            this.menuItemAddSingle.Name = "menuItemAddSingle";
            this.menuItemAddSingle.Size = new System.Drawing.Size(132, 22);
            this.menuItemAddSingle.Text = "Add Single";
            this.menuItemAddSingle.Click += new System.EventHandler(this.menuItemAddSingle_Click);
            // 
            // menuItemDeleteModality
            // 
            this.menuItemDeleteModality.Name = "menuItemDeleteModality";
            this.menuItemDeleteModality.Size = new System.Drawing.Size(132, 22);
            this.menuItemDeleteModality.Text = "Remove";
            this.menuItemDeleteModality.Click += new System.EventHandler(this.menuItemDeleteModality_Click);
            // 
            // ModalityDurationOverride
            // 
            this.AccessibleName = "Studio.SchedulingEditors.ModalityToStudyDurationOverride";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ugbDUrationOverride);
            this.DisplayName = "Study to Modality Duration Override";
            this.DisplayNameSingular = "Study to Modality Duration Override";
            this.GroupName = "Scheduling Editors";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.ModalityToStudy;
            this.Name = "ModalityDurationOverride";
            this.Size = new System.Drawing.Size(707, 410);
            this.Load += new System.EventHandler(this.ModalityDurationOverride_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ugbDUrationOverride)).EndInit();
            this.ugbDUrationOverride.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugModalityDurationOverride)).EndInit();
            this.contextMenuStudies.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
