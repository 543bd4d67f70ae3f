// Part of the stand-in for the Infragistics WinForms controls: the windows the dock manager lays panes out in.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// The strip at one side of the host holding a pinned dock area's windows, stacked, with a
    /// splitter on its inner edge to resize it.
    /// </summary>
    public class WindowDockingArea : Control
    {
        private const int SplitterWidth = 4;
        private Point mDragStart;
        private Size mDragSize;
        private bool mDragging;

        /// <summary>
        /// Creates an empty docking area.
        /// </summary>
        public WindowDockingArea()
        {
            SetStyle(ControlStyles.ContainerControl, true);
        }

        /// <summary>
        /// The dock manager the area belongs to.
        /// </summary>
        public UltraDockManager Owner { get; set; }

        /// <summary>
        /// The client area less the splitter on the inner edge.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = ClientRectangle;
                switch (Dock)
                {
                    case DockStyle.Left:
                        r.Width -= SplitterWidth;
                        break;
                    case DockStyle.Right:
                        r.X += SplitterWidth;
                        r.Width -= SplitterWidth;
                        break;
                    case DockStyle.Top:
                        r.Height -= SplitterWidth;
                        break;
                    case DockStyle.Bottom:
                        r.Y += SplitterWidth;
                        r.Height -= SplitterWidth;
                        break;
                }
                r.Width = Math.Max(0, r.Width);
                r.Height = Math.Max(0, r.Height);
                return r;
            }
        }

        /// <summary>
        /// Stacks the visible windows: one above the other in a side area, next to each other in
        /// a top or bottom area.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            List<Control> windows = new List<Control>();
            foreach (Control child in Controls)
            {
                DockableWindow window = child as DockableWindow;
                if (window != null ? window.Shown : child.Visible)
                {
                    windows.Add(child);
                }
            }
            Rectangle r = DisplayRectangle;
            bool horizontal = Dock == DockStyle.Top || Dock == DockStyle.Bottom;
            for (int i = 0; i < windows.Count; i++)
            {
                windows[i].Dock = DockStyle.None;
                if (horizontal)
                {
                    int w = r.Width / windows.Count;
                    windows[i].Bounds = new Rectangle(r.X + i * w, r.Y, i == windows.Count - 1 ? r.Width - i * w : w, r.Height);
                }
                else
                {
                    int h = r.Height / windows.Count;
                    windows[i].Bounds = new Rectangle(r.X, r.Y + i * h, r.Width, i == windows.Count - 1 ? r.Height - i * h : h);
                }
            }
        }

        private bool OnSplitter(Point p)
        {
            Rectangle r = DisplayRectangle;
            return ClientRectangle.Contains(p) && !r.Contains(p);
        }

        /// <summary>
        /// Starts resizing when the splitter is pressed.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && OnSplitter(e.Location))
            {
                mDragging = true;
                mDragStart = PointToScreen(e.Location);
                mDragSize = Size;
                Capture = true;
            }
        }

        /// <summary>
        /// Resizes while the splitter is dragged.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool horizontal = Dock == DockStyle.Top || Dock == DockStyle.Bottom;
            Cursor = OnSplitter(e.Location) || mDragging ? (horizontal ? Cursors.HSplit : Cursors.VSplit) : Cursors.Default;
            if (!mDragging)
            {
                return;
            }
            Point p = PointToScreen(e.Location);
            int dx = p.X - mDragStart.X;
            int dy = p.Y - mDragStart.Y;
            switch (Dock)
            {
                case DockStyle.Left:
                    Width = Math.Max(SplitterWidth + 20, mDragSize.Width + dx);
                    break;
                case DockStyle.Right:
                    Width = Math.Max(SplitterWidth + 20, mDragSize.Width - dx);
                    break;
                case DockStyle.Top:
                    Height = Math.Max(SplitterWidth + 20, mDragSize.Height + dy);
                    break;
                case DockStyle.Bottom:
                    Height = Math.Max(SplitterWidth + 20, mDragSize.Height - dy);
                    break;
            }
        }

        /// <summary>
        /// Ends resizing.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mDragging = false;
            Capture = false;
        }
    }

    /// <summary>
    /// The window a control pane is shown in: a caption with the pane's text and its pin and
    /// close buttons over the pane's control.
    /// </summary>
    public class DockableWindow : Control
    {
        private const int CaptionHeight = 20;
        private bool mShown = true;

        /// <summary>
        /// Creates an empty window.
        /// </summary>
        public DockableWindow()
        {
            SetStyle(ControlStyles.ContainerControl | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// The dock manager the window belongs to.
        /// </summary>
        public UltraDockManager Owner { get; set; }

        /// <summary>
        /// Whether the manager shows the window (its Visible also depends on its parents).
        /// </summary>
        internal bool Shown
        {
            get { return mShown; }
            set
            {
                mShown = value;
                Visible = value;
            }
        }

        /// <summary>
        /// The pane shown in the window: the pane of the control it holds.
        /// </summary>
        public DockableControlPane Pane
        {
            get
            {
                if (Owner == null)
                {
                    return null;
                }
                foreach (Control child in Controls)
                {
                    DockableControlPane pane = Owner.ControlPanes[child];
                    if (pane != null)
                    {
                        return pane;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The client area less the caption.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = ClientRectangle;
                return new Rectangle(r.X, r.Y + CaptionHeight, r.Width, Math.Max(0, r.Height - CaptionHeight));
            }
        }

        private Rectangle CloseButton
        {
            get { return new Rectangle(Width - 18, 3, 14, 14); }
        }

        private Rectangle PinButton
        {
            get { return new Rectangle(Width - 36, 3, 14, 14); }
        }

        /// <summary>
        /// Draws the caption and its buttons.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DockableControlPane pane = Pane;
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            bool active = ContainsFocus;
            Appearance app = pane == null ? null : active ? pane.Settings.ActiveCaptionAppearance : pane.Settings.CaptionAppearance;
            Color back = app != null && !app.BackColor.IsEmpty ? app.BackColor : active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
            Color fore = app != null && !app.ForeColor.IsEmpty ? app.ForeColor : active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
            using (Brush b = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(b, caption);
            }
            Font font = app != null && app.FontData.IsSet ? app.FontData.CreateFont(Font) : Font;
            TextRenderer.DrawText(e.Graphics, pane == null ? Text : pane.Text, font, new Rectangle(4, 0, Math.Max(0, Width - 44), CaptionHeight), fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            using (Pen pen = new Pen(fore))
            {
                Rectangle c = CloseButton;
                e.Graphics.DrawLine(pen, c.X + 3, c.Y + 3, c.Right - 4, c.Bottom - 4);
                e.Graphics.DrawLine(pen, c.X + 3, c.Bottom - 4, c.Right - 4, c.Y + 3);
                Rectangle p = PinButton;
                bool pinned = pane == null || pane.DockArea == null || pane.DockArea.Pinned;
                if (pinned)
                {
                    e.Graphics.DrawRectangle(pen, p.X + 5, p.Y + 2, 4, 6);
                    e.Graphics.DrawLine(pen, p.X + 3, p.Y + 8, p.X + 11, p.Y + 8);
                    e.Graphics.DrawLine(pen, p.X + 7, p.Y + 8, p.X + 7, p.Bottom - 1);
                }
                else
                {
                    e.Graphics.DrawRectangle(pen, p.X + 5, p.Y + 5, 6, 4);
                    e.Graphics.DrawLine(pen, p.X + 5, p.Y + 3, p.X + 5, p.Y + 11);
                    e.Graphics.DrawLine(pen, p.X + 1, p.Y + 7, p.X + 5, p.Y + 7);
                }
            }
        }

        /// <summary>
        /// Handles clicks on the caption buttons.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            DockableControlPane pane = Pane;
            if (pane == null || Owner == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            if (CloseButton.Contains(e.Location))
            {
                pane.Closed = true;
                Owner.OnAfterPaneButtonClick(pane, PaneButton.Close);
            }
            else if (PinButton.Contains(e.Location))
            {
                if (pane.DockArea.Pinned)
                {
                    pane.Unpin();
                }
                else
                {
                    pane.Pin();
                }
                Owner.OnAfterPaneButtonClick(pane, PaneButton.Pin);
            }
        }

        /// <summary>
        /// Repaints the caption when the focus enters.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            Invalidate(new Rectangle(0, 0, Width, CaptionHeight));
        }

        /// <summary>
        /// Repaints the caption when the focus leaves.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Invalidate(new Rectangle(0, 0, Width, CaptionHeight));
        }
    }

    /// <summary>
    /// The strip at one side of the host with a tab for each pane of an unpinned area there;
    /// pointing at a tab flies the pane out.
    /// </summary>
    public class UnpinnedTabArea : Control
    {
        private readonly List<KeyValuePair<Rectangle, DockableControlPane>> mTabs = new List<KeyValuePair<Rectangle, DockableControlPane>>();

        /// <summary>
        /// Creates an empty tab strip.
        /// </summary>
        public UnpinnedTabArea()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// The dock manager the strip belongs to.
        /// </summary>
        public UltraDockManager Owner { get; set; }

        /// <summary>
        /// The panes shown as tabs.
        /// </summary>
        internal List<DockableControlPane> Panes { get; } = new List<DockableControlPane>();

        private bool Vertical
        {
            get { return Dock == DockStyle.Left || Dock == DockStyle.Right; }
        }

        /// <summary>
        /// Draws one tab per pane.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            mTabs.Clear();
            int pos = 2;
            foreach (DockableControlPane pane in Panes)
            {
                Size size = TextRenderer.MeasureText(pane.Text, Font);
                Rectangle tab = Vertical ? new Rectangle(1, pos, Width - 2, size.Width + 12) : new Rectangle(pos, 1, size.Width + 12, Height - 2);
                mTabs.Add(new KeyValuePair<Rectangle, DockableControlPane>(tab, pane));
                e.Graphics.FillRectangle(SystemBrushes.ControlLightLight, tab);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, tab);
                if (Vertical)
                {
                    System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
                    e.Graphics.TranslateTransform(tab.Right - 3, tab.Y + 6);
                    e.Graphics.RotateTransform(90);
                    e.Graphics.DrawString(pane.Text, Font, SystemBrushes.ControlText, 0, 0);
                    e.Graphics.Restore(state);
                    pos += tab.Height + 4;
                }
                else
                {
                    TextRenderer.DrawText(e.Graphics, pane.Text, Font, tab, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    pos += tab.Width + 4;
                }
            }
        }

        private DockableControlPane PaneAt(Point p)
        {
            foreach (KeyValuePair<Rectangle, DockableControlPane> tab in mTabs)
            {
                if (tab.Key.Contains(p))
                {
                    return tab.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Flies out the pane under the mouse.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            DockableControlPane pane = PaneAt(e.Location);
            if (pane != null && Owner != null && Owner.FlyoutPane != pane)
            {
                Owner.FlyOut(pane, this);
            }
        }

        /// <summary>
        /// Flies out the pane clicked.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            DockableControlPane pane = PaneAt(e.Location);
            if (pane != null && Owner != null)
            {
                Owner.FlyOut(pane, this);
            }
        }
    }

    /// <summary>
    /// The panel an unpinned pane flies out in, over the host's content.
    /// </summary>
    public class AutoHideControl : Control
    {
        /// <summary>
        /// Creates the hidden panel.
        /// </summary>
        public AutoHideControl()
        {
            SetStyle(ControlStyles.ContainerControl, true);
            Visible = false;
        }

        /// <summary>
        /// The dock manager the panel belongs to.
        /// </summary>
        public UltraDockManager Owner { get; set; }

        /// <summary>
        /// Flies the pane in again once the focus has left it.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (Owner != null && Owner.FlyoutPane != null)
            {
                Owner.FlyIn(true);
            }
        }
    }
}
