namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Prototyping
{
    partial class ReportTemplateEditor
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportTemplateEditor));
            this.cbxDWContainers = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnJumpPoints = new System.Windows.Forms.Button();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbxDWContainers
            // 
            this.cbxDWContainers.FormattingEnabled = true;
            this.cbxDWContainers.Location = new System.Drawing.Point(129, 2);
            this.cbxDWContainers.Name = "cbxDWContainers";
            this.cbxDWContainers.Size = new System.Drawing.Size(205, 21);
            this.cbxDWContainers.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Data Window Container:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnJumpPoints);
            this.panel1.Controls.Add(this.txtDescription);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cbxDWContainers);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(691, 61);
            this.panel1.TabIndex = 5;
            // 
            // btnJumpPoints
            // 
            this.btnJumpPoints.AccessibleName = "Studio.Configuration.Reporting.ReportTemplates.JumpPoints";
            this.btnJumpPoints.Location = new System.Drawing.Point(6, 35);
            this.btnJumpPoints.Name = "btnJumpPoints";
            this.btnJumpPoints.Size = new System.Drawing.Size(75, 23);
            this.btnJumpPoints.TabIndex = 4;
            this.btnJumpPoints.Text = "Jump Points";
            this.btnJumpPoints.UseVisualStyleBackColor = true;
            this.btnJumpPoints.Click += new System.EventHandler(this.btnJumpPoints_Click);
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(412, 2);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(270, 34);
            this.txtDescription.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(347, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Description:";
            // 
            // ReportTemplateEditor
            // 
            this.AccessibleName = "Studio.Configuration.Reporting.ReportTemplates.OpenForm";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.DisplayName = "Report Templates";
            this.DisplayNameSingular = "Report Template";
            this.GroupName = "HIDE";
            this.IconImage = ((System.Drawing.Image)(resources.GetObject("$this.IconImage")));
            this.Name = "ReportTemplateEditor";
            this.NewNameMask = "<CCCCCCCCCCCCCCCCCCCCCCCCCCCCCC";
            this.ShowInSolutionExplorer = true;
            this.Size = new System.Drawing.Size(691, 463);
            this.Suffix = "Template";
            this.Leave += new System.EventHandler(this.ReportTemplateEditor_Leave);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox cbxDWContainers;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnJumpPoints;
    }
}
