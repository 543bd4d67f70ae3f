// Part of the stand-in for the Infragistics WinForms controls: the tab control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// A tab control: a strip of tabs above the page of the selected tab. The pages
    /// (UltraTabPageControl) are the control's own children, so adding a tab raises ControlAdded
    /// with its page; controls on the shared controls page show on every tab.
    /// </summary>
    public class UltraTabControl : UltraControlBase
    {
        private readonly UltraTabsCollection mTabs;
        private readonly List<KeyValuePair<Rectangle, UltraTab>> mTabBounds = new List<KeyValuePair<Rectangle, UltraTab>>();
        private UltraTabSharedControlsPage mSharedControlsPage;
        private UltraTab mSelectedTab;

        /// <summary>
        /// Creates a tab control without tabs.
        /// </summary>
        public UltraTabControl()
        {
            mTabs = new UltraTabsCollection(this);
            SetStyle(ControlStyles.ContainerControl | ControlStyles.Selectable, true);
            Size = new Size(200, 100);
        }

        /// <summary>
        /// Raised before another tab is selected; can be cancelled.
        /// </summary>
        public event SelectedTabChangingEventHandler SelectedTabChanging;

        /// <summary>
        /// Raised after another tab was selected.
        /// </summary>
        public event SelectedTabChangedEventHandler SelectedTabChanged;

        /// <summary>
        /// Raised after another tab became active.
        /// </summary>
        public event ActiveTabChangedEventHandler ActiveTabChanged;

        /// <summary>
        /// The tabs.
        /// </summary>
        public UltraTabsCollection Tabs
        {
            get { return mTabs; }
        }

        /// <summary>
        /// The tab whose page is shown, or null. Setting it raises SelectedTabChanging and
        /// SelectedTabChanged.
        /// </summary>
        public UltraTab SelectedTab
        {
            get { return mSelectedTab; }
            set { Select(value); }
        }

        /// <summary>
        /// The active tab; the same as the selected tab.
        /// </summary>
        public UltraTab ActiveTab
        {
            get { return mSelectedTab; }
            set { Select(value); }
        }

        /// <summary>
        /// The page whose controls show on every tab.
        /// </summary>
        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return mSharedControlsPage; }
            set
            {
                mSharedControlsPage = value;
                if (value != null)
                {
                    value.Visible = false;
                    ShowSharedControls();
                }
            }
        }

        /// <summary>
        /// The area the selected page fills: the client area below the tab strip.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = ClientRectangle;
                int strip = StripHeight;
                return new Rectangle(r.X + 1, r.Y + strip, Math.Max(0, r.Width - 2), Math.Max(0, r.Height - strip - 1));
            }
        }

        private int StripHeight
        {
            get { return Font.Height + 9; }
        }

        /// <summary>
        /// The tab whose header lies under point (client coordinates), or null.
        /// </summary>
        public UltraTab TabFromPoint(Point point)
        {
            foreach (KeyValuePair<Rectangle, UltraTab> tab in mTabBounds)
            {
                if (tab.Key.Contains(point))
                {
                    return tab.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Selects tab, raising the changing and changed events.
        /// </summary>
        internal void Select(UltraTab tab)
        {
            if (tab == mSelectedTab)
            {
                return;
            }
            SelectedTabChangingEventArgs changing = new SelectedTabChangingEventArgs(tab);
            if (SelectedTabChanging != null)
            {
                SelectedTabChanging(this, changing);
            }
            if (changing.Cancel)
            {
                return;
            }
            UltraTab previous = mSelectedTab;
            mSelectedTab = tab;
            ShowSelectedPage();
            if (SelectedTabChanged != null)
            {
                SelectedTabChanged(this, new SelectedTabChangedEventArgs(tab, previous));
            }
            if (ActiveTabChanged != null)
            {
                ActiveTabChanged(this, new ActiveTabChangedEventArgs());
            }
        }

        /// <summary>
        /// Called when a tab was added: makes sure it has a page among the children, and selects
        /// it when it is the first visible tab.
        /// </summary>
        internal void TabAdded(UltraTab tab)
        {
            UltraTabPageControl page = tab.TabPage;
            page.Visible = false;
            if (page.Parent != this)
            {
                Controls.Add(page);
            }
            if (mSelectedTab == null && tab.Visible)
            {
                Select(tab);
            }
            else
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Called when a tab was removed: takes its page out and selects a neighbour.
        /// </summary>
        internal void TabRemoved(UltraTab tab, int index)
        {
            if (tab.HasTabPage && tab.TabPage.Parent == this)
            {
                Controls.Remove(tab.TabPage);
            }
            if (tab == mSelectedTab)
            {
                mSelectedTab = null;
                UltraTab next = null;
                for (int i = Math.Min(index, mTabs.Count - 1); i >= 0 && next == null; i--)
                {
                    if (mTabs[i].Visible)
                    {
                        next = mTabs[i];
                    }
                }
                Select(next);
            }
            Invalidate();
        }

        /// <summary>
        /// Called when a tab was hidden or shown.
        /// </summary>
        internal void TabVisibleChanged(UltraTab tab)
        {
            if (!tab.Visible && tab == mSelectedTab)
            {
                UltraTab next = null;
                foreach (UltraTab other in mTabs)
                {
                    if (other.Visible && other != tab)
                    {
                        next = other;
                        break;
                    }
                }
                Select(next);
            }
            else if (tab.Visible && mSelectedTab == null)
            {
                Select(tab);
            }
            Invalidate();
        }

        private void ShowSelectedPage()
        {
            SuspendLayout();
            foreach (UltraTab tab in mTabs)
            {
                if (tab.HasTabPage && tab != mSelectedTab)
                {
                    tab.TabPage.Visible = false;
                }
            }
            if (mSelectedTab != null)
            {
                UltraTabPageControl page = mSelectedTab.TabPage;
                page.Bounds = DisplayRectangle;
                page.Visible = true;
                page.BringToFront();
            }
            ShowSharedControls();
            ResumeLayout(true);
            Invalidate();
        }

        private void ShowSharedControls()
        {
            if (mSharedControlsPage == null || mSelectedTab == null)
            {
                return;
            }
            UltraTabPageControl page = mSelectedTab.TabPage;
            foreach (UltraTab tab in mTabs)
            {
                if (tab.HasTabPage && tab.TabPage != page)
                {
                    foreach (Control shared in tab.TabPage.SharedControls.ToArray())
                    {
                        tab.TabPage.Controls.Remove(shared);
                        tab.TabPage.SharedControls.Remove(shared);
                        mSharedControlsPage.Controls.Add(shared);
                    }
                }
            }
            Control[] controls = new Control[mSharedControlsPage.Controls.Count];
            mSharedControlsPage.Controls.CopyTo(controls, 0);
            foreach (Control shared in controls)
            {
                page.Controls.Add(shared);
                page.SharedControls.Add(shared);
                shared.BringToFront();
            }
        }

        /// <summary>
        /// Keeps the selected page filling the area below the strip.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (mSelectedTab != null && mSelectedTab.HasTabPage)
            {
                mSelectedTab.TabPage.Bounds = DisplayRectangle;
            }
        }

        /// <summary>
        /// Draws the tab strip.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            mTabBounds.Clear();
            int strip = StripHeight;
            List<UltraTab> visible = new List<UltraTab>();
            List<int> widths = new List<int>();
            int total = 0;
            foreach (UltraTab tab in mTabs)
            {
                if (!tab.Visible)
                {
                    continue;
                }
                Image image = tab.HasAppearance ? tab.Appearance.GetImage(null) : null;
                int w = TextRenderer.MeasureText(g, tab.Text, Font).Width + 12 + (image != null ? 20 : 0);
                visible.Add(tab);
                widths.Add(w);
                total += w;
            }
            int available = Math.Max(1, Width - 4);
            int x = 2;
            for (int i = 0; i < visible.Count; i++)
            {
                UltraTab tab = visible[i];
                int w = total > available ? Math.Max(24, widths[i] * available / total) : widths[i];
                bool selected = tab == mSelectedTab;
                Rectangle r = new Rectangle(x, selected ? 1 : 3, w, strip - (selected ? 1 : 3));
                mTabBounds.Add(new KeyValuePair<Rectangle, UltraTab>(r, tab));
                Appearance app = tab.HasAppearance ? tab.Appearance : null;
                Color back = app != null && !app.BackColor.IsEmpty ? app.BackColor : selected ? SystemColors.Window : SystemColors.Control;
                using (Brush b = new SolidBrush(back))
                {
                    g.FillRectangle(b, r);
                }
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width, r.Height + (selected ? 1 : 0));
                int textX = r.X + 6;
                Image image = app != null ? app.GetImage(null) : null;
                if (image != null)
                {
                    g.DrawImage(image, new Rectangle(r.X + 4, r.Y + (r.Height - 16) / 2, 16, 16));
                    textX += 20;
                }
                Color fore = app != null && !app.ForeColor.IsEmpty ? app.ForeColor : SystemColors.ControlText;
                TextRenderer.DrawText(g, tab.Text, Font, new Rectangle(textX, r.Y, Math.Max(0, r.Right - textX - 2), r.Height), fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                x += w;
            }
            g.DrawLine(SystemPens.ControlDark, 0, strip, Width - 1, strip);
            g.DrawRectangle(SystemPens.ControlDark, 0, strip, Width - 1, Math.Max(0, Height - strip - 1));
        }

        /// <summary>
        /// Selects the tab clicked.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            UltraTab tab = TabFromPoint(e.Location);
            if (tab != null && e.Button == MouseButtons.Left)
            {
                Select(tab);
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Ctrl+Tab and Ctrl+Shift+Tab move between tabs.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Tab && (keyData & Keys.Control) == Keys.Control && mSelectedTab != null)
            {
                List<UltraTab> visible = new List<UltraTab>();
                foreach (UltraTab tab in mTabs)
                {
                    if (tab.Visible)
                    {
                        visible.Add(tab);
                    }
                }
                int index = visible.IndexOf(mSelectedTab);
                int step = (keyData & Keys.Shift) == Keys.Shift ? -1 : 1;
                Select(visible[(index + step + visible.Count) % visible.Count]);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>
    /// One tab: its header text and appearance, and the page shown when it is selected.
    /// </summary>
    public class UltraTab : KeyedSubObjectBase, IDisposable
    {
        private UltraTabPageControl mTabPage;
        private Appearance mAppearance;
        private string mText;
        private bool mVisible = true;

        /// <summary>
        /// Creates a tab.
        /// </summary>
        public UltraTab()
        {
        }

        internal UltraTabControl TabControl { get; set; }

        /// <summary>
        /// Header text.
        /// </summary>
        public string Text
        {
            get { return mText ?? string.Empty; }
            set
            {
                mText = value;
                if (TabControl != null)
                {
                    TabControl.Invalidate();
                }
            }
        }

        /// <summary>
        /// The page shown when the tab is selected; created on first use.
        /// </summary>
        public UltraTabPageControl TabPage
        {
            get
            {
                if (mTabPage == null)
                {
                    TabPage = new UltraTabPageControl();
                }
                return mTabPage;
            }
            set
            {
                mTabPage = value;
                if (value != null)
                {
                    value.Tab = this;
                }
            }
        }

        internal bool HasTabPage
        {
            get { return mTabPage != null; }
        }

        /// <summary>
        /// Whether the tab is shown in the strip.
        /// </summary>
        public bool Visible
        {
            get { return mVisible; }
            set
            {
                if (mVisible == value)
                {
                    return;
                }
                mVisible = value;
                if (TabControl != null)
                {
                    TabControl.TabVisibleChanged(this);
                }
            }
        }

        /// <summary>
        /// Position of the tab, or -1.
        /// </summary>
        public int Index
        {
            get { return TabControl == null ? -1 : TabControl.Tabs.IndexOf(this); }
        }

        /// <summary>
        /// Look of the header: image and colours.
        /// </summary>
        public Appearance Appearance
        {
            get
            {
                if (mAppearance == null)
                {
                    mAppearance = new Appearance();
                    mAppearance.Changed += delegate
                    {
                        if (TabControl != null)
                        {
                            TabControl.Invalidate();
                        }
                    };
                }
                return mAppearance;
            }
        }

        internal bool HasAppearance
        {
            get { return mAppearance != null; }
        }

        /// <summary>
        /// Whether the tab is the active one; setting true activates it.
        /// </summary>
        public bool Active
        {
            get { return TabControl != null && TabControl.ActiveTab == this; }
            set
            {
                if (value && TabControl != null)
                {
                    TabControl.Select(this);
                }
            }
        }

        /// <summary>
        /// Whether the tab is the selected one; setting true selects it.
        /// </summary>
        public bool Selected
        {
            get { return TabControl != null && TabControl.SelectedTab == this; }
            set
            {
                if (value && TabControl != null)
                {
                    TabControl.Select(this);
                }
            }
        }

        /// <summary>
        /// Removes the tab from its control and disposes its page.
        /// </summary>
        public void Dispose()
        {
            if (TabControl != null)
            {
                TabControl.Tabs.Remove(this);
            }
            if (mTabPage != null)
            {
                mTabPage.Dispose();
            }
        }
    }

    /// <summary>
    /// The tabs of a tab control.
    /// </summary>
    public class UltraTabsCollection : KeyedSubObjectsCollectionBase<UltraTab>
    {
        private readonly UltraTabControl mOwner;

        internal UltraTabsCollection(UltraTabControl owner)
        {
            mOwner = owner;
        }

        /// <summary>
        /// Adds a tab with the given key and text, with a new page.
        /// </summary>
        public UltraTab Add(string key, string text)
        {
            UltraTab tab = new UltraTab();
            tab.Key = key;
            tab.Text = text;
            Add(tab);
            return tab;
        }

        /// <summary>
        /// Adds tabs; a tab without a page gets a new one.
        /// </summary>
        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs)
            {
                Add(tab);
            }
        }

        /// <summary>
        /// Removes a tab and takes its page out of the control.
        /// </summary>
        public void Remove(UltraTab tab)
        {
            int index = mItems.IndexOf(tab);
            if (index < 0)
            {
                return;
            }
            mItems.RemoveAt(index);
            tab.TabControl = null;
            mOwner.TabRemoved(tab, index);
        }

        private void Add(UltraTab tab)
        {
            tab.TabControl = mOwner;
            mItems.Add(tab);
            mOwner.TabAdded(tab);
        }
    }

    /// <summary>
    /// The page of a tab: the container for the tab's controls.
    /// </summary>
    public class UltraTabPageControl : Panel
    {
        /// <summary>
        /// The tab the page belongs to.
        /// </summary>
        public UltraTab Tab { get; internal set; }

        /// <summary>
        /// Shared controls currently shown on this page.
        /// </summary>
        internal List<Control> SharedControls { get; } = new List<Control>();
    }

    /// <summary>
    /// The page whose controls show on every tab of its control.
    /// </summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    /// <summary>
    /// Arguments of SelectedTabChanging.
    /// </summary>
    public class SelectedTabChangingEventArgs : CancelEventArgs
    {
        internal SelectedTabChangingEventArgs(UltraTab tab)
        {
            Tab = tab;
        }

        /// <summary>
        /// The tab about to be selected.
        /// </summary>
        public UltraTab Tab { get; private set; }
    }

    /// <summary>
    /// Arguments of SelectedTabChanged.
    /// </summary>
    public class SelectedTabChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments for a change from previousSelectedTab to tab.
        /// </summary>
        public SelectedTabChangedEventArgs(UltraTab tab, UltraTab previousSelectedTab)
        {
            Tab = tab;
            PreviousSelectedTab = previousSelectedTab;
        }

        /// <summary>
        /// The tab now selected.
        /// </summary>
        public UltraTab Tab { get; private set; }

        /// <summary>
        /// The tab selected before.
        /// </summary>
        public UltraTab PreviousSelectedTab { get; private set; }
    }

    /// <summary>
    /// Arguments of ActiveTabChanged.
    /// </summary>
    public class ActiveTabChangedEventArgs : EventArgs
    {
        internal ActiveTabChangedEventArgs()
        {
        }
    }

    /// <summary>
    /// Handler of SelectedTabChanging.
    /// </summary>
    public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);

    /// <summary>
    /// Handler of SelectedTabChanged.
    /// </summary>
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    /// <summary>
    /// Handler of ActiveTabChanged.
    /// </summary>
    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);
}
