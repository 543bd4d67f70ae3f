// Part of the stand-in for the Infragistics WinForms controls: group boxes.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Base of the group boxes: a container with a border and a caption header, laid out as
    /// elements (the header is a GroupBoxHeaderUIElement a creation filter may add to).
    /// </summary>
    public abstract class UltraGroupBoxBase : UltraControlBase
    {
        private Appearance mHeaderAppearance;
        private GroupBoxBorderStyle mBorderStyle;
        private GroupBoxHeaderPosition mHeaderPosition;
        private GroupBoxCaptionAlignment mCaptionAlignment;
        private UIElement mRootElement;

        /// <summary>
        /// Creates the group box.
        /// </summary>
        protected UltraGroupBoxBase()
        {
            SetStyle(ControlStyles.ContainerControl | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// How the header looks: colours, font and image.
        /// </summary>
        public Appearance HeaderAppearance
        {
            get
            {
                if (mHeaderAppearance == null)
                {
                    HeaderAppearance = new Appearance();
                }
                return mHeaderAppearance;
            }
            set
            {
                if (mHeaderAppearance != null)
                {
                    mHeaderAppearance.Changed -= Appearance_Changed;
                }
                mHeaderAppearance = value;
                if (mHeaderAppearance != null)
                {
                    mHeaderAppearance.Changed += Appearance_Changed;
                }
                LayoutChanged();
            }
        }

        /// <summary>
        /// The border drawn around the content.
        /// </summary>
        public GroupBoxBorderStyle BorderStyle
        {
            get { return mBorderStyle; }
            set { mBorderStyle = value; LayoutChanged(); }
        }

        /// <summary>
        /// Where the header sits relative to the border.
        /// </summary>
        public GroupBoxHeaderPosition HeaderPosition
        {
            get { return mHeaderPosition; }
            set { mHeaderPosition = value; LayoutChanged(); }
        }

        /// <summary>
        /// Alignment of the caption in the header.
        /// </summary>
        public GroupBoxCaptionAlignment CaptionAlignment
        {
            get { return mCaptionAlignment; }
            set { mCaptionAlignment = value; Invalidate(); }
        }

        /// <summary>
        /// The area left for the child controls: the client area less header and border.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = ClientRectangle;
                int header = HeaderHeight;
                int border = mBorderStyle == GroupBoxBorderStyle.HeaderLine ? 0 : 3;
                return new Rectangle(r.X + border, r.Y + header, Math.Max(0, r.Width - 2 * border), Math.Max(0, r.Height - header - border));
            }
        }

        /// <summary>
        /// Height of the header.
        /// </summary>
        internal int HeaderHeight
        {
            get
            {
                int height = HeaderFont.Height + 6;
                Image image = HeaderImage;
                if (image != null)
                {
                    height = Math.Max(height, image.Height + 4);
                }
                return height;
            }
        }

        internal Font HeaderFont
        {
            get { return mHeaderAppearance != null && mHeaderAppearance.FontData.IsSet ? mHeaderAppearance.FontData.CreateFont(Font) : Font; }
        }

        internal Image HeaderImage
        {
            get { return mHeaderAppearance == null ? null : mHeaderAppearance.GetImage(null); }
        }

        /// <summary>
        /// Width taken at the left of the header before the image and caption.
        /// </summary>
        internal virtual int HeaderIndent
        {
            get { return 6; }
        }

        /// <summary>
        /// Lays the elements out anew and repaints.
        /// </summary>
        internal void LayoutChanged()
        {
            mRootElement = null;
            if (!Initializing)
            {
                PerformLayout();
            }
            Invalidate();
        }

        /// <summary>
        /// The root element, laid out when needed.
        /// </summary>
        internal UIElement RootElement
        {
            get
            {
                if (mRootElement == null || mRootElement.Rect != ClientRectangle)
                {
                    mRootElement = CreateElements();
                }
                return mRootElement;
            }
        }

        private UIElement CreateElements()
        {
            GroupBoxUIElement root = new GroupBoxUIElement();
            root.OwnerControl = this;
            root.Rect = ClientRectangle;
            GroupBoxHeaderUIElement header = new GroupBoxHeaderUIElement(root);
            header.Rect = new Rectangle(0, 0, ClientRectangle.Width, HeaderHeight);
            root.ChildElements.Add(header);
            CreateChildElements(header, delegate { });
            return root;
        }

        /// <summary>
        /// Draws border, header and the header's child elements.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            UIElement root = RootElement;
            Rectangle header = root.ChildElements[0].Rect;
            Color border = mHeaderAppearance != null && !mHeaderAppearance.BorderColor.IsEmpty ? mHeaderAppearance.BorderColor : SystemColors.ControlDark;
            Rectangle r = ClientRectangle;
            bool headerFilled = mHeaderPosition == GroupBoxHeaderPosition.TopInsideBorder || mHeaderPosition == GroupBoxHeaderPosition.TopOutsideBorder || mHeaderPosition == GroupBoxHeaderPosition.TopLeft;
            int top = headerFilled ? (mHeaderPosition == GroupBoxHeaderPosition.TopOutsideBorder ? header.Bottom : 0) : header.Height / 2;
            if (headerFilled && mHeaderAppearance != null && !mHeaderAppearance.BackColor.IsEmpty)
            {
                using (Brush b = new SolidBrush(mHeaderAppearance.BackColor))
                {
                    g.FillRectangle(b, header);
                }
            }
            using (Pen pen = new Pen(border))
            {
                if (mBorderStyle == GroupBoxBorderStyle.HeaderLine)
                {
                    g.DrawLine(pen, 0, header.Bottom - 1, r.Width - 1, header.Bottom - 1);
                }
                else if (r.Width > 1 && r.Height > top + 1)
                {
                    g.DrawRectangle(pen, 0, top, r.Width - 1, r.Height - top - 1);
                }
            }
            DrawHeader(g, header, !headerFilled && mBorderStyle != GroupBoxBorderStyle.HeaderLine);
            foreach (UIElement child in root.ChildElements[0].ChildElements)
            {
                child.Draw(g);
            }
        }

        /// <summary>
        /// Draws image and caption in the header; clearBehind paints the control's background
        /// under the caption so it interrupts the border line.
        /// </summary>
        internal virtual void DrawHeader(Graphics g, Rectangle header, bool clearBehind)
        {
            int x = HeaderIndent;
            Image image = HeaderImage;
            Font font = HeaderFont;
            Size textSize = TextRenderer.MeasureText(g, Text ?? string.Empty, font);
            int contentWidth = textSize.Width + (image != null ? image.Width + 4 : 0);
            if (mCaptionAlignment == GroupBoxCaptionAlignment.Center)
            {
                x = Math.Max(x, (header.Width - contentWidth) / 2);
            }
            else if (mCaptionAlignment == GroupBoxCaptionAlignment.Far)
            {
                x = Math.Max(x, header.Width - contentWidth - 6);
            }
            if (clearBehind)
            {
                using (Brush b = new SolidBrush(BackColor))
                {
                    g.FillRectangle(b, x - 2, header.Y, contentWidth + 4, header.Height);
                }
            }
            if (image != null)
            {
                g.DrawImage(image, x, header.Y + (header.Height - image.Height) / 2, image.Width, image.Height);
                x += image.Width + 4;
            }
            Color fore = mHeaderAppearance != null && !mHeaderAppearance.ForeColor.IsEmpty ? mHeaderAppearance.ForeColor : ForeColor;
            if (!Enabled)
            {
                fore = SystemColors.GrayText;
            }
            TextRenderer.DrawText(g, Text ?? string.Empty, font, new Rectangle(x, header.Y, Math.Max(0, header.Width - x), header.Height), fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        /// <summary>
        /// Repaints when the caption changes.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        /// <summary>
        /// Lays the header out again for the new font.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutChanged();
        }

        private void Appearance_Changed(object sender, EventArgs e)
        {
            LayoutChanged();
        }
    }

    /// <summary>
    /// A group box with a caption.
    /// </summary>
    public class UltraGroupBox : UltraGroupBoxBase
    {
    }

    /// <summary>
    /// A group box that collapses to its header and expands again, by code or by clicking the
    /// header; its controls sit on an UltraExpandableGroupBoxPanel.
    /// </summary>
    public class UltraExpandableGroupBox : UltraGroupBoxBase
    {
        private bool mExpanded = true;
        private Size mExpandedSize;

        /// <summary>
        /// Raised after the box was expanded or collapsed.
        /// </summary>
        public event EventHandler ExpandedStateChanged;

        /// <summary>
        /// Whether the box shows its content.
        /// </summary>
        public bool Expanded
        {
            get { return mExpanded; }
            set
            {
                if (mExpanded == value)
                {
                    return;
                }
                if (!value)
                {
                    mExpandedSize = Size;
                }
                mExpanded = value;
                foreach (Control child in Controls)
                {
                    child.Visible = value;
                }
                Size = value ? ExpandedSize : new Size(Width, HeaderHeight + 2);
                LayoutChanged();
                if (ExpandedStateChanged != null)
                {
                    ExpandedStateChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Size of the box when expanded.
        /// </summary>
        public Size ExpandedSize
        {
            get { return mExpandedSize.IsEmpty ? Size : mExpandedSize; }
            set
            {
                mExpandedSize = value;
                if (mExpanded)
                {
                    Size = value;
                }
            }
        }

        /// <summary>
        /// Name of the style set; kept for the designer, styling is not used.
        /// </summary>
        public string StyleSetName { get; set; }

        /// <summary>
        /// What a click on the header does.
        /// </summary>
        public GroupBoxHeaderClickAction HeaderClickAction { get; set; }

        /// <summary>
        /// Look of the box.
        /// </summary>
        public GroupBoxViewStyle ViewStyle { get; set; }

        /// <summary>
        /// Whether the expansion indicator is shown in the header.
        /// </summary>
        public GroupBoxExpansionIndicator ExpansionIndicator { get; set; }

        /// <summary>
        /// Image of the indicator while collapsed.
        /// </summary>
        public Image ExpansionIndicatorCollapsed { get; set; }

        /// <summary>
        /// Image of the indicator while expanded.
        /// </summary>
        public Image ExpansionIndicatorExpanded { get; set; }

        /// <summary>
        /// Whether a long caption wraps.
        /// </summary>
        public bool WrapText { get; set; }

        internal override int HeaderIndent
        {
            get { return ExpansionIndicator == GroupBoxExpansionIndicator.None ? 6 : 22; }
        }

        /// <summary>
        /// Collapsed, only the header; expanded, tall enough for its content with AutoSize, else
        /// its expanded size.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            if (!mExpanded)
            {
                return new Size(Width, HeaderHeight + 2);
            }
            if (!AutoSize)
            {
                return ExpandedSize;
            }
            int bottom = HeaderHeight;
            foreach (Control child in Controls)
            {
                bottom = Math.Max(bottom, child.Top + child.GetPreferredSize(new Size(Width - Padding.Horizontal - 6, int.MaxValue)).Height);
            }
            return new Size(Width, bottom + 3);
        }

        internal override void DrawHeader(Graphics g, Rectangle header, bool clearBehind)
        {
            base.DrawHeader(g, header, clearBehind);
            if (ExpansionIndicator == GroupBoxExpansionIndicator.None)
            {
                return;
            }
            Image image = mExpanded ? ExpansionIndicatorExpanded : ExpansionIndicatorCollapsed;
            Rectangle box = new Rectangle(5, header.Y + (header.Height - 11) / 2, 11, 11);
            if (image != null)
            {
                g.DrawImage(image, box.X, header.Y + (header.Height - image.Height) / 2, image.Width, image.Height);
                return;
            }
            g.FillRectangle(SystemBrushes.Window, box);
            g.DrawRectangle(SystemPens.ControlDark, box);
            g.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 5, box.Right - 2, box.Y + 5);
            if (!mExpanded)
            {
                g.DrawLine(SystemPens.ControlText, box.X + 5, box.Y + 2, box.X + 5, box.Bottom - 2);
            }
        }

        /// <summary>
        /// Toggles the box when the header (or its indicator) is clicked.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left || e.Y >= HeaderHeight)
            {
                return;
            }
            bool onIndicator = ExpansionIndicator != GroupBoxExpansionIndicator.None && e.X < HeaderIndent;
            if (onIndicator || HeaderClickAction == GroupBoxHeaderClickAction.ToggleExpansion)
            {
                Expanded = !Expanded;
            }
        }
    }

    /// <summary>
    /// The panel inside an UltraExpandableGroupBox that holds its controls.
    /// </summary>
    public class UltraExpandableGroupBoxPanel : Panel
    {
    }

    /// <summary>
    /// The root element of a group box.
    /// </summary>
    internal class GroupBoxUIElement : UIElement
    {
        internal GroupBoxUIElement() : base(null)
        {
        }
    }

    /// <summary>
    /// The header element of a group box.
    /// </summary>
    public class GroupBoxHeaderUIElement : UIElement
    {
        internal GroupBoxHeaderUIElement(UIElement parent) : base(parent)
        {
        }
    }

    /// <summary>
    /// Border of a group box.
    /// </summary>
    public enum GroupBoxBorderStyle
    {
        Default,
        ControlBorder,
        HeaderLine,
        RectangularSolid
    }

    /// <summary>
    /// Alignment of a group box caption.
    /// </summary>
    public enum GroupBoxCaptionAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    /// <summary>
    /// Whether an expandable group box shows its expansion indicator.
    /// </summary>
    public enum GroupBoxExpansionIndicator
    {
        Default,
        None
    }

    /// <summary>
    /// What a click on an expandable group box header does.
    /// </summary>
    public enum GroupBoxHeaderClickAction
    {
        Default,
        None,
        ToggleExpansion
    }

    /// <summary>
    /// Where a group box header sits.
    /// </summary>
    public enum GroupBoxHeaderPosition
    {
        Default,
        TopOnBorder,
        TopInsideBorder,
        TopOutsideBorder,
        TopLeft
    }

    /// <summary>
    /// Look of a group box.
    /// </summary>
    public enum GroupBoxViewStyle
    {
        Default,
        Office2003
    }
}
