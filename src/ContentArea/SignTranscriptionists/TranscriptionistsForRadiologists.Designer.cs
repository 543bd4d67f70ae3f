namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SignTranscriptionists
{
    partial class TranscriptionistsForRadiologists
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.SeriesSplitter = new System.Windows.Forms.SplitContainer();
            this.gbxAllTranscriptionists = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugridTranscriptionists = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gbxAllRadiologists = new Infragistics.Win.Misc.UltraGroupBox();
            this.mltselPicRadiologists = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.MultiselectionPicker();
            this.SeriesSplitter.Panel1.SuspendLayout();
            this.SeriesSplitter.Panel2.SuspendLayout();
            this.SeriesSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllTranscriptionists)).BeginInit();
            this.gbxAllTranscriptionists.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugridTranscriptionists)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllRadiologists)).BeginInit();
            this.gbxAllRadiologists.SuspendLayout();
            this.SuspendLayout();
            // 
            // SeriesSplitter
            // 
            this.SeriesSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SeriesSplitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SeriesSplitter.Location = new System.Drawing.Point(3, 0);
            this.SeriesSplitter.Name = "SeriesSplitter";
            this.SeriesSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SeriesSplitter.Panel1
            // 
            this.SeriesSplitter.Panel1.Controls.Add(this.gbxAllTranscriptionists);
            this.SeriesSplitter.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SeriesSplitter.Panel1MinSize = 200;
            // 
            // SeriesSplitter.Panel2
            // 
            this.SeriesSplitter.Panel2.Controls.Add(this.gbxAllRadiologists);
            this.SeriesSplitter.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SeriesSplitter.Panel2MinSize = 100;
            this.SeriesSplitter.Size = new System.Drawing.Size(772, 564);
            this.SeriesSplitter.SplitterDistance = 327;
            this.SeriesSplitter.TabIndex = 9;
            // 
            // gbxAllTranscriptionists
            // 
            this.gbxAllTranscriptionists.Controls.Add(this.ugridTranscriptionists);
            this.gbxAllTranscriptionists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxAllTranscriptionists.Location = new System.Drawing.Point(0, 0);
            this.gbxAllTranscriptionists.Name = "gbxAll1Transcriptionists";
            this.gbxAllTranscriptionists.Size = new System.Drawing.Size(768, 323);
            this.gbxAllTranscriptionists.TabIndex = 2;
            // 
            // ugridTranscriptionists
            // 
            this.ugridTranscriptionists.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugridTranscriptionists.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugridTranscriptionists.DisplayLayout.GroupByBox.Hidden = true;
            this.ugridTranscriptionists.DisplayLayout.MaxColScrollRegions = 1;
            this.ugridTranscriptionists.DisplayLayout.MaxRowScrollRegions = 1;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugridTranscriptionists.DisplayLayout.Override.ActiveCellAppearance = appearance1;
            appearance2.BackColor = System.Drawing.SystemColors.Highlight;
            appearance2.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugridTranscriptionists.DisplayLayout.Override.ActiveRowAppearance = appearance2;
            this.ugridTranscriptionists.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ugridTranscriptionists.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugridTranscriptionists.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.ugridTranscriptionists.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnDisplay;
            this.ugridTranscriptionists.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugridTranscriptionists.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugridTranscriptionists.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugridTranscriptionists.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugridTranscriptionists.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
            this.ugridTranscriptionists.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            this.ugridTranscriptionists.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            this.ugridTranscriptionists.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Horizontal;
            this.ugridTranscriptionists.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugridTranscriptionists.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugridTranscriptionists.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ugridTranscriptionists.Location = new System.Drawing.Point(6, 19);
            this.ugridTranscriptionists.Name = "ugrid1Transcriptionists";
            this.ugridTranscriptionists.Size = new System.Drawing.Size(756, 298);
            this.ugridTranscriptionists.TabIndex = 5;
            // 
            // gbxAllRadiologists
            // 
            this.gbxAllRadiologists.Controls.Add(this.mltselPicRadiologists);
            this.gbxAllRadiologists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxAllRadiologists.Location = new System.Drawing.Point(0, 0);
            this.gbxAllRadiologists.Name = "gbxAll1Radiologists";
            this.gbxAllRadiologists.Size = new System.Drawing.Size(768, 229);
            this.gbxAllRadiologists.TabIndex = 5;
            // 
            // mltselPicRadiologists
            // 
            this.mltselPicRadiologists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mltselPicRadiologists.Location = new System.Drawing.Point(3, 16);
            this.mltselPicRadiologists.Name = "mltselPicRadiologists";
            this.mltselPicRadiologists.Size = new System.Drawing.Size(762, 210);
            this.mltselPicRadiologists.TabIndex = 67;
            // 
            // TranscriptionistsForRadiologists
            // 
            this.AccessibleName = "Studio.UserConfiguration.TranscriptionistsForRadiologist";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SeriesSplitter);
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Refresh;
            this.Name = "TranscriptionistsForRadiologists";
            this.Size = new System.Drawing.Size(778, 567);
            this.Load += new System.EventHandler(this.TranscriptionistsForRadiologists_Load);
            this.SeriesSplitter.Panel1.ResumeLayout(false);
            this.SeriesSplitter.Panel2.ResumeLayout(false);
            this.SeriesSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllTranscriptionists)).EndInit();
            this.gbxAllTranscriptionists.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugridTranscriptionists)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllRadiologists)).EndInit();
            this.gbxAllRadiologists.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion 
         
        private System.Windows.Forms.SplitContainer SeriesSplitter;
        private Infragistics.Win.Misc.UltraGroupBox gbxAllTranscriptionists;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugridTranscriptionists;
        private Infragistics.Win.Misc.UltraGroupBox gbxAllRadiologists;
        private DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.MultiselectionPicker mltselPicRadiologists;

    }
}
