// Part of the stand-in for the Infragistics WinForms controls: the explorer bar.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// A vertical bar of groups, each a header over a list of clickable items. Clicking a header
    /// expands or collapses the group; clicking an item raises ItemClick. The groups and items are
    /// laid out as elements, which a creation filter may adjust, and drawn from them.
    /// </summary>
    public class UltraExplorerBar : UltraControlBase
    {
        private const int HeaderHeight = 24;

        private readonly UltraExplorerBarGroupsCollection mGroups;
        private readonly GroupSettings mGroupSettings = new GroupSettings();
        private readonly NotificationBadgeSettings mNotificationBadgeSettings = new NotificationBadgeSettings();
        private readonly VScrollBar mScrollBar = new VScrollBar();
        private Appearance mAppearance;
        private UltraExplorerBarGroup mActiveGroup;
        private UltraExplorerBarItem mActiveItem;
        private UltraExplorerBarItem mHotItem;
        private UltraExplorerBarItem mPressedItem;
        private UIElement mRootElement;
        private int mContentHeight;
        private TextBox mEditBox;
        private object mEditTarget;

        /// <summary>
        /// Creates an empty bar.
        /// </summary>
        public UltraExplorerBar()
        {
            mGroups = new UltraExplorerBarGroupsCollection(this);
            mGroupSettings.Changed += delegate { LayoutChanged(); };
            Margins = new Margins();
            GroupSpacing = 4;
            ShowDefaultContextMenu = true;
            mScrollBar.Dock = DockStyle.Right;
            mScrollBar.Visible = false;
            mScrollBar.ValueChanged += delegate { LayoutChanged(); };
            Controls.Add(mScrollBar);
            Size = new Size(150, 150);
            SetStyle(ControlStyles.Selectable, true);
        }

        #region Events

        /// <summary>
        /// Raised after another group became active.
        /// </summary>
        public event ActiveGroupChangedEventHandler ActiveGroupChanged;

        /// <summary>
        /// Raised before another group becomes active; can be cancelled.
        /// </summary>
        public event ActiveGroupChangingEventHandler ActiveGroupChanging;

        /// <summary>
        /// Raised on a right click, before the bar's own menu; cancel to suppress it.
        /// </summary>
        public event ContextMenuInitializingEventHandler ContextMenuInitializing;

        /// <summary>
        /// Raised when a group header is clicked.
        /// </summary>
        public event GroupClickEventHandler GroupClick;

        /// <summary>
        /// Raised after a group was dropped at a new place.
        /// </summary>
        public event GroupDroppedEventHandler GroupDropped;

        /// <summary>
        /// Raised after a group caption was edited.
        /// </summary>
        public event GroupExitedEditModeEventHandler GroupExitedEditMode;

        /// <summary>
        /// Raised before an edited group caption is taken; can be cancelled.
        /// </summary>
        public event GroupExitingEditModeEventHandler GroupExitingEditMode;

        /// <summary>
        /// Raised before a group is removed with the Delete key; can be cancelled.
        /// </summary>
        public event GroupRemovingEventHandler GroupRemoving;

        /// <summary>
        /// Raised when an enabled item is clicked.
        /// </summary>
        public event ItemClickEventHandler ItemClick;

        /// <summary>
        /// Raised after an item was dropped at a new place.
        /// </summary>
        public event ItemDroppedEventHandler ItemDropped;

        /// <summary>
        /// Raised after an item text was edited.
        /// </summary>
        public event ItemExitedEditModeEventHandler ItemExitedEditMode;

        /// <summary>
        /// Raised before an edited item text is taken; can be cancelled.
        /// </summary>
        public event ItemExitingEditModeEventHandler ItemExitingEditMode;

        /// <summary>
        /// Raised before an item is removed with the Delete key; can be cancelled.
        /// </summary>
        public event ItemRemovingEventHandler ItemRemoving;

        #endregion

        #region Properties

        /// <summary>
        /// The groups of the bar.
        /// </summary>
        public UltraExplorerBarGroupsCollection Groups
        {
            get { return mGroups; }
        }

        /// <summary>
        /// Defaults of all groups.
        /// </summary>
        public GroupSettings GroupSettings
        {
            get { return mGroupSettings; }
        }

        /// <summary>
        /// Space kept free around the groups.
        /// </summary>
        public Margins Margins { get; private set; }

        /// <summary>
        /// Vertical space between groups.
        /// </summary>
        public int GroupSpacing { get; set; }

        /// <summary>
        /// Space between item columns; kept for the designer.
        /// </summary>
        public int ColumnSpacing { get; set; }

        /// <summary>
        /// How the groups are arranged.
        /// </summary>
        public UltraExplorerBarStyle Style { get; set; }

        /// <summary>
        /// Whether the bar shows its own context menu when ContextMenuInitializing is not cancelled.
        /// </summary>
        public bool ShowDefaultContextMenu { get; set; }

        /// <summary>
        /// Look of the notification badges.
        /// </summary>
        public NotificationBadgeSettings NotificationBadgeSettings
        {
            get { return mNotificationBadgeSettings; }
        }

        /// <summary>
        /// Background of the bar.
        /// </summary>
        public Appearance Appearance
        {
            get { return mAppearance ?? (mAppearance = new Appearance()); }
            set { mAppearance = value; Invalidate(); }
        }

        /// <summary>
        /// The active group, or null. Setting it raises ActiveGroupChanging and ActiveGroupChanged.
        /// </summary>
        public UltraExplorerBarGroup ActiveGroup
        {
            get { return mActiveGroup; }
            set { SetActiveGroup(value); }
        }

        /// <summary>
        /// The active (last clicked) item, or null.
        /// </summary>
        public UltraExplorerBarItem ActiveItem
        {
            get { return mActiveItem; }
            set
            {
                mActiveItem = value;
                if (value != null && value.Group != null)
                {
                    SetActiveGroup(value.Group);
                }
                Invalidate();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The group whose header or items lie under point (client coordinates), or null.
        /// </summary>
        public UltraExplorerBarGroup GroupFromPoint(Point point)
        {
            UIElement element = RootElement.ElementFromPoint(point);
            UltraExplorerBarGroup group = element.GetContext(typeof(UltraExplorerBarGroup)) as UltraExplorerBarGroup;
            if (group != null)
            {
                return group;
            }
            UltraExplorerBarItem item = element.GetContext(typeof(UltraExplorerBarItem)) as UltraExplorerBarItem;
            return item == null ? null : item.Group;
        }

        /// <summary>
        /// The item under point (client coordinates), or null.
        /// </summary>
        public UltraExplorerBarItem ItemFromPoint(Point point)
        {
            return RootElement.ElementFromPoint(point).GetContext(typeof(UltraExplorerBarItem)) as UltraExplorerBarItem;
        }

        /// <summary>
        /// Performs an action as if the user did it: ItemClick clicks the active item.
        /// </summary>
        public void PerformAction(UltraExplorerBarAction action)
        {
            // Every action other than ItemClick is ignored in this stub, unlike Infragistics,
            // where the other UltraExplorerBarAction values, such as moving between items and
            // groups, take effect.
            if (action == UltraExplorerBarAction.ItemClick && mActiveItem != null)
            {
                OnItemClick(mActiveItem);
            }
        }

        /// <summary>
        /// Puts the bar's appearance back to its default.
        /// </summary>
        public void ResetAppearance()
        {
            mAppearance = null;
            Invalidate();
        }

        /// <summary>
        /// Adds the groups and items described in an XML file: Group elements with Key and Text
        /// attributes holding Item elements with Key and Text attributes.
        /// </summary>
        public void LoadFromXml(string fileName)
        {
            // This stub reads its own simple Group/Item format and adds the groups after those
            // already present, unlike Infragistics, where LoadFromXml restores a whole layout
            // written by SaveAsXml.
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            foreach (XmlElement groupNode in doc.DocumentElement.SelectNodes("Group"))
            {
                UltraExplorerBarGroup group = new UltraExplorerBarGroup(groupNode.GetAttribute("Key"));
                group.Text = groupNode.GetAttribute("Text");
                foreach (XmlElement itemNode in groupNode.SelectNodes("Item"))
                {
                    group.Items.Add(itemNode.GetAttribute("Key"), itemNode.GetAttribute("Text"));
                }
                mGroups.Add(group);
            }
        }

        #endregion

        #region Layout

        /// <summary>
        /// Lays the bar out anew and repaints.
        /// </summary>
        internal void LayoutChanged()
        {
            mRootElement = null;
            Invalidate();
        }

        internal void GroupRemoved(UltraExplorerBarGroup group)
        {
            if (mActiveGroup == group)
            {
                mActiveGroup = null;
            }
            if (mActiveItem != null && mActiveItem.Group == null)
            {
                mActiveItem = null;
            }
            LayoutChanged();
        }

        internal void ItemRemoved(UltraExplorerBarItem item)
        {
            if (mActiveItem == item)
            {
                mActiveItem = null;
            }
            if (mHotItem == item)
            {
                mHotItem = null;
            }
            LayoutChanged();
        }

        /// <summary>
        /// Lays the groups and items out if that is pending.
        /// </summary>
        internal void EnsureElements()
        {
            if (mRootElement == null || mRootElement.Rect.Size != ClientSize)
            {
                mRootElement = CreateElements();
            }
        }

        private UIElement RootElement
        {
            get
            {
                if (mRootElement == null || mRootElement.Rect.Size != ClientSize)
                {
                    mRootElement = CreateElements();
                }
                return mRootElement;
            }
        }

        private bool IsLargeStyle(UltraExplorerBarGroup group)
        {
            return group.ResolvedStyle == GroupStyle.LargeImagesWithText;
        }

        private UIElement CreateElements()
        {
            ExplorerBarUIElement root = new ExplorerBarUIElement();
            root.OwnerControl = this;
            root.Rect = ClientRectangle;
            int width = ClientSize.Width - (mScrollBar.Visible ? mScrollBar.Width : 0) - Margins.Left - Margins.Right;
            int y = Margins.Top - (mScrollBar.Visible ? mScrollBar.Value : 0);
            int top = y;
            foreach (UltraExplorerBarGroup group in mGroups)
            {
                group.UIElement = null;
                foreach (UltraExplorerBarItem item in group.Items)
                {
                    item.UIElement = null;
                }
                if (group.Visible && group.HasContainer)
                {
                    group.Container.Visible = false;
                }
                if (!group.Visible)
                {
                    continue;
                }
                GroupUIElement groupElement = new GroupUIElement(root, group);
                int groupTop = y;
                bool headerVisible = group.Settings.HeaderVisible != DefaultableBoolean.False && mGroupSettings.HeaderVisible != DefaultableBoolean.False;
                if (headerVisible)
                {
                    GroupHeaderUIElement header = new GroupHeaderUIElement(groupElement, group);
                    header.Rect = new Rectangle(Margins.Left, y, width, HeaderHeight);
                    groupElement.ChildElements.Add(header);
                    y += HeaderHeight;
                }
                // Only the Listbar style is told apart in this stub. It opens the active group, or
                // the first group when none is active, and every other style is laid out as
                // stacked groups opened by Expanded. Infragistics arranges the
                // OutlookNavigationPane and VisualStudio2005Toolbox styles differently.
                bool open = Style == UltraExplorerBarStyle.Listbar ? group == mActiveGroup || mActiveGroup == null && group.Index == 0 : group.Expanded;
                if (open)
                {
                    y = LayoutItemArea(groupElement, group, y, width);
                }
                groupElement.Rect = new Rectangle(Margins.Left, groupTop, width, y - groupTop);
                root.ChildElements.Add(groupElement);
                group.UIElement = groupElement;
                y += GroupSpacing;
            }
            mContentHeight = y - top + Margins.Bottom;
            UpdateScrollBar();
            return root;
        }

        private int LayoutItemArea(GroupUIElement groupElement, UltraExplorerBarGroup group, int y, int width)
        {
            Margins outer = group.Settings.ItemAreaOuterMargins.Top + group.Settings.ItemAreaOuterMargins.Left > 0 ? group.Settings.ItemAreaOuterMargins : mGroupSettings.ItemAreaOuterMargins;
            Margins inner = group.Settings.ItemAreaInnerMargins.Top + group.Settings.ItemAreaInnerMargins.Left > 0 ? group.Settings.ItemAreaInnerMargins : mGroupSettings.ItemAreaInnerMargins;
            int left = Margins.Left + outer.Left + inner.Left;
            int itemWidth = Math.Max(0, width - outer.Left - outer.Right - inner.Left - inner.Right);
            y += outer.Top + inner.Top;
            if (group.ResolvedStyle == GroupStyle.Container && group.HasContainer)
            {
                UltraExplorerBarContainerControl container = group.Container;
                container.SetBounds(left, y, itemWidth, container.Height);
                container.Visible = true;
                y += container.Height;
            }
            else
            {
                bool large = IsLargeStyle(group);
                int rowHeight = large ? 38 : Math.Max(22, Font.Height + 8);
                foreach (UltraExplorerBarItem item in group.Items)
                {
                    if (!item.Visible)
                    {
                        continue;
                    }
                    ItemUIElement itemElement = new ItemUIElement(groupElement, item);
                    itemElement.Rect = new Rectangle(left, y, itemWidth, rowHeight);
                    groupElement.ChildElements.Add(itemElement);
                    CreateChildElements(itemElement, delegate { CreateItemChildren(itemElement, item, large); });
                    item.UIElement = itemElement;
                    y += rowHeight;
                }
            }
            return y + inner.Bottom + outer.Bottom;
        }

        private void CreateItemChildren(ItemUIElement itemElement, UltraExplorerBarItem item, bool large)
        {
            Rectangle r = itemElement.Rect;
            int imageSize = large ? 32 : 16;
            ItemImageUIElement image = new ItemImageUIElement(itemElement);
            image.Rect = new Rectangle(r.X + 2, r.Y + (r.Height - imageSize) / 2, imageSize, imageSize);
            itemElement.ChildElements.Add(image);
            int textLeft = image.Rect.Right + 4;
            ItemTextAreaUIElement text = new ItemTextAreaUIElement(itemElement);
            text.Rect = new Rectangle(textLeft, r.Y, Math.Max(0, r.Right - textLeft), r.Height);
            itemElement.ChildElements.Add(text);
            if (!string.IsNullOrEmpty(item.NotificationBadgeText) && mNotificationBadgeSettings.Visibility != NotificationBadgeVisibility.Hidden)
            {
                Size size;
                using (Graphics g = CreateGraphics())
                {
                    size = NotificationUIElement.Measure(g, mNotificationBadgeSettings, item.NotificationBadgeText, Font);
                }
                NotificationUIElement badge = new NotificationUIElement(itemElement, mNotificationBadgeSettings, item.NotificationBadgeText);
                badge.Rect = new Rectangle(r.Right - size.Width - 2, r.Y + (r.Height - size.Height) / 2, size.Width, size.Height);
                itemElement.ChildElements.Add(badge);
            }
        }

        private void UpdateScrollBar()
        {
            bool need = mContentHeight > ClientSize.Height && ClientSize.Height > 0;
            if (need)
            {
                mScrollBar.Maximum = mContentHeight;
                mScrollBar.LargeChange = Math.Max(1, ClientSize.Height);
                mScrollBar.SmallChange = 22;
                if (mScrollBar.Value > mContentHeight - ClientSize.Height)
                {
                    mScrollBar.Value = Math.Max(0, mContentHeight - ClientSize.Height);
                }
            }
            else if (mScrollBar.Value != 0)
            {
                mScrollBar.Value = 0;
            }
            if (mScrollBar.Visible != need)
            {
                mScrollBar.Visible = need;
                mRootElement = null;
                Invalidate();
            }
        }

        #endregion

        #region Painting

        /// <summary>
        /// Draws background, group headers and items.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Only the BackColor of the Appearance is used here, over a fixed default color,
            // unlike Infragistics, which also draws the appearance's second color, gradient and
            // background image.
            Color back = mAppearance != null && !mAppearance.BackColor.IsEmpty ? mAppearance.BackColor : Color.FromArgb(214, 223, 247);
            using (Brush b = new SolidBrush(back))
            {
                g.FillRectangle(b, ClientRectangle);
            }
            foreach (UIElement groupElement in RootElement.ChildElements)
            {
                UltraExplorerBarGroup group = (UltraExplorerBarGroup)groupElement.Context;
                foreach (UIElement child in groupElement.ChildElements)
                {
                    if (child is GroupHeaderUIElement)
                    {
                        DrawHeader(g, child.Rect, group);
                    }
                    else if (child is ItemUIElement)
                    {
                        DrawItem(g, (ItemUIElement)child, (UltraExplorerBarItem)child.Context);
                    }
                }
            }
            base.OnPaint(e);
        }

        private void DrawHeader(Graphics g, Rectangle r, UltraExplorerBarGroup group)
        {
            if (r.Width <= 0)
            {
                return;
            }
            bool active = group == mActiveGroup;
            // Header colors and the chevron color are fixed in this stub, and the group's header
            // appearance settings are never consulted, unlike Infragistics, which draws headers
            // from those appearances.
            using (Brush b = new LinearGradientBrush(r, Color.White, active ? Color.FromArgb(166, 190, 233) : Color.FromArgb(199, 211, 247), LinearGradientMode.Horizontal))
            {
                g.FillRectangle(b, r);
            }
            Color fore = Color.FromArgb(33, 93, 198);
            using (Font font = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(g, group.Text, font, new Rectangle(r.X + 6, r.Y, r.Width - 28, r.Height), fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
            int cx = r.Right - 14;
            int cy = r.Y + r.Height / 2;
            using (Pen pen = new Pen(fore, 2))
            {
                if (group.Expanded)
                {
                    g.DrawLines(pen, new Point[] { new Point(cx - 4, cy + 2), new Point(cx, cy - 2), new Point(cx + 4, cy + 2) });
                }
                else
                {
                    g.DrawLines(pen, new Point[] { new Point(cx - 4, cy - 2), new Point(cx, cy + 2), new Point(cx + 4, cy - 2) });
                }
            }
        }

        private void DrawItem(Graphics g, ItemUIElement element, UltraExplorerBarItem item)
        {
            bool enabled = item.ResolvedEnabled;
            if (item == mActiveItem || item == mHotItem && enabled)
            {
                using (Brush b = new SolidBrush(item == mActiveItem ? Color.FromArgb(255, 238, 194) : Color.FromArgb(255, 248, 225)))
                {
                    g.FillRectangle(b, element.Rect);
                }
            }
            foreach (UIElement child in element.ChildElements)
            {
                if (child is ItemImageUIElement)
                {
                    Appearance app = IsLargeStyle(item.Group) ? item.Settings.AppearancesLarge.Appearance : item.Settings.AppearancesSmall.Appearance;
                    Image image = app.GetImage(null) ?? item.Settings.AppearancesSmall.Appearance.GetImage(null);
                    if (image != null)
                    {
                        if (enabled)
                        {
                            g.DrawImage(image, child.Rect);
                        }
                        else
                        {
                            ControlPaint.DrawImageDisabled(g, new Bitmap(image, child.Rect.Size), child.Rect.X, child.Rect.Y, BackColor);
                        }
                    }
                }
                else if (child is ItemTextAreaUIElement)
                {
                    Color fore = !enabled ? SystemColors.GrayText : item == mHotItem ? Color.FromArgb(66, 142, 255) : Color.FromArgb(33, 93, 198);
                    TextRenderer.DrawText(g, item.Text, Font, child.Rect, fore,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
                else
                {
                    child.Draw(g);
                }
            }
        }

        #endregion

        #region Mouse and keyboard

        /// <summary>
        /// Activates the item or group under the mouse.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            EndEdit(true);
            Focus();
            UIElement element = RootElement.ElementFromPoint(e.Location);
            UltraExplorerBarItem item = element.GetContext(typeof(UltraExplorerBarItem)) as UltraExplorerBarItem;
            UltraExplorerBarGroup group = element is GroupHeaderUIElement ? (UltraExplorerBarGroup)element.Context : null;
            mPressedItem = null;
            if (item != null)
            {
                // A left press only marks the item so that the release can click it. This stub
                // never starts a drag, so GroupDropped and ItemDropped are never raised, unlike
                // Infragistics, which lets groups and items be dragged and dropped where their
                // settings allow it.
                if (e.Button == MouseButtons.Left)
                {
                    mPressedItem = item;
                }
                ActiveItem = item;
            }
            else if (group != null)
            {
                SetActiveGroup(group);
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Clicks the item, or toggles the group, under the mouse; a right click raises
        /// ContextMenuInitializing.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            UIElement element = RootElement.ElementFromPoint(e.Location);
            UltraExplorerBarItem item = element.GetContext(typeof(UltraExplorerBarItem)) as UltraExplorerBarItem;
            UltraExplorerBarGroup group = element is GroupHeaderUIElement ? (UltraExplorerBarGroup)element.Context : null;
            if (e.Button == MouseButtons.Left)
            {
                if (item != null && item == mPressedItem && item.ResolvedEnabled)
                {
                    OnItemClick(item);
                }
                else if (group != null)
                {
                    group.Expanded = !group.Expanded;
                    if (GroupClick != null)
                    {
                        GroupClick(this, new GroupEventArgs(group));
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                CancelableContextMenuInitializingEventArgs args = new CancelableContextMenuInitializingEventArgs(group, item);
                if (ContextMenuInitializing != null)
                {
                    ContextMenuInitializing(this, args);
                }
                // ShowDefaultContextMenu is never read here and the bar has no built-in menu, so a
                // right click shows only the control's ContextMenuStrip, and nothing at all when
                // there is none. In Infragistics, ShowDefaultContextMenu switches a built-in menu
                // on or off.
                if (!args.Cancel && ContextMenuStrip != null)
                {
                    ContextMenuStrip.Show(this, e.Location);
                }
            }
            mPressedItem = null;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Tracks the item under the mouse for hot tracking.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            UltraExplorerBarItem item = ItemFromPoint(e.Location);
            if (item != mHotItem)
            {
                mHotItem = item;
                Cursor = item != null && item.ResolvedEnabled ? Cursors.Hand : Cursors.Default;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Ends hot tracking.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (mHotItem != null)
            {
                mHotItem = null;
                Invalidate();
            }
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Scrolls with the wheel.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (mScrollBar.Visible)
            {
                int max = Math.Max(0, mContentHeight - ClientSize.Height);
                mScrollBar.Value = Math.Max(0, Math.Min(max, mScrollBar.Value - e.Delta / 120 * mScrollBar.SmallChange * 3));
            }
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Lays out again for the new size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            LayoutChanged();
            base.OnResize(e);
        }

        /// <summary>
        /// Enter clicks the active item, F2 edits its text, Delete removes it where editing is allowed.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && mActiveItem != null && mActiveItem.ResolvedEnabled)
            {
                OnItemClick(mActiveItem);
            }
            else if (e.KeyCode == Keys.F2)
            {
                BeginEdit();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                RemoveActive();
            }
            base.OnKeyDown(e);
        }

        private void OnItemClick(UltraExplorerBarItem item)
        {
            if (ItemClick != null)
            {
                ItemClick(this, new ItemEventArgs(item));
            }
        }

        private void SetActiveGroup(UltraExplorerBarGroup group)
        {
            if (group == mActiveGroup)
            {
                return;
            }
            if (group != null)
            {
                CancelableGroupEventArgs args = new CancelableGroupEventArgs(group);
                if (ActiveGroupChanging != null)
                {
                    ActiveGroupChanging(this, args);
                }
                if (args.Cancel)
                {
                    return;
                }
            }
            mActiveGroup = group;
            LayoutChanged();
            if (group != null && ActiveGroupChanged != null)
            {
                ActiveGroupChanged(this, new GroupEventArgs(group));
            }
        }

        private bool ItemEditAllowed(UltraExplorerBarItem item)
        {
            return item.Settings.AllowEdit == DefaultableBoolean.True
                || item.Settings.AllowEdit == DefaultableBoolean.Default && item.Group != null && item.Group.ItemSettings.AllowEdit == DefaultableBoolean.True;
        }

        private bool GroupEditAllowed(UltraExplorerBarGroup group)
        {
            return group.Settings.AllowEdit == DefaultableBoolean.True
                || group.Settings.AllowEdit == DefaultableBoolean.Default && mGroupSettings.AllowEdit == DefaultableBoolean.True;
        }

        private void RemoveActive()
        {
            if (mActiveItem != null && ItemEditAllowed(mActiveItem))
            {
                CancelableItemEventArgs args = new CancelableItemEventArgs(mActiveItem);
                if (ItemRemoving != null)
                {
                    ItemRemoving(this, args);
                }
                if (!args.Cancel)
                {
                    mActiveItem.Group.Items.Remove(mActiveItem);
                }
            }
            else if (mActiveItem == null && mActiveGroup != null && GroupEditAllowed(mActiveGroup))
            {
                CancelableGroupEventArgs args = new CancelableGroupEventArgs(mActiveGroup);
                if (GroupRemoving != null)
                {
                    GroupRemoving(this, args);
                }
                if (!args.Cancel)
                {
                    mGroups.Remove(mActiveGroup);
                }
            }
        }

        #endregion

        #region In-place editing

        private void BeginEdit()
        {
            Rectangle bounds;
            string text;
            if (mActiveItem != null && mActiveItem.UIElement != null && ItemEditAllowed(mActiveItem))
            {
                mEditTarget = mActiveItem;
                bounds = mActiveItem.UIElement.Rect;
                text = mActiveItem.Text;
            }
            else if (mActiveItem == null && mActiveGroup != null && mActiveGroup.UIElement != null && GroupEditAllowed(mActiveGroup))
            {
                mEditTarget = mActiveGroup;
                bounds = new Rectangle(mActiveGroup.UIElement.Rect.Location, new Size(mActiveGroup.UIElement.Rect.Width, HeaderHeight));
                text = mActiveGroup.Text;
            }
            else
            {
                return;
            }
            mEditBox = new TextBox();
            mEditBox.Text = text;
            mEditBox.Bounds = new Rectangle(bounds.X + 20, bounds.Y + 2, Math.Max(20, bounds.Width - 22), bounds.Height - 4);
            mEditBox.KeyDown += EditBox_KeyDown;
            mEditBox.LostFocus += delegate { EndEdit(true); };
            Controls.Add(mEditBox);
            mEditBox.BringToFront();
            mEditBox.Focus();
            mEditBox.SelectAll();
        }

        private void EditBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                EndEdit(true);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                EndEdit(false);
            }
        }

        private void EndEdit(bool commit)
        {
            if (mEditBox == null)
            {
                return;
            }
            TextBox box = mEditBox;
            mEditBox = null;
            string text = box.Text;
            Controls.Remove(box);
            box.Dispose();
            if (!commit)
            {
                return;
            }
            UltraExplorerBarItem item = mEditTarget as UltraExplorerBarItem;
            UltraExplorerBarGroup group = mEditTarget as UltraExplorerBarGroup;
            if (item != null)
            {
                CancelableItemExitingEditModeEventArgs args = new CancelableItemExitingEditModeEventArgs(item, text);
                if (ItemExitingEditMode != null)
                {
                    ItemExitingEditMode(this, args);
                }
                if (!args.Cancel)
                {
                    item.Text = text;
                    if (ItemExitedEditMode != null)
                    {
                        ItemExitedEditMode(this, new ItemEventArgs(item));
                    }
                }
            }
            else if (group != null)
            {
                CancelableGroupExitingEditModeEventArgs args = new CancelableGroupExitingEditModeEventArgs(group, text);
                if (GroupExitingEditMode != null)
                {
                    GroupExitingEditMode(this, args);
                }
                if (!args.Cancel)
                {
                    group.Text = text;
                    if (GroupExitedEditMode != null)
                    {
                        GroupExitedEditMode(this, new GroupEventArgs(group));
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The root element of the bar.
        /// </summary>
        private class ExplorerBarUIElement : UIElement
        {
            internal ExplorerBarUIElement() : base(null)
            {
            }
        }

        /// <summary>
        /// The header of a group.
        /// </summary>
        private class GroupHeaderUIElement : UIElement
        {
            internal GroupHeaderUIElement(UIElement parent, UltraExplorerBarGroup group) : base(parent)
            {
                Context = group;
            }
        }
    }
}
