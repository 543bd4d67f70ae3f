// Part of the stand-in for the Infragistics WinForms controls: explorer bar items.
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// A clickable entry in an explorer bar group, with text, image and an optional notification
    /// badge.
    /// </summary>
    public class UltraExplorerBarItem : KeyedSubObjectBase, IDisposable
    {
        private readonly ItemSettings mSettings = new ItemSettings();
        private string mText;
        private bool mVisible = true;
        private string mNotificationBadgeText;
        private UIElement mUIElement;

        /// <summary>
        /// Creates an item without a key.
        /// </summary>
        public UltraExplorerBarItem() : this(null)
        {
        }

        /// <summary>
        /// Creates an item with the given key.
        /// </summary>
        public UltraExplorerBarItem(string key)
        {
            Key = key;
            mSettings.Changed += delegate { Invalidate(); };
        }

        /// <summary>
        /// The group the item is in, or null.
        /// </summary>
        public UltraExplorerBarGroup Group { get; internal set; }

        /// <summary>
        /// Text of the item.
        /// </summary>
        public string Text
        {
            get { return mText ?? string.Empty; }
            set { mText = value; Invalidate(); }
        }

        /// <summary>
        /// Whether the item is shown.
        /// </summary>
        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; Invalidate(); }
        }

        /// <summary>
        /// Settings of this item; unset values come from the group's ItemSettings.
        /// </summary>
        public ItemSettings Settings
        {
            get { return mSettings; }
        }

        /// <summary>
        /// Position of the item in its group, or -1.
        /// </summary>
        public int Index
        {
            get { return Group == null ? -1 : Group.Items.IndexOf(this); }
        }

        /// <summary>
        /// Text of the notification badge; empty or null shows none.
        /// </summary>
        public string NotificationBadgeText
        {
            get { return mNotificationBadgeText; }
            set { mNotificationBadgeText = value; Invalidate(); }
        }

        /// <summary>
        /// The element the item was last laid out as, or null when it is not shown.
        /// </summary>
        public UIElement UIElement
        {
            get
            {
                if (Group != null && Group.Bar != null)
                {
                    Group.Bar.EnsureElements();
                }
                return mUIElement;
            }
            internal set { mUIElement = value; }
        }

        /// <summary>
        /// True once Dispose was called.
        /// </summary>
        public bool Disposed { get; private set; }

        /// <summary>
        /// Whether the item reacts to clicks: its own setting, else its group's.
        /// </summary>
        internal bool ResolvedEnabled
        {
            get
            {
                if (mSettings.Enabled != DefaultableBoolean.Default)
                {
                    return mSettings.Enabled == DefaultableBoolean.True;
                }
                return Group == null || Group.ItemSettings.Enabled != DefaultableBoolean.False;
            }
        }

        /// <summary>
        /// A copy of the item, not in any group.
        /// </summary>
        public UltraExplorerBarItem Clone()
        {
            UltraExplorerBarItem copy = new UltraExplorerBarItem(Key);
            copy.mText = mText;
            copy.mVisible = mVisible;
            copy.mNotificationBadgeText = mNotificationBadgeText;
            copy.Tag = Tag;
            copy.mSettings.CopyFrom(mSettings);
            return copy;
        }

        /// <summary>
        /// Takes the item out of its group.
        /// </summary>
        public void Dispose()
        {
            if (Group != null)
            {
                Group.Items.Remove(this);
            }
            Disposed = true;
        }

        private void Invalidate()
        {
            if (Group != null)
            {
                Group.Invalidate();
            }
        }
    }

    /// <summary>
    /// The items of a group.
    /// </summary>
    public class UltraExplorerBarItemsCollection : KeyedSubObjectsCollectionBase<UltraExplorerBarItem>
    {
        private readonly UltraExplorerBarGroup mGroup;

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group)
        {
            mGroup = group;
        }

        /// <summary>
        /// Adds a new item with the given key and text.
        /// </summary>
        public UltraExplorerBarItem Add(string key, string text)
        {
            UltraExplorerBarItem item = new UltraExplorerBarItem(key);
            item.Text = text;
            return Add(item);
        }

        /// <summary>
        /// Adds an item at the end.
        /// </summary>
        public UltraExplorerBarItem Add(UltraExplorerBarItem item)
        {
            if (item.Group != null && item.Group != mGroup)
            {
                item.Group.Items.Remove(item);
            }
            item.Group = mGroup;
            mItems.Add(item);
            mGroup.Invalidate();
            return item;
        }

        /// <summary>
        /// Adds items at the end.
        /// </summary>
        public void AddRange(UltraExplorerBarItem[] items)
        {
            foreach (UltraExplorerBarItem item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Takes an item out of the group.
        /// </summary>
        public void Remove(UltraExplorerBarItem item)
        {
            if (mItems.Remove(item))
            {
                item.Group = null;
                item.UIElement = null;
                if (mGroup.Bar != null)
                {
                    mGroup.Bar.ItemRemoved(item);
                }
            }
        }
    }

    /// <summary>
    /// Settings of an item, or the defaults of the items of a group.
    /// </summary>
    public class ItemSettings : SubObjectBase
    {
        private DefaultableBoolean mEnabled;

        internal event EventHandler Changed;

        /// <summary>
        /// Creates the settings with no values set.
        /// </summary>
        public ItemSettings()
        {
            AppearancesSmall = new ItemAppearances();
            AppearancesLarge = new ItemAppearances();
        }

        /// <summary>
        /// Appearance when the item is shown with a small image.
        /// </summary>
        public ItemAppearances AppearancesSmall { get; private set; }

        /// <summary>
        /// Appearance when the item is shown with a large image.
        /// </summary>
        public ItemAppearances AppearancesLarge { get; private set; }

        /// <summary>
        /// Whether the item reacts to clicks; False greys it out.
        /// </summary>
        public DefaultableBoolean Enabled
        {
            get { return mEnabled; }
            set
            {
                mEnabled = value;
                if (Changed != null)
                {
                    Changed(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Whether the item can be copied by dragging.
        /// </summary>
        public ItemDragStyle AllowDragCopy { get; set; }

        /// <summary>
        /// Whether the item can be moved by dragging.
        /// </summary>
        public ItemDragStyle AllowDragMove { get; set; }

        /// <summary>
        /// Whether the text can be edited in place (F2).
        /// </summary>
        public DefaultableBoolean AllowEdit { get; set; }

        internal void CopyFrom(ItemSettings other)
        {
            mEnabled = other.mEnabled;
            AllowDragCopy = other.AllowDragCopy;
            AllowDragMove = other.AllowDragMove;
            AllowEdit = other.AllowEdit;
            Tag = other.Tag;
            AppearancesSmall.Appearance.Image = other.AppearancesSmall.Appearance.Image;
            AppearancesLarge.Appearance.Image = other.AppearancesLarge.Appearance.Image;
        }
    }

    /// <summary>
    /// The appearance of an item in one image size.
    /// </summary>
    public class ItemAppearances
    {
        private Appearance mAppearance;

        /// <summary>
        /// The item's normal appearance.
        /// </summary>
        public Appearance Appearance
        {
            get { return mAppearance ?? (mAppearance = new Appearance()); }
            set { mAppearance = value; }
        }
    }
}
