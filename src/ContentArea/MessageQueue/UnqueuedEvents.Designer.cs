namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    partial class UnqueuedEvents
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
            this.ultraGridBagLayoutManager = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportBlobToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ugErrored = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugErrored)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGridBagLayoutManager
            // 
            this.ultraGridBagLayoutManager.ContainerControl = this;
            this.ultraGridBagLayoutManager.ExpandToFitHeight = true;
            this.ultraGridBagLayoutManager.ExpandToFitWidth = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportBlobToFileToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(172, 26);
            // 
            // exportBlobToFileToolStripMenuItem
            // 
            this.exportBlobToFileToolStripMenuItem.Name = "exportBlobToFileToolStripMenuItem";
            this.exportBlobToFileToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.exportBlobToFileToolStripMenuItem.Text = "Export Blob to file...";
            this.exportBlobToFileToolStripMenuItem.Click += new System.EventHandler(this.exportBlobToFileToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ugErrored);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1011, 449);
            this.panel1.TabIndex = 1;
            // 
            // ugErrored
            // 
            this.ugErrored.ContextMenuStrip = this.contextMenuStrip1;
            this.ugErrored.DisplayLayout.GroupByBox.Hidden = true;
            this.ugErrored.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugErrored.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ugErrored.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugErrored.DisplayLayout.Override.FilterOperatorDefaultValue = Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue.StartsWith;
            this.ugErrored.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            this.ugErrored.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ugErrored.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugErrored.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugErrored.Location = new System.Drawing.Point(0, 0);
            this.ugErrored.Name = "ugErrored";
            this.ugErrored.Size = new System.Drawing.Size(1011, 449);
            this.ugErrored.TabIndex = 2;
            this.ugErrored.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugErrored_CellChange);
            this.ugErrored.AfterRowFilterChanged += new Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventHandler(this.ugErrored_AfterRowFilterChanged);
            // 
            // UnqueuedEvents
            // 
            this.AccessibleName = "Studio.Editors.UnqueuedEvents";
            this.AllowNew = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.DisplayName = "Events Manager";
            this.DisplayNameSingular = "Events Manager";
            this.GroupName = "Interfacing";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.dbs;
            this.Name = "UnqueuedEvents";
            this.Size = new System.Drawing.Size(1011, 449);
            this.Suffix = "EM";
            this.Load += new System.EventHandler(this.UnqueuedEvents_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugErrored)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManager;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem exportBlobToFileToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugErrored;
    }
}
