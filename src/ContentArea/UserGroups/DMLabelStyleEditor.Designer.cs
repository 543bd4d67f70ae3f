namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserGroups
{
    partial class DMLabelStyleEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbxLabelStyleEditor = new System.Windows.Forms.GroupBox();
            this.tblLayLabelsPropertyList = new System.Windows.Forms.TableLayoutPanel();
            this.gbxLabelStyleEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxLabelStyleEditor
            // 
            this.gbxLabelStyleEditor.Controls.Add(this.tblLayLabelsPropertyList);
            this.gbxLabelStyleEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxLabelStyleEditor.Location = new System.Drawing.Point(0, 0);
            this.gbxLabelStyleEditor.Name = "gbxLabelStyleEditor";
            this.gbxLabelStyleEditor.Size = new System.Drawing.Size(484, 51);
            this.gbxLabelStyleEditor.TabIndex = 6;
            this.gbxLabelStyleEditor.TabStop = false;
            this.gbxLabelStyleEditor.Text = "Datawindow - Data Mapped Labels";
            // 
            // tblLayLabelsPropertyList
            // 
            this.tblLayLabelsPropertyList.ColumnCount = 2;
            this.tblLayLabelsPropertyList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 89.33054F));
            this.tblLayLabelsPropertyList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.66946F));
            this.tblLayLabelsPropertyList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayLabelsPropertyList.Location = new System.Drawing.Point(3, 16);
            this.tblLayLabelsPropertyList.Name = "tblLayLabelsPropertyList";
            this.tblLayLabelsPropertyList.RowCount = 1;
            this.tblLayLabelsPropertyList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayLabelsPropertyList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayLabelsPropertyList.Size = new System.Drawing.Size(478, 32);
            this.tblLayLabelsPropertyList.TabIndex = 1;
            // 
            // DMLabelStyleEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxLabelStyleEditor);
            this.Name = "DMLabelStyleEditor";
            this.Size = new System.Drawing.Size(484, 51);
            this.Load += new System.EventHandler(this.LabelStyleEditor_Load);
            this.gbxLabelStyleEditor.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbxLabelStyleEditor;
        private System.Windows.Forms.TableLayoutPanel tblLayLabelsPropertyList;
    }
}
