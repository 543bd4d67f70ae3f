using System;
using System.Windows.Forms;
using System.Drawing;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserGroups
{
    /// <summary>
    /// The arguments passed to the event handlers of the ColorPickerColor Selected event
    /// </summary>
    public class ColorPickerEventArgs : EventArgs
    {
        private Color _selectedColor;
        private PropertyName _propName;

        /// <summary>
        /// Constructs a new <seealso cref="ColorPickerEventArgs"/> object
        /// </summary>
        /// <param name="coSelectedColor">The color selected</param>
        /// <param name="propName">the property name associated to this color</param>
        public ColorPickerEventArgs(Color coSelectedColor, PropertyName propName)
            : base()
        {
            _selectedColor = coSelectedColor;
            _propName = propName;
        }

        /// <summary>
        /// The color that was selected in the color picker 
        /// </summary>
        public Color SelectedColor
        {
            get
            {
                return _selectedColor;
            }
        }

        /// <summary>
        /// The Color property name associated to the color.
        /// <example>
        /// SelectionForeColor
        /// </example>
        /// </summary>
        public PropertyName PropertyName
        {
            get
            {
                return _propName;
            }
        }
    }

    /// <summary>
    /// Holds one colour on a single button: the button's BackColor is the only place the picked
    /// colour is kept. The PropertyName given at construction goes back with every ColorSelected
    /// event, so one handler can serve several pickers.
    /// </summary>
    public class ColorPicker : UserControl
    {
        /// <summary>
        /// The color property associated to the SelectedColor
        /// This ensures when the color is changed the handler can send back 
        /// to the parent what color property was changed.
        /// </summary>
        private PropertyName _propName;

        /// <summary>
        /// Fires off when the color changes in the color picker
        /// </summary>
        public event EventHandler<ColorPickerEventArgs> ColorSelected;

        /// <summary>
        /// gets the color selected in the color picker
        /// </summary>
        public Color GetColor
        {
            get
            {
                // Returns the button colour, so a colour set through SetColor or chosen in the
                // dialog is what the caller reads back.
                return btnColorPicker.BackColor;
            }
        }//GetColor

        /// <summary>
        /// Sets the color to the color picker
        /// </summary>
        public Color SetColor
        {
            set
            {
                // Unlike the constructor, setting the colour here also raises ColorSelected, so a
                // restored colour reaches listeners the same way a colour picked by the user does.
                btnColorPicker.BackColor = value;
                if (ColorSelected != null)
                {
                    ColorSelected(this, new ColorPickerEventArgs(btnColorPicker.BackColor , _propName));
                }
            }
        }//SetColor
        
        private ColorPicker()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Construct a new Color Picker object, 
        /// </summary>
        /// <param name="initialColor">The initial value of the picked color</param>
        /// <param name="propName">The property of the datagrid this color will apply when changed</param>
        public ColorPicker(Color initialColor, PropertyName propName)
        {
            InitializeComponent();
            // Only sets the colour and raises no event; the initial colour and the owner's display
            // are expected to already match.
            btnColorPicker.BackColor = initialColor;
            _propName = propName;
        }

        private void btnColorPicker_Click(object sender, EventArgs e)
        {
            using (ColorDialog colorDlg = new ColorDialog())
            {
                // Opens the dialog on the current colour, so pressing OK without a change keeps
                // it.
                colorDlg.Color = btnColorPicker.BackColor;
                DialogResult dialogResult = colorDlg.ShowDialog();
                // Cancel leaves the colour unchanged and raises no event. OK raises the event even
                // when the same colour is chosen again.
                if (dialogResult.Equals(DialogResult.OK) == true)
                {
                    btnColorPicker.BackColor = colorDlg.Color;
                    if (ColorSelected != null)
                    {
                        ColorSelected(this, new ColorPickerEventArgs(btnColorPicker.BackColor , _propName));
                    }
                }
            }
        }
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

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnColorPicker;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnColorPicker = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnColorPicker
            // 
            this.btnColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnColorPicker.Location = new System.Drawing.Point(0, 0);
            this.btnColorPicker.Name = "btnColorPicker";
            this.btnColorPicker.Size = new System.Drawing.Size(27, 26);
            this.btnColorPicker.TabIndex = 0;
            this.btnColorPicker.UseVisualStyleBackColor = true;
            this.btnColorPicker.Click += new System.EventHandler(this.btnColorPicker_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnColorPicker);
            this.Name = "ColorPicker";
            this.Size = new System.Drawing.Size(27, 26);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
