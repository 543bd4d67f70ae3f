// Part of the stand-in for the Infragistics WinForms controls: appearances, font data and margins.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// A set of visual settings (colours, font, image, alignment) that a control or element applies
    /// where it draws. Unset colours are Color.Empty and leave the owner's own colour in place.
    /// </summary>
    public class Appearance
    {
        private Color mBackColor = Color.Empty;
        private Color mForeColor = Color.Empty;
        private object mImage;
        private FontData mFontData;

        /// <summary>
        /// Raised when a setting that changes the look is altered, so the owner can repaint.
        /// </summary>
        internal event EventHandler Changed;

        /// <summary>
        /// Background colour.
        /// </summary>
        public Color BackColor
        {
            get { return mBackColor; }
            set { mBackColor = value; OnChanged(); }
        }

        /// <summary>
        /// Second background colour of a gradient.
        /// </summary>
        public Color BackColor2 { get; set; }

        /// <summary>
        /// How the background gradient runs.
        /// </summary>
        public GradientStyle BackGradientStyle { get; set; }

        /// <summary>
        /// What the background gradient is aligned to.
        /// </summary>
        public GradientAlignment BackGradientAlignment { get; set; }

        /// <summary>
        /// Transparency of the background.
        /// </summary>
        public Alpha BackColorAlpha { get; set; }

        /// <summary>
        /// Border colour.
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// Second border colour.
        /// </summary>
        public Color BorderColor2 { get; set; }

        /// <summary>
        /// Base colour of a 3D border.
        /// </summary>
        public Color BorderColor3DBase { get; set; }

        /// <summary>
        /// Text colour.
        /// </summary>
        public Color ForeColor
        {
            get { return mForeColor; }
            set { mForeColor = value; OnChanged(); }
        }

        /// <summary>
        /// Font settings; unset parts keep the owner's font.
        /// </summary>
        public FontData FontData
        {
            get
            {
                if (mFontData == null)
                {
                    mFontData = new FontData();
                    mFontData.Changed += delegate { OnChanged(); };
                }
                return mFontData;
            }
        }

        /// <summary>
        /// The image shown with the text: an Image, or an index into the owner's image list.
        /// </summary>
        public object Image
        {
            get { return mImage; }
            set { mImage = value; OnChanged(); }
        }

        /// <summary>
        /// Horizontal alignment of the image.
        /// </summary>
        public HAlign ImageHAlign { get; set; }

        /// <summary>
        /// Vertical alignment of the image.
        /// </summary>
        public VAlign ImageVAlign { get; set; }

        /// <summary>
        /// Image drawn over the whole background.
        /// </summary>
        public Image ImageBackground { get; set; }

        /// <summary>
        /// Transparency of the background image; Transparent hides it.
        /// </summary>
        public Alpha ImageBackgroundAlpha { get; set; }

        /// <summary>
        /// Transparency of the themed parts.
        /// </summary>
        public Alpha ThemedElementAlpha { get; set; }

        /// <summary>
        /// Horizontal alignment of the text.
        /// </summary>
        public HAlign TextHAlign { get; set; }

        /// <summary>
        /// Horizontal alignment of the text, as its name ("Left", "Center", "Right").
        /// </summary>
        public string TextHAlignAsString
        {
            get { return TextHAlign.ToString(); }
            set { TextHAlign = string.IsNullOrEmpty(value) ? HAlign.Default : (HAlign)Enum.Parse(typeof(HAlign), value, true); }
        }

        /// <summary>
        /// How text that does not fit is cut.
        /// </summary>
        public TextTrimming TextTrimming { get; set; }

        /// <summary>
        /// Mouse cursor over the element.
        /// </summary>
        public Cursor Cursor { get; set; }

        /// <summary>
        /// The image as an Image, taking an index from the given image list; null when there is none.
        /// </summary>
        internal Image GetImage(ImageList images)
        {
            if (mImage is Image)
            {
                return (Image)mImage;
            }
            if (mImage is int && images != null && (int)mImage >= 0 && (int)mImage < images.Images.Count)
            {
                return images.Images[(int)mImage];
            }
            return null;
        }

        /// <summary>
        /// Applies the set colours and font to a Windows Forms control.
        /// </summary>
        internal void ApplyTo(Control control)
        {
            if (!mBackColor.IsEmpty)
            {
                control.BackColor = mBackColor;
            }
            if (!mForeColor.IsEmpty)
            {
                control.ForeColor = mForeColor;
            }
            if (mFontData != null && mFontData.IsSet)
            {
                control.Font = mFontData.CreateFont(control.Font);
            }
        }

        /// <summary>
        /// Applies the set colours and font to a grid cell style.
        /// </summary>
        internal void ApplyTo(DataGridViewCellStyle style, Font baseFont)
        {
            if (!mBackColor.IsEmpty)
            {
                style.BackColor = mBackColor;
            }
            if (!mForeColor.IsEmpty)
            {
                style.ForeColor = mForeColor;
            }
            if (mFontData != null && mFontData.IsSet)
            {
                style.Font = mFontData.CreateFont(style.Font ?? baseFont);
            }
            if (TextHAlign == HAlign.Left)
            {
                style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }
            else if (TextHAlign == HAlign.Center)
            {
                style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            else if (TextHAlign == HAlign.Right)
            {
                style.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Font settings of an appearance; unset parts keep the font of the owner.
    /// </summary>
    public class FontData
    {
        private string mName;
        private float mSizeInPoints;
        private DefaultableBoolean mBold;
        private DefaultableBoolean mItalic;

        internal event EventHandler Changed;

        /// <summary>
        /// Font family name; null keeps the owner's.
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; OnChanged(); }
        }

        /// <summary>
        /// Size in points; 0 keeps the owner's.
        /// </summary>
        public float SizeInPoints
        {
            get { return mSizeInPoints; }
            set { mSizeInPoints = value; OnChanged(); }
        }

        /// <summary>
        /// Bold, or Default to keep the owner's.
        /// </summary>
        public DefaultableBoolean Bold
        {
            get { return mBold; }
            set { mBold = value; OnChanged(); }
        }

        /// <summary>
        /// Bold as text ("True", "False", "Default").
        /// </summary>
        public string BoldAsString
        {
            get { return mBold.ToString(); }
            set { Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); }
        }

        /// <summary>
        /// Italic, or Default to keep the owner's.
        /// </summary>
        public DefaultableBoolean Italic
        {
            get { return mItalic; }
            set { mItalic = value; OnChanged(); }
        }

        internal bool IsSet
        {
            get { return mName != null || mSizeInPoints > 0 || mBold != DefaultableBoolean.Default || mItalic != DefaultableBoolean.Default; }
        }

        /// <summary>
        /// A font made from baseFont with the set parts changed.
        /// </summary>
        internal Font CreateFont(Font baseFont)
        {
            if (baseFont == null)
            {
                baseFont = Control.DefaultFont;
            }
            FontStyle style = baseFont.Style;
            if (mBold != DefaultableBoolean.Default)
            {
                style = mBold == DefaultableBoolean.True ? style | FontStyle.Bold : style & ~FontStyle.Bold;
            }
            if (mItalic != DefaultableBoolean.Default)
            {
                style = mItalic == DefaultableBoolean.True ? style | FontStyle.Italic : style & ~FontStyle.Italic;
            }
            return new Font(mName ?? baseFont.FontFamily.Name, mSizeInPoints > 0 ? mSizeInPoints : baseFont.SizeInPoints, style, GraphicsUnit.Point);
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Space kept free on each side of an area, in pixels.
    /// </summary>
    public class Margins
    {
        /// <summary>
        /// Left margin.
        /// </summary>
        public int Left { get; set; }

        /// <summary>
        /// Top margin.
        /// </summary>
        public int Top { get; set; }

        /// <summary>
        /// Right margin.
        /// </summary>
        public int Right { get; set; }

        /// <summary>
        /// Bottom margin.
        /// </summary>
        public int Bottom { get; set; }
    }
}
