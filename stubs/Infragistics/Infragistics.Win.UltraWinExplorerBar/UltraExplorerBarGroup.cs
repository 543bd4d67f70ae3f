// Part of the stand-in for the Infragistics WinForms controls: explorer bar groups.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// A group of an explorer bar: a header that expands and collapses a list of items, or, with
    /// the Container style, a hosted panel of controls.
    /// </summary>
    public class UltraExplorerBarGroup : KeyedSubObjectBase, IDisposable
    {
        private readonly UltraExplorerBarItemsCollection mItems;
        private readonly GroupSettings mSettings = new GroupSettings();
        private readonly ItemSettings mItemSettings = new ItemSettings();
        private string mText;
        private bool mVisible = true;
        private bool mExpanded = true;
        private UltraExplorerBarContainerControl mContainer;
        private UIElement mUIElement;

        /// <summary>
        /// Creates a group without a key.
        /// </summary>
        public UltraExplorerBarGroup() : this(null)
        {
        }

        /// <summary>
        /// Creates a group with the given key.
        /// </summary>
        public UltraExplorerBarGroup(string key)
        {
            Key = key;
            mItems = new UltraExplorerBarItemsCollection(this);
            mSettings.Changed += delegate { Invalidate(); };
        }

        /// <summary>
        /// The bar the group is in, or null.
        /// </summary>
        internal UltraExplorerBar Bar { get; set; }

        /// <summary>
        /// The items of the group.
        /// </summary>
        public UltraExplorerBarItemsCollection Items
        {
            get { return mItems; }
        }

        /// <summary>
        /// Caption of the header.
        /// </summary>
        public string Text
        {
            get { return mText ?? string.Empty; }
            set { mText = value; Invalidate(); }
        }

        /// <summary>
        /// Whether the group is shown.
        /// </summary>
        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; Invalidate(); }
        }

        /// <summary>
        /// Whether the items (or hosted panel) are shown below the header.
        /// </summary>
        public bool Expanded
        {
            get { return mExpanded; }
            set { mExpanded = value; Invalidate(); }
        }

        /// <summary>
        /// Settings of this group; unset values come from the bar's GroupSettings.
        /// </summary>
        public GroupSettings Settings
        {
            get { return mSettings; }
        }

        /// <summary>
        /// Default settings of the group's items.
        /// </summary>
        public ItemSettings ItemSettings
        {
            get { return mItemSettings; }
        }

        /// <summary>
        /// The panel a Container style group shows in its item area.
        /// </summary>
        public UltraExplorerBarContainerControl Container
        {
            get
            {
                if (mContainer == null)
                {
                    mContainer = new UltraExplorerBarContainerControl();
                    mContainer.Visible = false;
                    if (Bar != null)
                    {
                        Bar.Controls.Add(mContainer);
                    }
                }
                return mContainer;
            }
        }

        internal bool HasContainer
        {
            get { return mContainer != null; }
        }

        /// <summary>
        /// Position of the group in the bar, or -1.
        /// </summary>
        public int Index
        {
            get { return Bar == null ? -1 : Bar.Groups.IndexOf(this); }
        }

        /// <summary>
        /// The element the group was last laid out as, or null when it is not shown.
        /// </summary>
        public UIElement UIElement
        {
            get
            {
                if (Bar != null)
                {
                    Bar.EnsureElements();
                }
                return mUIElement;
            }
            internal set { mUIElement = value; }
        }

        /// <summary>
        /// The style in effect: the group's own, else the bar's.
        /// </summary>
        internal GroupStyle ResolvedStyle
        {
            get
            {
                if (mSettings.Style != GroupStyle.Default)
                {
                    return mSettings.Style;
                }
                return Bar != null ? Bar.GroupSettings.Style : GroupStyle.Default;
            }
        }

        /// <summary>
        /// A copy of the group with copies of its items, not in any bar.
        /// </summary>
        public UltraExplorerBarGroup Clone()
        {
            UltraExplorerBarGroup copy = new UltraExplorerBarGroup(Key);
            copy.mText = mText;
            copy.mVisible = mVisible;
            copy.mExpanded = mExpanded;
            copy.Tag = Tag;
            copy.mSettings.CopyFrom(mSettings);
            copy.mItemSettings.CopyFrom(mItemSettings);
            foreach (UltraExplorerBarItem item in mItems)
            {
                copy.mItems.Add(item.Clone());
            }
            return copy;
        }

        /// <summary>
        /// Takes the group out of its bar and releases its panel.
        /// </summary>
        public void Dispose()
        {
            if (Bar != null)
            {
                Bar.Groups.Remove(this);
            }
            if (mContainer != null)
            {
                mContainer.Dispose();
                mContainer = null;
            }
        }

        internal void Invalidate()
        {
            if (Bar != null)
            {
                Bar.LayoutChanged();
            }
        }
    }

    /// <summary>
    /// The groups of an explorer bar.
    /// </summary>
    public class UltraExplorerBarGroupsCollection : KeyedSubObjectsCollectionBase<UltraExplorerBarGroup>
    {
        private readonly UltraExplorerBar mBar;

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar)
        {
            mBar = bar;
        }

        /// <summary>
        /// Adds a new group with the given key (also its caption).
        /// </summary>
        public UltraExplorerBarGroup Add(string key)
        {
            UltraExplorerBarGroup group = new UltraExplorerBarGroup(key);
            group.Text = key;
            return Add(group);
        }

        /// <summary>
        /// Adds a group at the end.
        /// </summary>
        public UltraExplorerBarGroup Add(UltraExplorerBarGroup group)
        {
            if (group.Bar != null && group.Bar != mBar)
            {
                group.Bar.Groups.Remove(group);
            }
            group.Bar = mBar;
            mItems.Add(group);
            if (group.HasContainer)
            {
                mBar.Controls.Add(group.Container);
            }
            mBar.LayoutChanged();
            return group;
        }

        /// <summary>
        /// Takes a group out of the bar.
        /// </summary>
        public void Remove(UltraExplorerBarGroup group)
        {
            if (!mItems.Remove(group))
            {
                return;
            }
            group.Bar = null;
            group.UIElement = null;
            if (group.HasContainer)
            {
                mBar.Controls.Remove(group.Container);
            }
            mBar.GroupRemoved(group);
        }
    }

    /// <summary>
    /// Settings of a group, or the defaults of all groups of a bar.
    /// </summary>
    public class GroupSettings
    {
        private GroupStyle mStyle;

        internal event EventHandler Changed;

        /// <summary>
        /// Creates the settings with no values set.
        /// </summary>
        public GroupSettings()
        {
            ItemAreaInnerMargins = new Margins();
            ItemAreaOuterMargins = new Margins();
        }

        /// <summary>
        /// How the group shows its items.
        /// </summary>
        public GroupStyle Style
        {
            get { return mStyle; }
            set
            {
                mStyle = value;
                if (Changed != null)
                {
                    Changed(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Space between the item area's border and the items.
        /// </summary>
        public Margins ItemAreaInnerMargins { get; private set; }

        /// <summary>
        /// Space around the item area.
        /// </summary>
        public Margins ItemAreaOuterMargins { get; private set; }

        /// <summary>
        /// Whether groups can be dragged.
        /// </summary>
        public DefaultableBoolean AllowDrag { get; set; }

        /// <summary>
        /// Whether the caption can be edited in place (F2).
        /// </summary>
        public DefaultableBoolean AllowEdit { get; set; }

        /// <summary>
        /// Whether items can be dropped on the group.
        /// </summary>
        public DefaultableBoolean AllowItemDrop { get; set; }

        /// <summary>
        /// Whether the header is shown.
        /// </summary>
        public DefaultableBoolean HeaderVisible { get; set; }

        internal void CopyFrom(GroupSettings other)
        {
            mStyle = other.mStyle;
            AllowDrag = other.AllowDrag;
            AllowEdit = other.AllowEdit;
            AllowItemDrop = other.AllowItemDrop;
            HeaderVisible = other.HeaderVisible;
        }
    }

    /// <summary>
    /// The panel a Container style group shows.
    /// </summary>
    public class UltraExplorerBarContainerControl : Panel
    {
    }
}
