// Part of the stand-in for the Infragistics WinForms controls: the push button.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A push button whose appearance gives its image and colours.
    /// </summary>
    public class UltraButton : Button
    {
        private Appearance mAppearance;
        private UIElementButtonStyle mButtonStyle;

        /// <summary>
        /// How the button looks: image, image alignment, colours and font.
        /// </summary>
        public Appearance Appearance
        {
            get
            {
                if (mAppearance == null)
                {
                    Appearance = new Appearance();
                }
                return mAppearance;
            }
            set
            {
                if (mAppearance != null)
                {
                    mAppearance.Changed -= Appearance_Changed;
                }
                mAppearance = value;
                if (mAppearance != null)
                {
                    mAppearance.Changed += Appearance_Changed;
                }
                ApplyAppearance();
            }
        }

        /// <summary>
        /// Border style of the button; Borderless draws it flat without a border.
        /// </summary>
        public UIElementButtonStyle ButtonStyle
        {
            get { return mButtonStyle; }
            set
            {
                mButtonStyle = value;
                if (value == UIElementButtonStyle.Borderless)
                {
                    FlatStyle = FlatStyle.Flat;
                    FlatAppearance.BorderSize = 0;
                }
                else
                {
                    FlatStyle = FlatStyle.Standard;
                }
            }
        }

        private void Appearance_Changed(object sender, EventArgs e)
        {
            ApplyAppearance();
        }

        private void ApplyAppearance()
        {
            if (mAppearance == null)
            {
                return;
            }
            mAppearance.ApplyTo(this);
            Image = mAppearance.GetImage(null);
            ImageAlign = mAppearance.ImageHAlign == HAlign.Left ? ContentAlignment.MiddleLeft
                : mAppearance.ImageHAlign == HAlign.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
        }
    }
}
