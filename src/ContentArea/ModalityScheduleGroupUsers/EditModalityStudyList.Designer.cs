using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ModalityScheduleGroupUsers
{
    partial class EditModalityStudyList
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
            Velneto.RISr2.Logging.Logger.Log(101207);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAddSelected = new System.Windows.Forms.Button();
            this.btnRemoveSelected = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lstUnassignedStudies = new System.Windows.Forms.ListBox();
            this.lstAssignedStudies = new System.Windows.Forms.ListBox();
            this.cmbModality = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.cmbScheduleTemplate = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.lblModality = new System.Windows.Forms.Label();
            this.lblSchedTemplate = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.btnAddAll = new System.Windows.Forms.Button();
            this.numericPriority = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericPriority)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(456, 390);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(375, 390);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAddSelected
            // 
            this.btnAddSelected.Image = Resources.right;
            this.btnAddSelected.Location = new System.Drawing.Point(257, 183);
            this.btnAddSelected.Name = "btnAddSelected";
            this.btnAddSelected.Size = new System.Drawing.Size(32, 23);
            this.btnAddSelected.TabIndex = 4;
            this.btnAddSelected.UseVisualStyleBackColor = true;
            this.btnAddSelected.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemoveSelected
            // 
            this.btnRemoveSelected.Image = Resources.left;
            this.btnRemoveSelected.Location = new System.Drawing.Point(257, 251);
            this.btnRemoveSelected.Name = "btnRemoveSelected";
            this.btnRemoveSelected.Size = new System.Drawing.Size(32, 23);
            this.btnRemoveSelected.TabIndex = 7;
            this.btnRemoveSelected.UseVisualStyleBackColor = true;
            this.btnRemoveSelected.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Available Studies";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(294, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Assigned Studies";
            // 
            // lstUnassignedStudies
            // 
            this.lstUnassignedStudies.FormattingEnabled = true;
            this.lstUnassignedStudies.Location = new System.Drawing.Point(12, 119);
            this.lstUnassignedStudies.Name = "lstUnassignedStudies";
            this.lstUnassignedStudies.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstUnassignedStudies.Size = new System.Drawing.Size(234, 251);
            this.lstUnassignedStudies.Sorted = true;
            this.lstUnassignedStudies.TabIndex = 3;
            this.lstUnassignedStudies.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstUnassignedStudies_MouseDoubleClick);
            // 
            // lstAssignedStudies
            // 
            this.lstAssignedStudies.FormattingEnabled = true;
            this.lstAssignedStudies.Location = new System.Drawing.Point(297, 119);
            this.lstAssignedStudies.Name = "lstAssignedStudies";
            this.lstAssignedStudies.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAssignedStudies.Size = new System.Drawing.Size(234, 251);
            this.lstAssignedStudies.TabIndex = 6;
            this.lstAssignedStudies.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstAssignedStudies_MouseDoubleClick);
            // 
            // cmbModality
            // 
            this.cmbModality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModality.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbModality.FormattingEnabled = true;
            this.cmbModality.Location = new System.Drawing.Point(136, 14);
            this.cmbModality.Name = "cmbModality";
            this.cmbModality.Size = new System.Drawing.Size(246, 21);
            this.cmbModality.TabIndex = 0;
            // 
            // cmbScheduleTemplate
            // 
            this.cmbScheduleTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScheduleTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbScheduleTemplate.FormattingEnabled = true;
            this.cmbScheduleTemplate.Location = new System.Drawing.Point(136, 41);
            this.cmbScheduleTemplate.Name = "cmbScheduleTemplate";
            this.cmbScheduleTemplate.Size = new System.Drawing.Size(246, 21);
            this.cmbScheduleTemplate.TabIndex = 1;
            // 
            // lblModality
            // 
            this.lblModality.Location = new System.Drawing.Point(12, 17);
            this.lblModality.Name = "lblModality";
            this.lblModality.Size = new System.Drawing.Size(118, 13);
            this.lblModality.TabIndex = 22;
            this.lblModality.Text = "Modality";
            this.lblModality.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblModality.Click += new System.EventHandler(this.lblModality_Click);
            // 
            // lblSchedTemplate
            // 
            this.lblSchedTemplate.Location = new System.Drawing.Point(12, 44);
            this.lblSchedTemplate.Name = "lblSchedTemplate";
            this.lblSchedTemplate.Size = new System.Drawing.Size(118, 13);
            this.lblSchedTemplate.TabIndex = 23;
            this.lblSchedTemplate.Text = "Schedule Template";
            this.lblSchedTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSchedTemplate.Click += new System.EventHandler(this.lblSchedTemplate_Click);
            // 
            // lblPriority
            // 
            this.lblPriority.Location = new System.Drawing.Point(12, 70);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(118, 13);
            this.lblPriority.TabIndex = 24;
            this.lblPriority.Text = "Priority";
            this.lblPriority.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Image = Resources.doubleleft;
            this.btnRemoveAll.Location = new System.Drawing.Point(257, 280);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(32, 23);
            this.btnRemoveAll.TabIndex = 8;
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveSelected_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Image = Resources.doubleright;
            this.btnAddAll.Location = new System.Drawing.Point(257, 207);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(32, 23);
            this.btnAddAll.TabIndex = 5;
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // numericPriority
            // 
            this.numericPriority.Location = new System.Drawing.Point(136, 68);
            this.numericPriority.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numericPriority.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericPriority.Name = "numericPriority";
            this.numericPriority.Size = new System.Drawing.Size(52, 20);
            this.numericPriority.TabIndex = 2;
            this.numericPriority.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // EditModalityStudyList
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(543, 425);
            this.Controls.Add(this.numericPriority);
            this.Controls.Add(this.btnAddAll);
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this.lblPriority);
            this.Controls.Add(this.lblSchedTemplate);
            this.Controls.Add(this.lblModality);
            this.Controls.Add(this.cmbScheduleTemplate);
            this.Controls.Add(this.cmbModality);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAddSelected);
            this.Controls.Add(this.btnRemoveSelected);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstUnassignedStudies);
            this.Controls.Add(this.lstAssignedStudies);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditModalityStudyList";
            this.Text = "Relate Studies & Templates to Modality";
            this.Load += new System.EventHandler(this.EditModalityStudyList_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.EditModalityStudyList_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.numericPriority)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAddSelected;
        private System.Windows.Forms.Button btnRemoveSelected;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstUnassignedStudies;
        public System.Windows.Forms.ListBox lstAssignedStudies;
        private System.Windows.Forms.Label lblModality;
        private System.Windows.Forms.Label lblSchedTemplate;
        private System.Windows.Forms.Label lblPriority;
        public Combobox cmbModality;
        public Combobox cmbScheduleTemplate;
        private System.Windows.Forms.Button btnRemoveAll;
        private System.Windows.Forms.Button btnAddAll;
        public System.Windows.Forms.NumericUpDown numericPriority;
    }
}
