namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserGroups
{
    partial class UserGroupScreen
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
            Logging.Logger.Log(101558m);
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
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gbxUserGroups = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugGroupsList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbxUsersInGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugGroupMembers = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gbxAllUsers = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugAvailableUsers = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxUserGroups)).BeginInit();
            this.gbxUserGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugGroupsList)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxUsersInGroup)).BeginInit();
            this.gbxUsersInGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugGroupMembers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllUsers)).BeginInit();
            this.gbxAllUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugAvailableUsers)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolStripSeparator1,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(108, 76);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.btnEdit_Click);
            //
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(104, 6);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteStripMenuItem3});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(118, 26);
            // 
            // deleteStripMenuItem3
            // 
            this.deleteStripMenuItem3.Name = "deleteStripMenuItem3";
            this.deleteStripMenuItem3.Size = new System.Drawing.Size(117, 22);
            this.deleteStripMenuItem3.Text = "Remove";
            this.deleteStripMenuItem3.Click += new System.EventHandler(this.deleteStripMenuItem3_Click);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(97, 26);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.gbxUserGroups);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(734, 451);
            this.splitContainer1.SplitterDistance = 233;
            this.splitContainer1.TabIndex = 8;
            // 
            // gbxUserGroups
            // 
            this.gbxUserGroups.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxUserGroups.Controls.Add(this.ugGroupsList);
            this.gbxUserGroups.Controls.Add(this.btnDelete);
            this.gbxUserGroups.Controls.Add(this.btnEdit);
            this.gbxUserGroups.Controls.Add(this.btnNew);
            this.gbxUserGroups.Location = new System.Drawing.Point(14, 5);
            this.gbxUserGroups.Name = "gbxUserGroups";
            this.gbxUserGroups.Size = new System.Drawing.Size(706, 223);
            this.gbxUserGroups.TabIndex = 5;
            this.gbxUserGroups.Text = "User Groups";
            // 
            // ugGroupsList
            // 
            this.ugGroupsList.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ugGroupsList.ContextMenuStrip = this.contextMenuStrip1;
            this.ugGroupsList.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ugGroupsList.DisplayLayout.MaxColScrollRegions = 1;
            this.ugGroupsList.DisplayLayout.MaxRowScrollRegions = 1;
            this.ugGroupsList.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ugGroupsList.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugGroupsList.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugGroupsList.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            this.ugGroupsList.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            this.ugGroupsList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ugGroupsList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugGroupsList.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugGroupsList.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugGroupsList.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugGroupsList.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
            this.ugGroupsList.DisplayLayout.Override.TipStyleScroll = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.ugGroupsList.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
            this.ugGroupsList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugGroupsList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugGroupsList.Location = new System.Drawing.Point(6, 33);
            this.ugGroupsList.Name = "ugGroupsList";
            this.ugGroupsList.Size = new System.Drawing.Size(694, 152);
            this.ugGroupsList.TabIndex = 4;
            this.ugGroupsList.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugGroups_InitializeLayout);
            this.ugGroupsList.AfterRowActivate += new System.EventHandler(this.ugGroupsList_AfterRowActivate);
            this.ugGroupsList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraGridGroups_KeyDown);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(623, 190);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 24);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(542, 190);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 24);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(460, 190);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 24);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.gbxUsersInGroup, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbxAllUsers, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(14, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(706, 214);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // gbxUsersInGroup
            // 
            this.gbxUsersInGroup.Controls.Add(this.ugGroupMembers);
            this.gbxUsersInGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxUsersInGroup.Location = new System.Drawing.Point(376, 3);
            this.gbxUsersInGroup.Name = "gbxUsersInGroup";
            this.gbxUsersInGroup.Size = new System.Drawing.Size(327, 208);
            this.gbxUsersInGroup.TabIndex = 3;
            this.gbxUsersInGroup.Text = "Group Members";
            // 
            // ugGroupMembers
            // 
            this.ugGroupMembers.AllowDrop = true;
            this.ugGroupMembers.ContextMenuStrip = this.contextMenuStrip2;
            this.ugGroupMembers.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
            this.ugGroupMembers.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugGroupMembers.DisplayLayout.MaxColScrollRegions = 1;
            this.ugGroupMembers.DisplayLayout.MaxRowScrollRegions = 1;
            this.ugGroupMembers.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
            this.ugGroupMembers.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ugGroupMembers.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugGroupMembers.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugGroupMembers.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            this.ugGroupMembers.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugGroupMembers.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            this.ugGroupMembers.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ugGroupMembers.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugGroupMembers.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugGroupMembers.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugGroupMembers.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            this.ugGroupMembers.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
            this.ugGroupMembers.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugGroupMembers.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugGroupMembers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugGroupMembers.Location = new System.Drawing.Point(3, 16);
            this.ugGroupMembers.Name = "ugGroupMembers";
            this.ugGroupMembers.Size = new System.Drawing.Size(321, 189);
            this.ugGroupMembers.TabIndex = 1;
            this.ugGroupMembers.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugGroupMembers_InitializeLayout);
            this.ugGroupMembers.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugGroupMembers_AfterSelectChange);
            this.ugGroupMembers.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ugGroupMembers_SelectionDrag);
            this.ugGroupMembers.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.ugGroupMembers_Error);
            this.ugGroupMembers.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ugGroupMembers_DoubleClickRow);
            this.ugGroupMembers.DragDrop += new System.Windows.Forms.DragEventHandler(this.ugGroupMembers_DragDrop);
            this.ugGroupMembers.DragOver += new System.Windows.Forms.DragEventHandler(this.ugGroupMembers_DragOver);
            this.ugGroupMembers.DragLeave += new System.EventHandler(this.ugGroupMembers_DragLeave);
            this.ugGroupMembers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugGroupMembers_KeyDown);
            // 
            // gbxAllUsers
            // 
            this.gbxAllUsers.Controls.Add(this.ugAvailableUsers);
            this.gbxAllUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxAllUsers.Location = new System.Drawing.Point(3, 3);
            this.gbxAllUsers.Name = "gbxAllUsers";
            this.gbxAllUsers.Size = new System.Drawing.Size(327, 208);
            this.gbxAllUsers.TabIndex = 4;
            this.gbxAllUsers.Text = "Available Users";
            // 
            // ugAvailableUsers
            // 
            this.ugAvailableUsers.AllowDrop = true;
            this.ugAvailableUsers.ContextMenuStrip = this.contextMenuStrip3;
            this.ugAvailableUsers.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand2.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
            this.ugAvailableUsers.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ugAvailableUsers.DisplayLayout.MaxColScrollRegions = 1;
            this.ugAvailableUsers.DisplayLayout.MaxRowScrollRegions = 1;
            this.ugAvailableUsers.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugAvailableUsers.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ugAvailableUsers.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugAvailableUsers.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugAvailableUsers.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ugAvailableUsers.DisplayLayout.Override.FilterOperatorDefaultValue = Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue.Contains;
            this.ugAvailableUsers.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            this.ugAvailableUsers.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ugAvailableUsers.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugAvailableUsers.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugAvailableUsers.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugAvailableUsers.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            this.ugAvailableUsers.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugAvailableUsers.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugAvailableUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugAvailableUsers.Location = new System.Drawing.Point(3, 16);
            this.ugAvailableUsers.Name = "ugAvailableUsers";
            this.ugAvailableUsers.Size = new System.Drawing.Size(321, 189);
            this.ugAvailableUsers.TabIndex = 0;
            this.ugAvailableUsers.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugUsers_InitializeLayout);
            this.ugAvailableUsers.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugAllUsers_AfterSelectChange);
            this.ugAvailableUsers.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ugUsers_SelectionDrag);
            this.ugAvailableUsers.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.ugUsers_Error);
            this.ugAvailableUsers.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ugUsers_DoubleClickRow);
            this.ugAvailableUsers.DragDrop += new System.Windows.Forms.DragEventHandler(this.ugUsers_DragDrop);
            this.ugAvailableUsers.DragOver += new System.Windows.Forms.DragEventHandler(this.ugUsers_DragOver);
            this.ugAvailableUsers.DragLeave += new System.EventHandler(this.ugUsers_DragLeave);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.btnRemove);
            this.panel1.Location = new System.Drawing.Point(336, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(34, 77);
            this.panel1.TabIndex = 8;
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.right;
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(31, 23);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.left;
            this.btnRemove.Location = new System.Drawing.Point(3, 32);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(31, 23);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // UserGroupScreen
            // 
            this.AccessibleName = "Studio.UserConfiguration.UserGroups";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            DisplayIndex = 1;
            DisplayName = "User Groups";
            DisplayNameSingular = "User Group";
            GroupName = "User Configuration";
            IconImage = Properties.Resources.users1;
            this.Name = "UserGroupScreen";
            this.Size = new System.Drawing.Size(734, 451);
            this.Load += new System.EventHandler(this.UserGroupScreen_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UserGroupScreen_Layout);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxUserGroups)).EndInit();
            this.gbxUserGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugGroupsList)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxUsersInGroup)).EndInit();
            this.gbxUsersInGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugGroupMembers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllUsers)).EndInit();
            this.gbxAllUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugAvailableUsers)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem deleteStripMenuItem3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.Misc.UltraGroupBox gbxUserGroups;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugGroupsList;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Infragistics.Win.Misc.UltraGroupBox gbxUsersInGroup;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugGroupMembers;
        private Infragistics.Win.Misc.UltraGroupBox gbxAllUsers;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugAvailableUsers;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
    }
}
