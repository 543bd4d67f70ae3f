namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.EventRegenerator
{
    partial class EventRegenerator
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmsColumnPicker = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.columnPickerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ugbItemsSearch = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlItemsSearch = new System.Windows.Forms.Panel();
            this.lblDateCriteria = new System.Windows.Forms.Label();
            this.cbxDateCriteria = new System.Windows.Forms.ComboBox();
            this.ugbExtraFilters = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlSearchArea = new System.Windows.Forms.Panel();
            this.btnResetFilter = new System.Windows.Forms.Button();
            this.searchBtn = new System.Windows.Forms.Button();
            this.grdFilterValues = new System.Windows.Forms.DataGridView();
            this.Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnFromCSVFile = new System.Windows.Forms.Button();
            this.extraFilterValue = new System.Windows.Forms.TextBox();
            this.addFilterBtn = new System.Windows.Forms.Button();
            this.lblExtraFilterValue = new System.Windows.Forms.Label();
            this.lblColumn = new System.Windows.Forms.Label();
            this.cbxColumnFilter = new System.Windows.Forms.ComboBox();
            this.lblToDate = new System.Windows.Forms.Label();
            this.toDate = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.VelnetoDateTimePicker();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.fromDate = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.VelnetoDateTimePicker();
            this.ugbGridResults = new Infragistics.Win.Misc.UltraGroupBox();
            this.panelResultEvents = new System.Windows.Forms.Panel();
            this.lblRowCount = new System.Windows.Forms.Label();
            this.btnRegenerate = new System.Windows.Forms.Button();
            this.btnCheckAll = new System.Windows.Forms.Button();
            this.btnUncheckAll = new System.Windows.Forms.Button();
            this.gridEvents = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cmsColumnPicker.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbItemsSearch)).BeginInit();
            this.ugbItemsSearch.SuspendLayout();
            this.pnlItemsSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbExtraFilters)).BeginInit();
            this.ugbExtraFilters.SuspendLayout();
            this.pnlSearchArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFilterValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbGridResults)).BeginInit();
            this.ugbGridResults.SuspendLayout();
            this.panelResultEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEvents)).BeginInit();
            this.SuspendLayout();
            // 
            // cmsColumnPicker
            // 
            this.cmsColumnPicker.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.columnPickerMenuItem,
            this.exportToExcelToolStripMenuItem});
            this.cmsColumnPicker.Name = "cmsColumnPicker";
            this.cmsColumnPicker.Size = new System.Drawing.Size(162, 48);
            // 
            // columnPickerMenuItem
            // 
            this.columnPickerMenuItem.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.TableSelectColumn;
            this.columnPickerMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.columnPickerMenuItem.Name = "columnPickerMenuItem";
            this.columnPickerMenuItem.Size = new System.Drawing.Size(161, 22);
            this.columnPickerMenuItem.Text = "Column Picker...";
            this.columnPickerMenuItem.Click += new System.EventHandler(this.columnPickerMenuItem_Click);
            // 
            // exportToExcelToolStripMenuItem
            // 
            this.exportToExcelToolStripMenuItem.Name = "exportToExcelToolStripMenuItem";
            this.exportToExcelToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.exportToExcelToolStripMenuItem.Text = "Export to Excel";
            this.exportToExcelToolStripMenuItem.Click += new System.EventHandler(this.exportToExcelToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ugbItemsSearch);
            this.splitContainer1.Panel1MinSize = 340;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ugbGridResults);
            this.splitContainer1.Size = new System.Drawing.Size(1014, 458);
            this.splitContainer1.SplitterDistance = 342;
            this.splitContainer1.TabIndex = 6;
            // 
            // ugbItemsSearch
            // 
            this.ugbItemsSearch.AccessibleName = "JustTranslate";
            this.ugbItemsSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugbItemsSearch.Controls.Add(this.pnlItemsSearch);
            this.ugbItemsSearch.Location = new System.Drawing.Point(3, 14);
            this.ugbItemsSearch.Name = "ugbItemsSearch";
            this.ugbItemsSearch.Size = new System.Drawing.Size(326, 433);
            this.ugbItemsSearch.TabIndex = 12;
            this.ugbItemsSearch.Text = "Items Search";
            // 
            // pnlItemsSearch
            // 
            this.pnlItemsSearch.Controls.Add(this.lblDateCriteria);
            this.pnlItemsSearch.Controls.Add(this.cbxDateCriteria);
            this.pnlItemsSearch.Controls.Add(this.ugbExtraFilters);
            this.pnlItemsSearch.Controls.Add(this.lblToDate);
            this.pnlItemsSearch.Controls.Add(this.toDate);
            this.pnlItemsSearch.Controls.Add(this.lblFromDate);
            this.pnlItemsSearch.Controls.Add(this.fromDate);
            this.pnlItemsSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemsSearch.Location = new System.Drawing.Point(3, 16);
            this.pnlItemsSearch.Name = "pnlItemsSearch";
            this.pnlItemsSearch.Size = new System.Drawing.Size(320, 414);
            this.pnlItemsSearch.TabIndex = 11;
            // 
            // lblDateCriteria
            // 
            this.lblDateCriteria.AccessibleName = "JustTranslate";
            this.lblDateCriteria.AutoSize = true;
            this.lblDateCriteria.Location = new System.Drawing.Point(12, 10);
            this.lblDateCriteria.Name = "lblDateCriteria";
            this.lblDateCriteria.Size = new System.Drawing.Size(74, 13);
            this.lblDateCriteria.TabIndex = 14;
            this.lblDateCriteria.Text = "Date Criterion:";
            // 
            // cbxDateCriteria
            // 
            this.cbxDateCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxDateCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDateCriteria.FormattingEnabled = true;
            this.cbxDateCriteria.Location = new System.Drawing.Point(96, 7);
            this.cbxDateCriteria.Name = "cbxDateCriteria";
            this.cbxDateCriteria.Size = new System.Drawing.Size(211, 21);
            this.cbxDateCriteria.TabIndex = 13;
            this.cbxDateCriteria.SelectedIndexChanged += new System.EventHandler(this.cbxDateCriteria_SelectedIndexChanged);
            // 
            // ugbExtraFilters
            // 
            this.ugbExtraFilters.AccessibleName = "JustTranslate";
            this.ugbExtraFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugbExtraFilters.Controls.Add(this.pnlSearchArea);
            this.ugbExtraFilters.Location = new System.Drawing.Point(3, 86);
            this.ugbExtraFilters.Name = "ugbExtraFilters";
            this.ugbExtraFilters.Size = new System.Drawing.Size(304, 325);
            this.ugbExtraFilters.TabIndex = 12;
            this.ugbExtraFilters.Text = "Extra Filters";
            // 
            // pnlSearchArea
            // 
            this.pnlSearchArea.Controls.Add(this.btnResetFilter);
            this.pnlSearchArea.Controls.Add(this.searchBtn);
            this.pnlSearchArea.Controls.Add(this.grdFilterValues);
            this.pnlSearchArea.Controls.Add(this.btnFromCSVFile);
            this.pnlSearchArea.Controls.Add(this.extraFilterValue);
            this.pnlSearchArea.Controls.Add(this.addFilterBtn);
            this.pnlSearchArea.Controls.Add(this.lblExtraFilterValue);
            this.pnlSearchArea.Controls.Add(this.lblColumn);
            this.pnlSearchArea.Controls.Add(this.cbxColumnFilter);
            this.pnlSearchArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSearchArea.Location = new System.Drawing.Point(3, 16);
            this.pnlSearchArea.Name = "pnlSearchArea";
            this.pnlSearchArea.Size = new System.Drawing.Size(298, 306);
            this.pnlSearchArea.TabIndex = 11;
            // 
            // btnResetFilter
            // 
            this.btnResetFilter.AccessibleName = "JustTranslate";
            this.btnResetFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetFilter.Location = new System.Drawing.Point(203, 103);
            this.btnResetFilter.Name = "btnResetFilter";
            this.btnResetFilter.Size = new System.Drawing.Size(92, 23);
            this.btnResetFilter.TabIndex = 14;
            this.btnResetFilter.Text = "Delete Filter";
            this.btnResetFilter.UseVisualStyleBackColor = true;
            this.btnResetFilter.Click += new System.EventHandler(this.btnResetFilter_Click);
            // 
            // searchBtn
            // 
            this.searchBtn.AccessibleName = "JustTranslate";
            this.searchBtn.Enabled = false;
            this.searchBtn.Location = new System.Drawing.Point(8, 261);
            this.searchBtn.Name = "searchBtn";
            this.searchBtn.Size = new System.Drawing.Size(75, 23);
            this.searchBtn.TabIndex = 13;
            this.searchBtn.Text = "Search";
            this.searchBtn.UseVisualStyleBackColor = true;
            this.searchBtn.Click += new System.EventHandler(this.searchBtn_Click);
            // 
            // grdFilterValues
            // 
            this.grdFilterValues.AllowUserToAddRows = false;
            this.grdFilterValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdFilterValues.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdFilterValues.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdFilterValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdFilterValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column,
            this.Value,
            this.Type});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdFilterValues.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdFilterValues.Location = new System.Drawing.Point(8, 132);
            this.grdFilterValues.Name = "grdFilterValues";
            this.grdFilterValues.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdFilterValues.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdFilterValues.RowHeadersVisible = false;
            this.grdFilterValues.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.grdFilterValues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdFilterValues.Size = new System.Drawing.Size(287, 123);
            this.grdFilterValues.TabIndex = 12;
            // 
            // Column
            // 
            this.Column.HeaderText = "Column";
            this.Column.Name = "Column";
            this.Column.ReadOnly = true;
            // 
            // Value
            // 
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            // 
            // Type
            // 
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            this.Type.Visible = false;
            // 
            // btnFromCSVFile
            // 
            this.btnFromCSVFile.AccessibleName = "JustTranslate";
            this.btnFromCSVFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFromCSVFile.Location = new System.Drawing.Point(192, 70);
            this.btnFromCSVFile.Name = "btnFromCSVFile";
            this.btnFromCSVFile.Size = new System.Drawing.Size(103, 23);
            this.btnFromCSVFile.TabIndex = 11;
            this.btnFromCSVFile.Text = "From CSV File...";
            this.btnFromCSVFile.UseVisualStyleBackColor = true;
            this.btnFromCSVFile.Click += new System.EventHandler(this.fromCSVFile_Click);
            // 
            // extraFilterValue
            // 
            this.extraFilterValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.extraFilterValue.Location = new System.Drawing.Point(8, 70);
            this.extraFilterValue.Name = "extraFilterValue";
            this.extraFilterValue.Size = new System.Drawing.Size(178, 20);
            this.extraFilterValue.TabIndex = 10;
            // 
            // addFilterBtn
            // 
            this.addFilterBtn.AccessibleName = "JustTranslate";
            this.addFilterBtn.Location = new System.Drawing.Point(8, 103);
            this.addFilterBtn.Name = "addFilterBtn";
            this.addFilterBtn.Size = new System.Drawing.Size(92, 23);
            this.addFilterBtn.TabIndex = 9;
            this.addFilterBtn.Text = "Add Filter";
            this.addFilterBtn.UseVisualStyleBackColor = true;
            this.addFilterBtn.Click += new System.EventHandler(this.addFilterBtn_Click);
            // 
            // lblExtraFilterValue
            // 
            this.lblExtraFilterValue.AccessibleName = "JustTranslate";
            this.lblExtraFilterValue.AutoSize = true;
            this.lblExtraFilterValue.Location = new System.Drawing.Point(5, 53);
            this.lblExtraFilterValue.Name = "lblExtraFilterValue";
            this.lblExtraFilterValue.Size = new System.Drawing.Size(89, 13);
            this.lblExtraFilterValue.TabIndex = 6;
            this.lblExtraFilterValue.Text = "Extra Filter Value:";
            // 
            // lblColumn
            // 
            this.lblColumn.AccessibleName = "JustTranslate";
            this.lblColumn.AutoSize = true;
            this.lblColumn.Location = new System.Drawing.Point(6, 9);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(45, 13);
            this.lblColumn.TabIndex = 4;
            this.lblColumn.Text = "Column:";
            // 
            // cbxColumnFilter
            // 
            this.cbxColumnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxColumnFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxColumnFilter.FormattingEnabled = true;
            this.cbxColumnFilter.Location = new System.Drawing.Point(8, 25);
            this.cbxColumnFilter.Name = "cbxColumnFilter";
            this.cbxColumnFilter.Size = new System.Drawing.Size(287, 21);
            this.cbxColumnFilter.TabIndex = 5;
            // 
            // lblToDate
            // 
            this.lblToDate.AccessibleName = "JustTranslate";
            this.lblToDate.AutoSize = true;
            this.lblToDate.Location = new System.Drawing.Point(11, 62);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new System.Drawing.Size(49, 13);
            this.lblToDate.TabIndex = 3;
            this.lblToDate.Text = "To Date:";
            // 
            // toDate
            // 
            this.toDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toDate.Location = new System.Drawing.Point(96, 60);
            this.toDate.Name = "toDate";
            this.toDate.Size = new System.Drawing.Size(211, 20);
            this.toDate.TabIndex = 2;
            this.toDate.ValueChanged += new System.EventHandler(this.date_ValueChanged);
            // 
            // lblFromDate
            // 
            this.lblFromDate.AccessibleName = "JustTranslate";
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.Location = new System.Drawing.Point(11, 36);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(59, 13);
            this.lblFromDate.TabIndex = 1;
            this.lblFromDate.Text = "From Date:";
            // 
            // fromDate
            // 
            this.fromDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fromDate.Location = new System.Drawing.Point(96, 34);
            this.fromDate.Name = "fromDate";
            this.fromDate.Size = new System.Drawing.Size(211, 20);
            this.fromDate.TabIndex = 0;
            this.fromDate.ValueChanged += new System.EventHandler(this.date_ValueChanged);
            // 
            // ugbGridResults
            // 
            this.ugbGridResults.AccessibleName = "JustTranslate";
            this.ugbGridResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugbGridResults.Controls.Add(this.panelResultEvents);
            this.ugbGridResults.Location = new System.Drawing.Point(3, 14);
            this.ugbGridResults.Name = "ugbGridResults";
            this.ugbGridResults.Size = new System.Drawing.Size(662, 433);
            this.ugbGridResults.TabIndex = 5;
            this.ugbGridResults.Text = "Items Found";
            // 
            // panelResultEvents
            // 
            this.panelResultEvents.Controls.Add(this.lblRowCount);
            this.panelResultEvents.Controls.Add(this.btnRegenerate);
            this.panelResultEvents.Controls.Add(this.btnCheckAll);
            this.panelResultEvents.Controls.Add(this.btnUncheckAll);
            this.panelResultEvents.Controls.Add(this.gridEvents);
            this.panelResultEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResultEvents.Location = new System.Drawing.Point(3, 16);
            this.panelResultEvents.Name = "panelResultEvents";
            this.panelResultEvents.Size = new System.Drawing.Size(656, 414);
            this.panelResultEvents.TabIndex = 11;
            // 
            // lblRowCount
            // 
            this.lblRowCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRowCount.AutoSize = true;
            this.lblRowCount.Location = new System.Drawing.Point(592, 378);
            this.lblRowCount.Name = "lblRowCount";
            this.lblRowCount.Size = new System.Drawing.Size(43, 13);
            this.lblRowCount.TabIndex = 4;
            this.lblRowCount.Text = "0 Rows";
            // 
            // btnRegenerate
            // 
            this.btnRegenerate.AccessibleName = "Studio.Interfacing.EventRegenerator.Regenerate";
            this.btnRegenerate.Location = new System.Drawing.Point(165, 373);
            this.btnRegenerate.Name = "btnRegenerate";
            this.btnRegenerate.Size = new System.Drawing.Size(75, 23);
            this.btnRegenerate.TabIndex = 3;
            this.btnRegenerate.Text = "Regenerate";
            this.btnRegenerate.UseVisualStyleBackColor = true;
            this.btnRegenerate.Click += new System.EventHandler(this.btnRegenerate_Click);
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.AccessibleName = "JustTranslate";
            this.btnCheckAll.Location = new System.Drawing.Point(3, 373);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(75, 23);
            this.btnCheckAll.TabIndex = 1;
            this.btnCheckAll.Text = "Check All";
            this.btnCheckAll.UseVisualStyleBackColor = true;
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // btnUncheckAll
            // 
            this.btnUncheckAll.AccessibleName = "JustTranslate";
            this.btnUncheckAll.Location = new System.Drawing.Point(84, 373);
            this.btnUncheckAll.Name = "btnUncheckAll";
            this.btnUncheckAll.Size = new System.Drawing.Size(75, 23);
            this.btnUncheckAll.TabIndex = 2;
            this.btnUncheckAll.Text = "Uncheck All";
            this.btnUncheckAll.UseVisualStyleBackColor = true;
            this.btnUncheckAll.Click += new System.EventHandler(this.btnUncheckAll_Click);
            // 
            // gridEvents
            // 
            this.gridEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridEvents.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridEvents.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.gridEvents.DisplayLayout.ColumnChooserEnabled = Infragistics.Win.DefaultableBoolean.True;
            this.gridEvents.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridEvents.DisplayLayout.GroupByBox.Hidden = true;
            this.gridEvents.DisplayLayout.MaxColScrollRegions = 1;
            this.gridEvents.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridEvents.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.gridEvents.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.gridEvents.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.gridEvents.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridEvents.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridEvents.DisplayLayout.Override.CellPadding = 0;
            this.gridEvents.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            this.gridEvents.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridEvents.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.gridEvents.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButtonFixedSize;
            this.gridEvents.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.gridEvents.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridEvents.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridEvents.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.gridEvents.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridEvents.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridEvents.Location = new System.Drawing.Point(5, 13);
            this.gridEvents.Name = "gridEvents";
            this.gridEvents.Size = new System.Drawing.Size(648, 344);
            this.gridEvents.TabIndex = 0;
            this.gridEvents.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridQueueEvents_InitializeLayout);
            this.gridEvents.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridEvents_AfterCellListCloseUp);
            this.gridEvents.BeforeCellListDropDown += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.gridEvents_BeforeCellListDropDown);
            this.gridEvents.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridQueueEvents_MouseUp);
            // 
            // EventRegenerator
            // 
            this.AccessibleName = "Studio.Interfacing.EventRegenerator";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.splitContainer1);
            this.DisplayName = "Event Regenerator";
            this.DisplayNameSingular = "Event Regenerator";
            this.GroupName = "Interfacing";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Recycle;
            this.Name = "EventRegenerator";
            this.ShowCloseOnly = true;
            this.Size = new System.Drawing.Size(1020, 479);
            this.Suffix = "ER";
            this.Load += new System.EventHandler(this.EventRegenerator_Load);
            this.cmsColumnPicker.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbItemsSearch)).EndInit();
            this.ugbItemsSearch.ResumeLayout(false);
            this.pnlItemsSearch.ResumeLayout(false);
            this.pnlItemsSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbExtraFilters)).EndInit();
            this.ugbExtraFilters.ResumeLayout(false);
            this.pnlSearchArea.ResumeLayout(false);
            this.pnlSearchArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFilterValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbGridResults)).EndInit();
            this.ugbGridResults.ResumeLayout(false);
            this.panelResultEvents.ResumeLayout(false);
            this.panelResultEvents.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEvents)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid gridEvents;
        private Infragistics.Win.Misc.UltraGroupBox ugbGridResults;
        private System.Windows.Forms.Panel panelResultEvents;
        private System.Windows.Forms.ContextMenuStrip cmsColumnPicker;
        private System.Windows.Forms.ToolStripMenuItem columnPickerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToExcelToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.Misc.UltraGroupBox ugbItemsSearch;
        private System.Windows.Forms.Panel pnlItemsSearch;
        private System.Windows.Forms.Label lblColumn;
        private System.Windows.Forms.Label lblToDate;
        private DataWindowBase.CustomControls.VelnetoDateTimePicker toDate;
        private System.Windows.Forms.Label lblFromDate;
        private DataWindowBase.CustomControls.VelnetoDateTimePicker fromDate;
        private System.Windows.Forms.ComboBox cbxColumnFilter;
        private Infragistics.Win.Misc.UltraGroupBox ugbExtraFilters;
        private System.Windows.Forms.Panel pnlSearchArea;
        private System.Windows.Forms.Label lblExtraFilterValue;
        private System.Windows.Forms.Button addFilterBtn;
        private System.Windows.Forms.Label lblDateCriteria;
        private System.Windows.Forms.ComboBox cbxDateCriteria;
        private System.Windows.Forms.Button btnFromCSVFile;
        private System.Windows.Forms.TextBox extraFilterValue;
        private System.Windows.Forms.DataGridView grdFilterValues;
        private System.Windows.Forms.Button searchBtn;
        private System.Windows.Forms.Button btnResetFilter;
        private System.Windows.Forms.Button btnUncheckAll;
        private System.Windows.Forms.Button btnCheckAll;
        private System.Windows.Forms.Button btnRegenerate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.Label lblRowCount;


    }
}
