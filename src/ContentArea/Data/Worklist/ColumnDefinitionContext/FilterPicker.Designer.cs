namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.Worklist.ColumnDefinitionContext
{
    partial class FilterPicker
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

        #region Windows Form Designer generated code

        /// <remarks>
        /// This NOTE IS REQUIRED BY THE VISUAL STUDIO DESIGNER INITIALIZE COMPONENT ROUTINE.
        /// IT CAN BE MODIFIED USING THE VISUAL STUDIO 2010 DESIGNER.
        /// DO NOT MODIFY THIS FILE USING THE CODE EDITOR.
        /// </remarks>
        private void InitializeComponent()
        {
            this.txtExpression = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ComboSequence = new System.Windows.Forms.NumericUpDown();
            this.RadioExpression = new System.Windows.Forms.RadioButton();
            this.RadioSequence = new System.Windows.Forms.RadioButton();
            this.OK_btn = new System.Windows.Forms.Button();
            this.RadioDontFilter = new System.Windows.Forms.RadioButton();
            this.SequenceIDOperation = new System.Windows.Forms.ComboBox();
            this.FilterStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ComboSequence)).BeginInit();
            this.SuspendLayout();
            // 
            // txtExpression
            // 
            this.txtExpression.Enabled = false;
            this.txtExpression.Location = new System.Drawing.Point(130, 37);
            this.txtExpression.Name = "txtExpression";
            this.txtExpression.Size = new System.Drawing.Size(264, 20);
            this.txtExpression.TabIndex = 0;
            this.txtExpression.TextChanged += new System.EventHandler(this.txtExpression_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(155, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Filter Picker";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ComboSequence
            // 
            this.ComboSequence.Enabled = false;
            this.ComboSequence.Location = new System.Drawing.Point(252, 68);
            this.ComboSequence.Name = "ComboSequence";
            this.ComboSequence.Size = new System.Drawing.Size(62, 20);
            this.ComboSequence.TabIndex = 2;
            this.ComboSequence.Value = decimal.Zero;
            this.ComboSequence.TextChanged += new System.EventHandler(this.ComboSequence_ValueChanged);
            // 
            // RadioExpression
            // 
            this.RadioExpression.AutoSize = true;
            this.RadioExpression.Location = new System.Drawing.Point(5, 35);
            this.RadioExpression.Name = "RadioExpression";
            this.RadioExpression.Size = new System.Drawing.Size(114, 17);
            this.RadioExpression.TabIndex = 3;
            this.RadioExpression.TabStop = true;
            this.RadioExpression.Text = "Filter by expression";
            this.RadioExpression.UseVisualStyleBackColor = true;
            this.RadioExpression.CheckedChanged += new System.EventHandler(this.RadioExpression_CheckedChanged);
            // 
            // RadioSequence
            // 
            this.RadioSequence.AutoSize = true;
            this.RadioSequence.Enabled = false;
            this.RadioSequence.Location = new System.Drawing.Point(5, 67);
            this.RadioSequence.Name = "RadioSequence";
            this.RadioSequence.Size = new System.Drawing.Size(124, 17);
            this.RadioSequence.TabIndex = 4;
            this.RadioSequence.TabStop = true;
            this.RadioSequence.Text = "Filter by SequenceID";
            this.RadioSequence.UseVisualStyleBackColor = true;
            this.RadioSequence.CheckedChanged += new System.EventHandler(this.RadioSequence_CheckedChanged);
            // 
            // OK_btn
            // 
            this.OK_btn.Location = new System.Drawing.Point(158, 114);
            this.OK_btn.Name = "OK_btn";
            this.OK_btn.Size = new System.Drawing.Size(75, 23);
            this.OK_btn.TabIndex = 7;
            this.OK_btn.Text = "OK";
            this.OK_btn.UseVisualStyleBackColor = true;
            this.OK_btn.Click += new System.EventHandler(this.button1_Click);
            // 
            // RadioDontFilter
            // 
            this.RadioDontFilter.AutoSize = true;
            this.RadioDontFilter.Location = new System.Drawing.Point(5, 100);
            this.RadioDontFilter.Name = "RadioDontFilter";
            this.RadioDontFilter.Size = new System.Drawing.Size(73, 17);
            this.RadioDontFilter.TabIndex = 8;
            this.RadioDontFilter.TabStop = true;
            this.RadioDontFilter.Text = "Dont Filter";
            this.RadioDontFilter.UseVisualStyleBackColor = true;
            this.RadioDontFilter.CheckedChanged += new System.EventHandler(this.RadioDontFilter_CheckedChanged);
            // 
            // SequenceIDOperation
            // 
            this.SequenceIDOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SequenceIDOperation.Enabled = false;
            this.SequenceIDOperation.FormattingEnabled = true;
            this.SequenceIDOperation.Items.AddRange(new object[] {
            "GREATER THAN",
            "EQUALS",
            "SMALLER THAN"});
            this.SequenceIDOperation.Location = new System.Drawing.Point(130, 67);
            this.SequenceIDOperation.Name = "SequenceIDOperation";
            this.SequenceIDOperation.Size = new System.Drawing.Size(116, 21);
            this.SequenceIDOperation.TabIndex = 9;
            this.SequenceIDOperation.SelectedIndex = 0;
            this.SequenceIDOperation.SelectedIndexChanged += new System.EventHandler(this.SequenceIDOperation_SelectedIndexChanged);
            // 
            // FilterStatus
            // 
            this.FilterStatus.AutoSize = true;
            this.FilterStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic);
            this.FilterStatus.ForeColor = System.Drawing.Color.SteelBlue;
            this.FilterStatus.Location = new System.Drawing.Point(317, 71);
            this.FilterStatus.Name = "FilterStatus";
            this.FilterStatus.Size = new System.Drawing.Size(0, 15);
            this.FilterStatus.TabIndex = 10;
            // 
            // FilterPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 149);
            this.Controls.Add(this.FilterStatus);
            this.Controls.Add(this.SequenceIDOperation);
            this.Controls.Add(this.RadioDontFilter);
            this.Controls.Add(this.OK_btn);
            this.Controls.Add(this.RadioSequence);
            this.Controls.Add(this.RadioExpression);
            this.Controls.Add(this.ComboSequence);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtExpression);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FilterPicker";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FilterPicker";
            this.Load += new System.EventHandler(this.FilterPicker_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ComboSequence)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtExpression;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown ComboSequence;
        private System.Windows.Forms.RadioButton RadioExpression;
        private System.Windows.Forms.RadioButton RadioSequence;
        private System.Windows.Forms.Button OK_btn;
        private System.Windows.Forms.RadioButton RadioDontFilter;
        private System.Windows.Forms.ComboBox SequenceIDOperation;
        private System.Windows.Forms.Label FilterStatus;
    }
}
