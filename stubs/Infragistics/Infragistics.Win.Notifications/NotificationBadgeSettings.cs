// Part of the stand-in for the Infragistics WinForms controls: notification badges on explorer bar items.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.Notifications
{
    /// <summary>
    /// How the notification badges of a control look and when they show.
    /// </summary>
    public class NotificationBadgeSettings
    {
        private Appearance mAppearance;

        /// <summary>
        /// Colours and font of the badges.
        /// </summary>
        public Appearance Appearance
        {
            get { return mAppearance ?? (mAppearance = new Appearance()); }
            set { mAppearance = value; }
        }

        /// <summary>
        /// Border of the badges.
        /// </summary>
        public UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>
        /// Corner of the item area the badge is drawn in.
        /// </summary>
        public DisplayArea PreferredDisplayArea { get; set; }

        /// <summary>
        /// When badges show: Automatic shows a badge whenever it has text.
        /// </summary>
        public NotificationBadgeVisibility Visibility { get; set; }
    }

    /// <summary>
    /// The element of a notification badge.
    /// </summary>
    public class NotificationUIElement : UIElement
    {
        private readonly NotificationBadgeSettings mSettings;
        private readonly string mText;

        internal NotificationUIElement(UIElement parent, NotificationBadgeSettings settings, string text) : base(parent)
        {
            mSettings = settings;
            mText = text;
        }

        /// <summary>
        /// The size a badge with the given text needs.
        /// </summary>
        internal static Size Measure(Graphics g, NotificationBadgeSettings settings, string text, Font font)
        {
            Size size = TextRenderer.MeasureText(g, text, BadgeFont(settings, font), Size.Empty, TextFormatFlags.NoPadding);
            return new Size(Math.Max(size.Width + 8, size.Height + 4), size.Height + 4);
        }

        private static Font BadgeFont(NotificationBadgeSettings settings, Font font)
        {
            return settings.Appearance.FontData.IsSet ? settings.Appearance.FontData.CreateFont(font) : font;
        }

        internal override void DrawSelf(Graphics g)
        {
            Appearance app = mSettings.Appearance;
            Color back = app.BackColor.IsEmpty ? Color.FromArgb(56, 86, 135) : app.BackColor;
            Color fore = app.ForeColor.IsEmpty ? Color.White : app.ForeColor;
            Rectangle r = Rect;
            using (GraphicsPath path = new GraphicsPath())
            {
                int d = Math.Min(r.Height, r.Width);
                path.AddArc(r.X, r.Y, d, d - 1, 90, 180);
                path.AddArc(r.Right - d, r.Y, d - 1, d - 1, 270, 180);
                path.CloseFigure();
                SmoothingMode old = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (Brush b = new SolidBrush(back))
                {
                    g.FillPath(b, path);
                }
                g.SmoothingMode = old;
            }
            Control control = Control;
            TextRenderer.DrawText(g, mText, BadgeFont(mSettings, control != null ? control.Font : Control.DefaultFont), r, fore,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }
    }

    /// <summary>
    /// Corner where a badge is placed.
    /// </summary>
    public enum DisplayArea
    {
        Default,
        LeftTop
    }

    /// <summary>
    /// When a badge is shown.
    /// </summary>
    public enum NotificationBadgeVisibility
    {
        Default,
        Automatic,
        Hidden
    }
}
