/*
 * Shows the availability indicator lookup table as a column of radio buttons, each with a colored
 * swatch, and reports the selected indicator key. The constructor builds the designer layout and,
 * outside design time, translates the caption and hooks Load, where the buttons are created. The
 * two configured default keys come first in ascending key order, then every other key in ascending
 * key order. The first button created is checked and announced through RadioButtonChanged. The
 * public members then walk the panel's buttons in the order they were added, and each button's Tag
 * holds its indicator key.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.AppointmentCalendar;
using Velneto.RISr2.r2Common.Utils;
using Infragistics.Win.UltraWinEditors;
using Velneto.RISr2.Configuration;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ScheduleTemp
{
    public class AvailabilityIndicators : UserControl
    {
        #region variables
        private Infragistics.Win.Misc.UltraGroupBox gbxIndicators;
        /// <summary>
        /// Only holds the indicator radio buttons, so the public members cast every child of its
        /// Controls to RadioButton.
        /// </summary>
        private System.Windows.Forms.Panel pnlIndicatorsRadioButtons;
        #endregion

        #region public methods
        public AvailabilityIndicators()
        {
            Logger.Log(101408, "load Start: " + DateTime.Today.TimeOfDay);
            
            InitializeComponent();
            // Returning here means Load is never subscribed, so the panel stays empty and
            // SelectedRB returns -1.
            if (RISDataStore.getInstance().UserName.Trim().Length == 0)
            {
                //Adding this string for design-time in VS
                //it allows the form to be loaded but prevents any additional code from running
                Label lbl = new Label();
                lbl.Text = "This gets pouplated at runtime.";
                lbl.Dock = DockStyle.Fill;
                lbl.TextAlign = ContentAlignment.MiddleCenter;
                gbxIndicators.Controls.Add(lbl);
                lbl.BringToFront();
                return;
            }
            gbxIndicators.Text = GUIIntercept.ApplyTranslation(gbxIndicators.Text, true);
            // The buttons are created only when the control loads, so until then every lookup
            // member sees an empty panel.
            Load += new EventHandler(AvailabilityIndicators_Load);
            Logger.Log(101409, "Load End: " + DateTime.Today.TimeOfDay);
        }

        #endregion

        #region private methods

        private void AvailabilityIndicators_Load(object sender, EventArgs e)
        {
            RadioButton rb = null;
            Datastore.WebReference.AvailabilityIndicator ai = new Datastore.WebReference.AvailabilityIndicator();
            // Fills the new typed dataset with the indicator lookup rows that both passes below
            // filter.
            RISDataStore.getInstance().loadLookupTable(ai);

            // Shared by both passes: if neither default key has a row, the first non-default
            // indicator gets checked instead.
            bool isFirst = true;
            int defAvailIndKey = ((SystemConfiguration)GUIConfiguration.getInstance()).DefAvailIndKey;
            int defunAvailIndKey = ((SystemConfiguration)GUIConfiguration.getInstance()).DefUnAvailIndKey;
            // With DefAvailIndKey 5 and DefUnAvailIndKey 3 this selects "<key> = 5 OR <key> = 3".
            // The sort below lists key 3 first, so key 3 is the button that gets checked.
            string select = ai.AVAILABILITY_INDICATOR.AVAILABILITY_INDICATOR_KEYColumn.ColumnName + " = " + defAvailIndKey + " OR " + ai.AVAILABILITY_INDICATOR.AVAILABILITY_INDICATOR_KEYColumn.ColumnName + " = " + defunAvailIndKey;
            DataRow[] drs = ai.AVAILABILITY_INDICATOR.Select(select, ai.AVAILABILITY_INDICATOR.AVAILABILITY_INDICATOR_KEYColumn.ColumnName);
            foreach (Datastore.WebReference.AvailabilityIndicator.AVAILABILITY_INDICATORRow indicator in drs)
            {
                rb = new RadioButton();
                if (isFirst)
                {
                    isFirst = false;
                    // Checked is set before the CheckedChanged handler is attached, so no event
                    // fires. The direct call with null args tells RadioButtonChanged subscribers
                    // the initial selection. The button has no text and is not yet in the panel at
                    // that point.
                    rb.Checked = true;
                    rb.Tag = indicator.AVAILABILITY_INDICATOR_KEY;
                    rb_CheckedChanged(rb, null);
                }
                rb.Name = indicator.CODE.ToString();
                rb.Text = GUIIntercept.ApplyTranslation(indicator.DESCRIPTION);
                rb.AutoSize = true;
                rb.Height = 17;

                // The column named by SchColors holds an "r,g,b" string. Any other format gives a
                // transparent swatch.
                Color cIcon = ColorFromString(indicator[SchColors.GetInstance().IndicatorColorColumn].ToString());
                rb.Image = CreateColoredImage(cIcon);
                rb.TextImageRelation = TextImageRelation.ImageBeforeText;
                rb.Tag = indicator.AVAILABILITY_INDICATOR_KEY;

                rb.CheckedChanged += new EventHandler(rb_CheckedChanged);
                //Had to add this code so that the controls fit within the panel's boundaries
                rb.MaximumSize = new Size(pnlIndicatorsRadioButtons.Width - 10, rb.Height + 2);
                // Rows step down by Height + 2 per button already in the panel. With a height of
                // 17 they sit at y 0, 19, 38 and so on.
                rb.Location = new Point(0, ((rb.Height + 2) * pnlIndicatorsRadioButtons.Controls.Count));
                pnlIndicatorsRadioButtons.Controls.Add(rb);
            }
            // Second pass over every remaining key, so each indicator row gets exactly one button.
            select = ai.AVAILABILITY_INDICATOR.AVAILABILITY_INDICATOR_KEYColumn.ColumnName + " <> " + defAvailIndKey + " AND " + ai.AVAILABILITY_INDICATOR.AVAILABILITY_INDICATOR_KEYColumn.ColumnName + " <> " + defunAvailIndKey;
            drs = ai.AVAILABILITY_INDICATOR.Select(select, ai.AVAILABILITY_INDICATOR.AVAILABILITY_INDICATOR_KEYColumn.ColumnName.ToString());
            foreach (Datastore.WebReference.AvailabilityIndicator.AVAILABILITY_INDICATORRow indicator in drs)
            {
                rb = new RadioButton();
                if (isFirst)
                {
                    isFirst = false;
                    rb.Checked = true;
                    rb.Tag = indicator.AVAILABILITY_INDICATOR_KEY;
                    rb_CheckedChanged(rb, null);
                }
                rb.Name = indicator.CODE.ToString();
                rb.Text = GUIIntercept.ApplyTranslation(indicator.DESCRIPTION);
                rb.AutoSize = true;
                rb.Height = 17;

                Color cIcon = ColorFromString(indicator[SchColors.GetInstance().IndicatorColorColumn].ToString());
                rb.Image = CreateColoredImage(cIcon);
                rb.TextImageRelation = TextImageRelation.ImageBeforeText;
                rb.Tag = indicator.AVAILABILITY_INDICATOR_KEY;

                rb.CheckedChanged += new EventHandler(rb_CheckedChanged);
                rb.MaximumSize = new Size(pnlIndicatorsRadioButtons.Width - 10, rb.Height + 2);
                rb.Location = new Point(0, ((rb.Height + 2) * pnlIndicatorsRadioButtons.Controls.Count));
                pnlIndicatorsRadioButtons.Controls.Add(rb);
            }
        }


        #region selectVisiable

        /// <summary>
        /// If no visible button is checked, checks the first visible one in panel order. If none
        /// are visible nothing changes. Checking a button raises CheckedChanged and so
        /// RadioButtonChanged.
        /// </summary>
        public void selectVisiable()
        {
            bool found = false;
            foreach (RadioButton rbCtrl in pnlIndicatorsRadioButtons.Controls)
            {
                if (rbCtrl.Visible && rbCtrl.Checked)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                foreach (RadioButton rbCtrl in pnlIndicatorsRadioButtons.Controls)
                {
                    if (rbCtrl.Visible)
                    {
                        rbCtrl.Checked = true;
                        break;
                    }
                }
            }
        }
        #endregion

        #region ShowAll
        /// <summary>
        /// Write-only. Setting true shows every button. Setting false hides each button from the
        /// third one on, counted over all buttons whether visible or not. The first two, the
        /// default-key buttons when both exist, keep their current visibility. Hiding a checked
        /// button does not uncheck it, so callers may need selectVisiable afterwards.
        /// </summary>
        public bool ShowAll
        {
            set
            {
                if (value)
                {
                    foreach (RadioButton rbCtrl in pnlIndicatorsRadioButtons.Controls)
                    {
                        if (!rbCtrl.Visible)
                        {
                            rbCtrl.Visible = true;
                        }
                    }
                }
                else
                {
                    int i = 0;
                    foreach (RadioButton rbCtrl in pnlIndicatorsRadioButtons.Controls)
                    {
                        if (rbCtrl.Visible && i > 1)
                        {
                            rbCtrl.Visible = false;
                        }
                        i++;
                    }
                }
            }
        }
        #endregion

        #region SelectedRB

        /// <summary>
        /// Returns the Tag of the first checked button, or -1 when none is checked. The cast
        /// unboxes Tag and only works if the key was stored as a decimal. The setter checks the
        /// first button whose key matches, which unchecks its siblings. An unknown key leaves the
        /// selection as it was.
        /// </summary>
        public decimal SelectedRB
        {
            get
            {
                foreach (RadioButton rbCtrl in pnlIndicatorsRadioButtons.Controls)
                {
                    if (rbCtrl.Checked)
                    {
                        return (decimal)rbCtrl.Tag;
                    }
                }
                return -1;
            }
            set
            {
                foreach (RadioButton rbCtrl in pnlIndicatorsRadioButtons.Controls)
                {
                    if ((decimal)rbCtrl.Tag == value)
                    {
                        rbCtrl.Checked = true;
                        return;
                    }
                }
            }

        }
        #endregion

        #region GetRBFromDescription

        /// <summary>
        /// Compares against the translated button text exactly and case-sensitively. It throws when
        /// no button matches.
        /// </summary>
        public decimal GetRBFromDescription(string aDescription )
        {
            Logger.Log(101410, "aDescription: " + aDescription );
            foreach (RadioButton rbCtrl in pnlIndicatorsRadioButtons.Controls)
            {
                if (rbCtrl.Text == aDescription)
                {
                    return (decimal)rbCtrl.Tag;
                }
            }
            throw new Exception("Description does not exist in the Availability indicators");
        }
        #endregion

        #region FitSizeToRBs
        /// <summary>
        /// Sets the control's size to fit just the controls of the panel that holds the RB.
        /// </summary>
        public void FitSizeToRBs()
        {
            // Hidden buttons count too, since their Location is still checked. The height becomes
            // the lowest bottom edge plus 40, or just 40 with no buttons, and the width is kept.
            int size = 0;
            foreach (Control item in pnlIndicatorsRadioButtons.Controls)
            {
                if (item.Location.Y + item.Height > size)
                    size = item.Location.Y + item.Height;
            }
            this.Size = new Size(this.Width, size + 40);
        }
        #endregion

        #endregion region
        #region events
        /// <summary>
        /// Raised for the initial selection with null args and for every CheckedChanged after that.
        /// Changing the selection raises it twice, once for the button being unchecked and once for
        /// the one being checked; the sender tells them apart.
        /// </summary>
        public event EventHandler RadioButtonChanged;

        #endregion events
        #region private methods
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            Logger.Log(101411);
            if (RadioButtonChanged != null)
            {
                // Forwards the original sender, so handlers receive the RadioButton itself rather
                // than this control.
                RadioButtonChanged(sender, e);
            }
        }

        /// <summary>
        /// Builds a 17x8 bitmap compatible with the control's window and fills it with the color.
        /// Reading Handle creates the window handle if it does not exist yet. The bitmap is
        /// returned undisposed because it becomes the button's Image.
        /// </summary>
        private Image CreateColoredImage(Color c)
        {
            Graphics g = System.Drawing.Graphics.FromHwnd(this.Handle);
            Bitmap bm = new Bitmap(17, 8, g);
            g.Dispose();
            g = Graphics.FromImage(bm);

            Brush b = new SolidBrush(c);
            try
            {
                g.FillRectangle(b, new Rectangle(0, 0, bm.Width, bm.Height));
                g.Flush();
            }
            finally
            {
                b.Dispose();
                g.Dispose();
            }
            return bm;
        }

        private Color ColorFromString(string p)
        {
            // "300,-5,128" splits into three parts that are clamped to 255, 0 and 128. Two or four
            // parts give Transparent. A non-numeric part throws from int.Parse.
            string[] colors = p.Split(new Char[] { ',' });
            Color c = Color.Transparent;
            if (colors.Length == 3)
            {
                colors[0] = SetDefaultColorInt(colors[0]);
                colors[1] = SetDefaultColorInt(colors[1]);
                colors[2] = SetDefaultColorInt(colors[2]);
                c = Color.FromArgb(Int32.Parse(colors[0]),
                    Int32.Parse(colors[1]),
                    Int32.Parse(colors[2]));
            }
            return c;
        }

        /// <summary>
        /// Clamps an integer string to the 0..255 range and returns it as a string, for example
        /// "-5" becomes "0". Input that is not an integer throws.
        /// </summary>
        public string SetDefaultColorInt(string colorInt)
        {
            int i = int.Parse(colorInt);
            if (i > 255)
            {
                return "255";
            }
            else if (i < 0)
            {
                return "0";
            }
            else
            {
                return i.ToString();
            }
        }

        private void AvailabilityIndicators_Layout(object sender, LayoutEventArgs e)
        {
        }
        #endregion
        #region dispose
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            Logger.Log(101412);
            // Only the components container is released here. The child controls are disposed by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
    
        /// <summary>
        /// The group box fills the control and the panel fills the group box. The panel's
        /// AutoScroll lets buttons below the visible height be scrolled into view.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbxIndicators = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlIndicatorsRadioButtons = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gbxIndicators)).BeginInit();
            this.gbxIndicators.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxIndicators
            // 
            this.gbxIndicators.Controls.Add(this.pnlIndicatorsRadioButtons);
            this.gbxIndicators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxIndicators.Location = new System.Drawing.Point(0, 0);
            this.gbxIndicators.Name = "gbxIndicators";
            this.gbxIndicators.Size = new System.Drawing.Size(211, 131);
            this.gbxIndicators.TabIndex = 3;
            this.gbxIndicators.Text = "Availability Indicators";
            // 
            // pnlIndicatorsRadioButtons
            // 
            this.pnlIndicatorsRadioButtons.AutoScroll = true;
            this.pnlIndicatorsRadioButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIndicatorsRadioButtons.Location = new System.Drawing.Point(3, 16);
            this.pnlIndicatorsRadioButtons.Name = "pnlIndicatorsRadioButtons";
            this.pnlIndicatorsRadioButtons.Size = new System.Drawing.Size(205, 112);
            this.pnlIndicatorsRadioButtons.TabIndex = 0;
            // 
            // AvailabilityIndicators
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gbxIndicators);
            this.Name = "AvailabilityIndicators";
            this.Size = new System.Drawing.Size(211, 131);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.AvailabilityIndicators_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.gbxIndicators)).EndInit();
            this.gbxIndicators.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

    }
}
