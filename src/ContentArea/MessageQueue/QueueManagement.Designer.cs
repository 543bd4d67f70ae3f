using Velneto.RISr2.r2Common.ControlIntercept;
namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    partial class QueueManagement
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
            this.treeQueues = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue.QueueManagementTreeView();
            this.cmsGoToConfigScreen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.goToConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.qmImageList = new System.Windows.Forms.ImageList(this.components);
            this.gridQueueEvents = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cmsQueueManagement = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.blockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unblockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.qmSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.rerunMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpGrid = new Infragistics.Win.Misc.UltraGroupBox();
            this.panelQueueEvents = new System.Windows.Forms.Panel();
            this.btnHistory = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnFirstPage = new System.Windows.Forms.Button();
            this.btnPreviousPage = new System.Windows.Forms.Button();
            this.btnLastPage = new System.Windows.Forms.Button();
            this.btnNextPage = new System.Windows.Forms.Button();
            this.lblPageCount = new System.Windows.Forms.Label();
            this.lblRowCount = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnRerun = new System.Windows.Forms.Button();
            this.btnUnblockAll = new System.Windows.Forms.Button();
            this.btnUnBlock = new System.Windows.Forms.Button();
            this.btnBlock = new System.Windows.Forms.Button();
            this.splitQueueManagement = new System.Windows.Forms.SplitContainer();
            this.cmsColumnPicker = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.columnPickerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsGoToConfigScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridQueueEvents)).BeginInit();
            this.cmsQueueManagement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGrid)).BeginInit();
            this.grpGrid.SuspendLayout();
            this.panelQueueEvents.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.splitQueueManagement.Panel1.SuspendLayout();
            this.splitQueueManagement.Panel2.SuspendLayout();
            this.splitQueueManagement.SuspendLayout();
            this.cmsColumnPicker.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeQueues
            // 
            this.treeQueues.ContextMenuStrip = this.cmsGoToConfigScreen;
            this.treeQueues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeQueues.ImageIndex = 0;
            this.treeQueues.ImageList = this.qmImageList;
            this.treeQueues.Location = new System.Drawing.Point(0, 0);
            this.treeQueues.Name = "treeQueues";
            this.treeQueues.SelectedImageIndex = 0;
            this.treeQueues.ShowPlusMinus = false;
            this.treeQueues.ShowRootLines = false;
            this.treeQueues.Size = new System.Drawing.Size(170, 479);
            this.treeQueues.TabIndex = 0;
            this.treeQueues.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeQueues_NodeMouseClick);
            this.treeQueues.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeQueue_AfterSelect);
            // 
            // cmsGoToConfigScreen
            // 
            this.cmsGoToConfigScreen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.goToConfigToolStripMenuItem});
            this.cmsGoToConfigScreen.Name = "cmsGoToConfigScreen";
            this.cmsGoToConfigScreen.Size = new System.Drawing.Size(137, 26);
            // 
            // goToConfigToolStripMenuItem
            // 
            this.goToConfigToolStripMenuItem.Image = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.PublicQueue;
            this.goToConfigToolStripMenuItem.Name = "goToConfigToolStripMenuItem";
            this.goToConfigToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.goToConfigToolStripMenuItem.Text = "Go To Config";
            this.goToConfigToolStripMenuItem.Click += new System.EventHandler(this.goToConfigToolStripMenuItem_Click);
            // 
            // qmImageList
            // 
            this.qmImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.qmImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.qmImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // gridQueueEvents
            // 
            this.gridQueueEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.gridQueueEvents.ContextMenuStrip = this.cmsQueueManagement;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.gridQueueEvents.DisplayLayout.Appearance = appearance1;
            this.gridQueueEvents.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridQueueEvents.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.gridQueueEvents.DisplayLayout.ColumnChooserEnabled = Infragistics.Win.DefaultableBoolean.True;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.gridQueueEvents.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridQueueEvents.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.gridQueueEvents.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridQueueEvents.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridQueueEvents.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.gridQueueEvents.DisplayLayout.MaxColScrollRegions = 1;
            this.gridQueueEvents.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridQueueEvents.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.gridQueueEvents.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.gridQueueEvents.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.gridQueueEvents.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.gridQueueEvents.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.gridQueueEvents.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridQueueEvents.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.gridQueueEvents.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.gridQueueEvents.DisplayLayout.Override.CellAppearance = appearance8;
            this.gridQueueEvents.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.gridQueueEvents.DisplayLayout.Override.CellPadding = 0;
            this.gridQueueEvents.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.gridQueueEvents.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.gridQueueEvents.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.gridQueueEvents.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridQueueEvents.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.gridQueueEvents.DisplayLayout.Override.RowAppearance = appearance11;
            this.gridQueueEvents.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButtonFixedSize;
            this.gridQueueEvents.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.gridQueueEvents.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridQueueEvents.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridQueueEvents.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridQueueEvents.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.gridQueueEvents.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridQueueEvents.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridQueueEvents.Location = new System.Drawing.Point(0, 0);
            this.gridQueueEvents.Name = "gridQueueEvents";
            this.gridQueueEvents.Size = new System.Drawing.Size(709, 363);
            this.gridQueueEvents.TabIndex = 0;
            this.gridQueueEvents.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.gridQueueEvents_DoubleClickRow);
            this.gridQueueEvents.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridQueueEvents_KeyDown);
            this.gridQueueEvents.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gridQueueEvents_InitializeRow);
            this.gridQueueEvents.AfterSortChange += new Infragistics.Win.UltraWinGrid.BandEventHandler(this.gridQueueEvents_AfterSortChange);
            this.gridQueueEvents.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridQueueEvents_MouseUp);
            this.gridQueueEvents.FilterCellValueChanged += new Infragistics.Win.UltraWinGrid.FilterCellValueChangedEventHandler(this.gridQueueEvents_FilterCellValueChanged);
            this.gridQueueEvents.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridQueueEvents_InitializeLayout);
            this.gridQueueEvents.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.gridQueueEvents_MouseLeaveElement);
            this.gridQueueEvents.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.gridQueueEvents_MouseEnterElement);
            // 
            // cmsQueueManagement
            // 
            this.cmsQueueManagement.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.blockMenuItem,
            this.unblockMenuItem,
            this.qmSeparator,
            this.rerunMenuItem,
            this.cancelMenuItem,
            this.deleteMenuItem});
            this.cmsQueueManagement.Name = "contextMenuStrip1";
            this.cmsQueueManagement.Size = new System.Drawing.Size(112, 120);
            this.cmsQueueManagement.Opening += new System.ComponentModel.CancelEventHandler(this.cmsQueueManagement_Opening);
            // 
            // blockMenuItem
            // 
            this.blockMenuItem.Image = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Block16x16;
            this.blockMenuItem.Name = "blockMenuItem";
            this.blockMenuItem.Size = new System.Drawing.Size(111, 22);
            this.blockMenuItem.Text = "&Block";
            this.blockMenuItem.Click += new System.EventHandler(this.btnBlock_Click);
            // 
            // unblockMenuItem
            // 
            this.unblockMenuItem.Image = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.GreenCheck;
            this.unblockMenuItem.Name = "unblockMenuItem";
            this.unblockMenuItem.Size = new System.Drawing.Size(111, 22);
            this.unblockMenuItem.Text = "&Unblock";
            this.unblockMenuItem.Click += new System.EventHandler(this.btnUnBlock_Click);
            // 
            // qmSeparator
            // 
            this.qmSeparator.Name = "qmSeparator";
            this.qmSeparator.Size = new System.Drawing.Size(108, 6);
            // 
            // rerunMenuItem
            // 
            this.rerunMenuItem.Image = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Rerun16x16;
            this.rerunMenuItem.Name = "rerunMenuItem";
            this.rerunMenuItem.Size = new System.Drawing.Size(111, 22);
            this.rerunMenuItem.Text = "&Rerun";
            this.rerunMenuItem.Click += new System.EventHandler(this.btnRerun_Click);
            // 
            // cancelMenuItem
            // 
            this.cancelMenuItem.Image = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Stop16x16;
            this.cancelMenuItem.Name = "cancelMenuItem";
            this.cancelMenuItem.Size = new System.Drawing.Size(111, 22);
            this.cancelMenuItem.Text = "Cancel";
            this.cancelMenuItem.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Image = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Delete;
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Size = new System.Drawing.Size(111, 22);
            this.deleteMenuItem.Text = "Delete";
            this.deleteMenuItem.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // grpGrid
            // 
            this.grpGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpGrid.Controls.Add(this.panelQueueEvents);
            this.grpGrid.Location = new System.Drawing.Point(0, 0);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Size = new System.Drawing.Size(718, 423);
            this.grpGrid.TabIndex = 5;
            this.grpGrid.Text = "Queue Events";
            // 
            // panelQueueEvents
            // 
            this.panelQueueEvents.Controls.Add(this.btnHistory);
            this.panelQueueEvents.Controls.Add(this.btnRefresh);
            this.panelQueueEvents.Controls.Add(this.gridQueueEvents);
            this.panelQueueEvents.Controls.Add(this.btnFirstPage);
            this.panelQueueEvents.Controls.Add(this.btnPreviousPage);
            this.panelQueueEvents.Controls.Add(this.btnLastPage);
            this.panelQueueEvents.Controls.Add(this.btnNextPage);
            this.panelQueueEvents.Controls.Add(this.lblPageCount);
            this.panelQueueEvents.Controls.Add(this.lblRowCount);
            this.panelQueueEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelQueueEvents.Location = new System.Drawing.Point(3, 16);
            this.panelQueueEvents.Name = "panelQueueEvents";
            this.panelQueueEvents.Size = new System.Drawing.Size(712, 404);
            this.panelQueueEvents.TabIndex = 11;
            // 
            // btnHistory
            // 
            this.btnHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHistory.Enabled = false;
            this.btnHistory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHistory.Location = new System.Drawing.Point(166, 369);
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new System.Drawing.Size(75, 25);
            this.btnHistory.TabIndex = 11;
            this.btnHistory.Text = "His&tory";
            this.btnHistory.UseVisualStyleBackColor = true;
            this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.Enabled = false;
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new System.Drawing.Point(36, 369);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 25);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFirstPage.Enabled = false;
            this.btnFirstPage.Image = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.doubleleft;
            this.btnFirstPage.Location = new System.Drawing.Point(406, 369);
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.Size = new System.Drawing.Size(28, 23);
            this.btnFirstPage.TabIndex = 1;
            this.btnFirstPage.UseVisualStyleBackColor = true;
            this.btnFirstPage.Click += new System.EventHandler(this.btnFirstPage_Click);
            // 
            // btnPreviousPage
            // 
            this.btnPreviousPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreviousPage.Enabled = false;
            this.btnPreviousPage.Image = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.left;
            this.btnPreviousPage.Location = new System.Drawing.Point(440, 369);
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.btnPreviousPage.Size = new System.Drawing.Size(28, 23);
            this.btnPreviousPage.TabIndex = 2;
            this.btnPreviousPage.UseVisualStyleBackColor = true;
            this.btnPreviousPage.Click += new System.EventHandler(this.btnPreviousPage_Click);
            // 
            // btnLastPage
            // 
            this.btnLastPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLastPage.Enabled = false;
            this.btnLastPage.Image = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.doubleright;
            this.btnLastPage.Location = new System.Drawing.Point(591, 369);
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Size = new System.Drawing.Size(28, 23);
            this.btnLastPage.TabIndex = 4;
            this.btnLastPage.UseVisualStyleBackColor = true;
            this.btnLastPage.Click += new System.EventHandler(this.btnLastPage_Click);
            // 
            // btnNextPage
            // 
            this.btnNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextPage.Enabled = false;
            this.btnNextPage.Image = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.right;
            this.btnNextPage.Location = new System.Drawing.Point(556, 369);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(28, 23);
            this.btnNextPage.TabIndex = 3;
            this.btnNextPage.UseVisualStyleBackColor = true;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // lblPageCount
            // 
            this.lblPageCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPageCount.AutoSize = true;
            this.lblPageCount.Location = new System.Drawing.Point(480, 374);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Size = new System.Drawing.Size(62, 13);
            this.lblPageCount.TabIndex = 9;
            this.lblPageCount.Text = "Page 0 of 0";
            // 
            // lblRowCount
            // 
            this.lblRowCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRowCount.AutoSize = true;
            this.lblRowCount.Location = new System.Drawing.Point(656, 374);
            this.lblRowCount.Name = "lblRowCount";
            this.lblRowCount.Size = new System.Drawing.Size(43, 13);
            this.lblRowCount.TabIndex = 10;
            this.lblRowCount.Text = "0 Rows";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnDelete);
            this.flowLayoutPanel1.Controls.Add(this.btnRerun);
            this.flowLayoutPanel1.Controls.Add(this.btnUnblockAll);
            this.flowLayoutPanel1.Controls.Add(this.btnUnBlock);
            this.flowLayoutPanel1.Controls.Add(this.btnBlock);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 447);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(733, 32);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // btnCancel
            // 
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(655, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(574, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 25);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRerun
            // 
            this.btnRerun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRerun.Location = new System.Drawing.Point(493, 3);
            this.btnRerun.Name = "btnRerun";
            this.btnRerun.Size = new System.Drawing.Size(75, 25);
            this.btnRerun.TabIndex = 2;
            this.btnRerun.Text = "R&erun";
            this.btnRerun.UseVisualStyleBackColor = true;
            this.btnRerun.Click += new System.EventHandler(this.btnRerun_Click);
            // 
            // btnUnblockAll
            // 
            this.btnUnblockAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUnblockAll.Location = new System.Drawing.Point(412, 3);
            this.btnUnblockAll.Name = "btnUnblockAll";
            this.btnUnblockAll.Size = new System.Drawing.Size(75, 25);
            this.btnUnblockAll.TabIndex = 6;
            this.btnUnblockAll.Text = "U&nblock All";
            this.btnUnblockAll.UseVisualStyleBackColor = true;
            this.btnUnblockAll.Click += new System.EventHandler(this.btnUnblockAll_Click);
            // 
            // btnUnBlock
            // 
            this.btnUnBlock.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUnBlock.Location = new System.Drawing.Point(331, 3);
            this.btnUnBlock.Name = "btnUnBlock";
            this.btnUnBlock.Size = new System.Drawing.Size(75, 25);
            this.btnUnBlock.TabIndex = 1;
            this.btnUnBlock.Text = "&Unblock";
            this.btnUnBlock.UseVisualStyleBackColor = true;
            this.btnUnBlock.Click += new System.EventHandler(this.btnUnBlock_Click);
            // 
            // btnBlock
            // 
            this.btnBlock.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBlock.Location = new System.Drawing.Point(250, 3);
            this.btnBlock.Name = "btnBlock";
            this.btnBlock.Size = new System.Drawing.Size(75, 25);
            this.btnBlock.TabIndex = 0;
            this.btnBlock.Text = "&Block";
            this.btnBlock.UseVisualStyleBackColor = true;
            this.btnBlock.Click += new System.EventHandler(this.btnBlock_Click);
            // 
            // splitQueueManagement
            // 
            this.splitQueueManagement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitQueueManagement.Location = new System.Drawing.Point(0, 0);
            this.splitQueueManagement.Name = "splitQueueManagement";
            // 
            // splitQueueManagement.Panel1
            // 
            this.splitQueueManagement.Panel1.Controls.Add(this.treeQueues);
            // 
            // splitQueueManagement.Panel2
            // 
            this.splitQueueManagement.Panel2.Controls.Add(this.flowLayoutPanel1);
            this.splitQueueManagement.Panel2.Controls.Add(this.grpGrid);
            this.splitQueueManagement.Size = new System.Drawing.Size(907, 479);
            this.splitQueueManagement.SplitterDistance = 170;
            this.splitQueueManagement.TabIndex = 7;
            // 
            // cmsColumnPicker
            // 
            this.cmsColumnPicker.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.columnPickerMenuItem});
            this.cmsColumnPicker.Name = "cmsColumnPicker";
            this.cmsColumnPicker.Size = new System.Drawing.Size(153, 26);
            // 
            // columnPickerMenuItem
            // 
            this.columnPickerMenuItem.Image = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.TableSelectColumn;
            this.columnPickerMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.columnPickerMenuItem.Name = "columnPickerMenuItem";
            this.columnPickerMenuItem.Size = new System.Drawing.Size(152, 22);
            this.columnPickerMenuItem.Text = "Column Picker...";
            this.columnPickerMenuItem.Click += new System.EventHandler(this.columnPickerMenuItem_Click);
            // 
            // QueueManagement
            // 
            this.AccessibleName = "Studio.Interfacing.QueueManager";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitQueueManagement);
            this.DisplayName = "Queue Manager";
            this.DisplayNameSingular = "Queue Manager";
            this.GroupName = "Interfacing";
            this.IconImage = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Queue16x16;
            this.Name = "QueueManagement";
            this.ShowCloseOnly = true;
            this.Size = new System.Drawing.Size(907, 479);
            this.Suffix = "MQ";
            this.Load += new System.EventHandler(this.QueueManagement_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.QueueManagement_Layout); 
            this.cmsGoToConfigScreen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridQueueEvents)).EndInit();
            this.cmsQueueManagement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpGrid)).EndInit();
            this.grpGrid.ResumeLayout(false);
            this.panelQueueEvents.ResumeLayout(false);
            this.panelQueueEvents.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.splitQueueManagement.Panel1.ResumeLayout(false);
            this.splitQueueManagement.Panel2.ResumeLayout(false);
            this.splitQueueManagement.ResumeLayout(false);
            this.cmsColumnPicker.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private QueueManagementTreeView treeQueues;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridQueueEvents;
        private Infragistics.Win.Misc.UltraGroupBox grpGrid;
        private System.Windows.Forms.Button btnUnBlock;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.SplitContainer splitQueueManagement;
        private System.Windows.Forms.Label lblPageCount;
        private System.Windows.Forms.Button btnLastPage;
        private System.Windows.Forms.Button btnNextPage;
        private System.Windows.Forms.Button btnPreviousPage;
        private System.Windows.Forms.Button btnFirstPage;
        private System.Windows.Forms.Label lblRowCount;
        private System.Windows.Forms.Panel panelQueueEvents;
        private System.Windows.Forms.ContextMenuStrip cmsQueueManagement;
        private System.Windows.Forms.ToolStripMenuItem blockMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unblockMenuItem;
        private System.Windows.Forms.ToolStripSeparator qmSeparator;
        private System.Windows.Forms.ToolStripMenuItem rerunMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmsGoToConfigScreen;
        private System.Windows.Forms.ToolStripMenuItem goToConfigToolStripMenuItem;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ContextMenuStrip cmsColumnPicker;
        private System.Windows.Forms.ToolStripMenuItem columnPickerMenuItem;
        private System.Windows.Forms.Button btnRerun;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ImageList qmImageList;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.Button btnHistory;
        private System.Windows.Forms.Button btnBlock;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnUnblockAll;
    }
}
