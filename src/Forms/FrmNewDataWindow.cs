/*
 * Shows a modal dialog that asks for a new component's name and enables OK only while the typed
 * name passes a chain of checks. Callers set the public fields before the form loads: the caption
 * word, the mask, an optional list of choices and the names already taken. On Load, a non-null
 * list of choices swaps the masked text box for a combo box, and `input` then points to whichever
 * control is live. Every text change, and every combo selection, reruns the validation. Closing is
 * blocked while the chosen name is already listed in CurrentModalities, unless Cancel was pressed.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
	/// <summary>
	/// Dialog that asks for the name of a new component.
	/// </summary>
	public class FrmNewDataWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Default pattern, matched case-insensitively: the name must start with a letter or
        /// underscore, and the rest may use only the characters in the second class.
        /// </summary>
        private string strValidationRegex = @"^([_a-z][\w-\.]*)$";
        public string NameValidationRegex
        {
            get 
            { 
                return strValidationRegex; 
            }
            set
            {
                this.strValidationRegex = value;
            }
        }
        /// <summary>
        /// Strips every '&amp;' first when AcceptsAmpersands is set, so "A&amp;B" is tested as
        /// "AB". The regex is rebuilt with IgnoreCase on each call, so [_a-z] also accepts capital
        /// letters.
        /// </summary>
        public bool isValidClassname(string strClassname)
        {
            string testObj = strClassname;

            if (this.AcceptsAmpersands)
            {
                while (testObj.Contains("&"))
                {
                    testObj = testObj.Replace("&", "");
                }
            }

            System.Text.RegularExpressions.Regex myRegex =
                new System.Text.RegularExpressions.Regex(this.strValidationRegex,
                RegexOptions.IgnoreCase);

            return myRegex.IsMatch(testObj);
        }

        /// <summary>
        /// When false, a combo built on Load becomes DropDownList, so only listed values can be
        /// chosen; the constructor sets it to true.
        /// </summary>
        public bool AllowValueNotFormPossibleValues { get; set; } 
        public bool AcceptsAmpersands = false;
        /// <summary>
        /// Replaced with 60 or 30 on every non-empty text change, so the starting value of 150 is
        /// never used as a limit.
        /// </summary>
        public int mMaxLength = 150;
        public string mNewComponentTypeName ="Data Window";
        public string mMask="";
        /// <summary>
        /// A non-null array makes Load replace the text box with a combo box filled with these
        /// values.
        /// </summary>
        public string[] PossibleValues = null;
        private bool cancelPressed = false;
        /// <summary>
        /// Checked at closing against the lowercased name with '&amp;' removed, so entries must be
        /// lowercase to match.
        /// </summary>
        public List<string> CurrentModalities = new List<string>();

        /// <summary>
        /// this is the control that determines our data entry field for the dialog
        /// </summary>
        public Control input =null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components = null;
		public FrmNewDataWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            StartPosition = FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(FrmNewDataWindow_Load);

            // OK stays disabled until the validation handler accepts a name.
            this.btnOK.Enabled = false;
            input = this.txtDataWindowName;
            btnOK.Text = r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(btnOK.Text, true);
            btnCancel.Text = r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(btnCancel.Text, true);
            AllowValueNotFormPossibleValues = true;
        }

        private void txtDataWindowName_TextChanged(object sender, EventArgs e)
        {
            if (input.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(input, "");
                this.btnOK.Enabled = false;                
            }
            else
            {
                // The limit is 30 when the main shell's current context is a LookupDatasets, and
                // 60 otherwise.
                mMaxLength = 60;
                if (MainShell.FindInstance(null).curContext is ContentArea.SiteDatasets.LookupDatasets)
                {
                    mMaxLength = 30;
                }
                // Upper-casing makes the reserved-name test case-blind, so "dw" and "Dwc" are
                // rejected too.
                string txt = input.Text.Trim().ToUpper();
                int ptIndex = txt.IndexOf(".");
                int lptIndex = txt.LastIndexOf(".");
                // The checks run in order and the first failure sets the message and disables OK;
                // only a name that passes all of them clears the error and enables OK.
                if (!isValidClassname(input.Text.Trim()))
                {
                    errorProvider1.SetError(input, r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Name must begin with a letter and can only contain letters and numbers.", true));
                    this.btnOK.Enabled = false;                    
                }
                else if (txt == "DW" || txt == "DWC")
                {
                    errorProvider1.SetError(input, r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Name cannot be 'DW' or 'DWC'"));
                    this.btnOK.Enabled = false;                    
                }
                else if (input.Text.IndexOf("..") > -1)
                {
                    errorProvider1.SetError(input, r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Name cannot contain '..'."));
                    this.btnOK.Enabled = false;                    
                }
                else if (txt.Contains("."))
                {
                    errorProvider1.SetError(input, r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Name cannot contain '.'."));
                    this.btnOK.Enabled = false;                    
                }
                else if (input.Text.Trim().EndsWith("."))
                {
                    errorProvider1.SetError(input, r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Name cannot end with a '.'."));
                    this.btnOK.Enabled = false;                    
                }
                else if (input.Text.Length > mMaxLength)
                {
                    errorProvider1.SetError(input, string.Format(r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Maximum length of name is {0} characters.", true), mMaxLength.ToString()));
                    this.btnOK.Enabled = false;                    
                }
                else
                {
                    errorProvider1.SetError(input, "");
                    this.btnOK.Enabled = true;                    
                }
            }
        }

       
        /// <summary>
        /// Sets the captions and the mask and, when possible values are given,
        /// replaces the text box with a combo box holding them.
        /// </summary>
        private void FrmNewDataWindow_Load(object sender, EventArgs e)
        {
            // Runs after the constructor, so captions, mask and choices reflect whatever the
            // caller set before showing the form.
            this.Text = r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("New", true) + " " + r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(mNewComponentTypeName, true);

            label1.Text = r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(mNewComponentTypeName, true) + " " + r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("name:", true);
            this.txtDataWindowName.Mask = mMask;
            if (PossibleValues != null)
            {
                // The text box stays in Controls but hidden; from here on `input` and the
                // validation refer to the combo box.
                this.input.Visible = false;
                ComboBox cmb = new Combobox();
                cmb.Size = new System.Drawing.Size(input.Size.Width, input.Size.Height);
                cmb.Location = new System.Drawing.Point(input.Location.X, input.Location.Y);
                cmb.Items.AddRange(PossibleValues);
                input = cmb;
                this.Controls.Add(cmb);
                if (!AllowValueNotFormPossibleValues)
                {
                    cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                // Picking an item from the list revalidates as well, alongside the TextChanged
                // hook added below.
                cmb.SelectedIndexChanged+=new EventHandler(this.txtDataWindowName_TextChanged);
            }
            this.input.TextChanged += new System.EventHandler(this.txtDataWindowName_TextChanged);
            // Changing the prompt character to a space keeps unfilled mask positions blank.
            this.txtDataWindowName.PromptChar = ' ';
            
            this.input.TabIndex = 0;
            this.input.Focus();
            this.input.GotFocus += new EventHandler(this.txtDataWindowName_GotFocus);
        }
        /// <summary>
        /// Acts only while `input` is still the masked text box, so a combo box is left alone. It
        /// places the caret at the lowest index among the first 'C', '&gt;' and '&lt;' in mMask
        /// that is below the current position, and uses 0 when none are found; with a mask of "LLC"
        /// the caret goes to 2.
        /// </summary>
        private void txtDataWindowName_GotFocus(object sender, EventArgs e)
        {
            if (this.input == this.txtDataWindowName)
            {
                txtDataWindowName.SelectionStart = 0;
                int[] tmp = {mMask.IndexOf('C'), mMask.IndexOf('>'), mMask.IndexOf('<')};
                txtDataWindowName.SelectionStart = int.MaxValue;
                foreach (int t in tmp)
                {
                    if (t != -1 && t < txtDataWindowName.SelectionStart)
                    {
                        txtDataWindowName.SelectionStart = t;
                    }
                }
                if (txtDataWindowName.SelectionStart == int.MaxValue)
                {
                    txtDataWindowName.SelectionStart = 0;
                }
            }
        }

        /// <summary>
        /// Forwards to whichever control `input` currently is; any type other than MaskedTextBox or
        /// ComboBox throws InvalidCastException from the cast.
        /// </summary>
        private int SelectionStart
        {
            get
            {
                if (this.input is System.Windows.Forms.MaskedTextBox)
                {
                    return ((System.Windows.Forms.MaskedTextBox)this.input).SelectionStart;
                }
                return ((System.Windows.Forms.ComboBox)this.input).SelectionStart;
            }
            set
            {
                if (this.input is System.Windows.Forms.MaskedTextBox)
                {
                    ((System.Windows.Forms.MaskedTextBox)this.input).SelectionStart = value;
                }
                else
                {
                    ((System.Windows.Forms.ComboBox)this.input).SelectionStart = value;
                }
            }
        }

        /// <summary>
        /// user clicked the OK button
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Trims before closing, so the duplicate check and the caller both see the name
            // without surrounding spaces.
            input.Text = input.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// user clicked the CANCEL button
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Marks a deliberate cancel so FormClosing skips the duplicate check. Escape also
            // reaches this handler through CancelButton, but closing from the title bar does not.
            cancelPressed = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Lets a caller force OK on or off; the next text change recomputes it.
        /// </summary>
        public bool buttonOKEnabled
        {
            get
            {
                return btnOK.Enabled;
            }
            set
            {
                this.btnOK.Enabled = value;
            }
        }

        private void FrmNewDataWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Rejects the close, shows the message next to the input and keeps the dialog open
            // when the name already exists in CurrentModalities.
            if (!cancelPressed && CurrentModalities.Contains(input.Text.ToLower().Replace("&", "")))
            {
                errorProvider1.SetError(input, string.Format(r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("The Study group set name already exists.", true), mMaxLength.ToString()));
                e.Cancel = true;
            }
        }

        #region dispose AND initializeComponent
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds the error provider, before the base
            // form cleans up.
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
            this.components = new System.ComponentModel.Container();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.errorProvider1 = new Velneto.RISr2.r2Common.Controls.ErrorProviderFixed(this.components);
            this.txtDataWindowName = new System.Windows.Forms.MaskedTextBox();
            this.isViewerDataWindow = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(313, 52);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(408, 52);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Data Window Name:";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // txtDataWindowName
            // 
            this.txtDataWindowName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDataWindowName.Location = new System.Drawing.Point(145, 18);
            this.txtDataWindowName.Name = "txtDataWindowName";
            this.txtDataWindowName.Size = new System.Drawing.Size(338, 20);
            this.txtDataWindowName.TabIndex = 3;
            // 
            // isViewerDataWindow
            // 
            this.isViewerDataWindow.AutoSize = true;
            this.isViewerDataWindow.Location = new System.Drawing.Point(147, 54);
            this.isViewerDataWindow.Name = "isViewerDataWindow";
            this.isViewerDataWindow.Size = new System.Drawing.Size(126, 17);
            this.isViewerDataWindow.TabIndex = 4;
            this.isViewerDataWindow.Text = "Viewer Data Window";
            this.isViewerDataWindow.UseVisualStyleBackColor = true;
            this.isViewerDataWindow.Visible = false;
            // 
            // FrmNewDataWindow
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(495, 84);
            this.Controls.Add(this.isViewerDataWindow);
            this.Controls.Add(this.txtDataWindowName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNewDataWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "New Data Window";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmNewDataWindow_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private r2Common.Controls.ErrorProviderFixed errorProvider1;
        /// <summary>
        /// Public so callers can read the typed name; when a combo box replaces it, it stays hidden
        /// and no longer receives input.
        /// </summary>
        public System.Windows.Forms.MaskedTextBox txtDataWindowName;
        public System.Windows.Forms.CheckBox isViewerDataWindow;
        #endregion
    }
}
