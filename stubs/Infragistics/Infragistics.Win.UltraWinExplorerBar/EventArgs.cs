// Part of the stand-in for the Infragistics WinForms controls: explorer bar events, enumerations and elements.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Arguments of the events about one group.
    /// </summary>
    public class GroupEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments for group.
        /// </summary>
        public GroupEventArgs(UltraExplorerBarGroup group)
        {
            Group = group;
        }

        /// <summary>
        /// The group concerned.
        /// </summary>
        public UltraExplorerBarGroup Group { get; private set; }
    }

    /// <summary>
    /// Arguments of the cancelable events about one group.
    /// </summary>
    public class CancelableGroupEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Creates the arguments for group.
        /// </summary>
        public CancelableGroupEventArgs(UltraExplorerBarGroup group)
        {
            Group = group;
        }

        /// <summary>
        /// The group concerned.
        /// </summary>
        public UltraExplorerBarGroup Group { get; private set; }
    }

    /// <summary>
    /// Arguments of GroupDropped.
    /// </summary>
    public class GroupDroppedEventArgs : GroupEventArgs
    {
        internal GroupDroppedEventArgs(UltraExplorerBarGroup group) : base(group)
        {
        }
    }

    /// <summary>
    /// Arguments of GroupExitingEditMode: the edited caption, which the handler may refuse.
    /// </summary>
    public class CancelableGroupExitingEditModeEventArgs : CancelableGroupEventArgs
    {
        internal CancelableGroupExitingEditModeEventArgs(UltraExplorerBarGroup group, string editedText) : base(group)
        {
            EditedText = editedText;
        }

        /// <summary>
        /// The text typed.
        /// </summary>
        public string EditedText { get; private set; }
    }

    /// <summary>
    /// Arguments of the events about one item.
    /// </summary>
    public class ItemEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments for item.
        /// </summary>
        public ItemEventArgs(UltraExplorerBarItem item)
        {
            Item = item;
        }

        /// <summary>
        /// The item concerned.
        /// </summary>
        public UltraExplorerBarItem Item { get; private set; }
    }

    /// <summary>
    /// Arguments of the cancelable events about one item.
    /// </summary>
    public class CancelableItemEventArgs : CancelEventArgs
    {
        internal CancelableItemEventArgs(UltraExplorerBarItem item)
        {
            Item = item;
        }

        /// <summary>
        /// The item concerned.
        /// </summary>
        public UltraExplorerBarItem Item { get; private set; }
    }

    /// <summary>
    /// Arguments of ItemDropped.
    /// </summary>
    public class ItemDroppedEventArgs : ItemEventArgs
    {
        internal ItemDroppedEventArgs(UltraExplorerBarItem item) : base(item)
        {
        }
    }

    /// <summary>
    /// Arguments of ItemExitingEditMode: the edited text, which the handler may refuse.
    /// </summary>
    public class CancelableItemExitingEditModeEventArgs : CancelableItemEventArgs
    {
        internal CancelableItemExitingEditModeEventArgs(UltraExplorerBarItem item, string editedText) : base(item)
        {
            EditedText = editedText;
        }

        /// <summary>
        /// The text typed.
        /// </summary>
        public string EditedText { get; private set; }
    }

    /// <summary>
    /// Arguments of ContextMenuInitializing: the group or item right-clicked (both null over an
    /// empty area). Cancel suppresses the bar's own menu.
    /// </summary>
    public class CancelableContextMenuInitializingEventArgs : CancelEventArgs
    {
        internal CancelableContextMenuInitializingEventArgs(UltraExplorerBarGroup group, UltraExplorerBarItem item)
        {
            Group = group;
            Item = item;
        }

        /// <summary>
        /// The group whose header was right-clicked, or null.
        /// </summary>
        public UltraExplorerBarGroup Group { get; private set; }

        /// <summary>
        /// The item right-clicked, or null.
        /// </summary>
        public UltraExplorerBarItem Item { get; private set; }
    }

    /// <summary>
    /// Handler of the ActiveGroupChanged event.
    /// </summary>
    public delegate void ActiveGroupChangedEventHandler(object sender, GroupEventArgs e);

    /// <summary>
    /// Handler of the ActiveGroupChanging event.
    /// </summary>
    public delegate void ActiveGroupChangingEventHandler(object sender, CancelableGroupEventArgs e);

    /// <summary>
    /// Handler of the ContextMenuInitializing event.
    /// </summary>
    public delegate void ContextMenuInitializingEventHandler(object sender, CancelableContextMenuInitializingEventArgs e);

    /// <summary>
    /// Handler of the GroupClick event.
    /// </summary>
    public delegate void GroupClickEventHandler(object sender, GroupEventArgs e);

    /// <summary>
    /// Handler of the GroupDropped event.
    /// </summary>
    public delegate void GroupDroppedEventHandler(object sender, GroupDroppedEventArgs e);

    /// <summary>
    /// Handler of the GroupExitedEditMode event.
    /// </summary>
    public delegate void GroupExitedEditModeEventHandler(object sender, GroupEventArgs e);

    /// <summary>
    /// Handler of the GroupExitingEditMode event.
    /// </summary>
    public delegate void GroupExitingEditModeEventHandler(object sender, CancelableGroupExitingEditModeEventArgs e);

    /// <summary>
    /// Handler of the GroupRemoving event.
    /// </summary>
    public delegate void GroupRemovingEventHandler(object sender, CancelableGroupEventArgs e);

    /// <summary>
    /// Handler of the ItemClick event.
    /// </summary>
    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

    /// <summary>
    /// Handler of the ItemDropped event.
    /// </summary>
    public delegate void ItemDroppedEventHandler(object sender, ItemDroppedEventArgs e);

    /// <summary>
    /// Handler of the ItemExitedEditMode event.
    /// </summary>
    public delegate void ItemExitedEditModeEventHandler(object sender, ItemEventArgs e);

    /// <summary>
    /// Handler of the ItemExitingEditMode event.
    /// </summary>
    public delegate void ItemExitingEditModeEventHandler(object sender, CancelableItemExitingEditModeEventArgs e);

    /// <summary>
    /// Handler of the ItemRemoving event.
    /// </summary>
    public delegate void ItemRemovingEventHandler(object sender, CancelableItemEventArgs e);

    /// <summary>
    /// How a group shows its items.
    /// </summary>
    public enum GroupStyle
    {
        Default,
        SmallImagesWithText,
        LargeImagesWithText,
        WideScreen,
        Container
    }

    /// <summary>
    /// Whether an item can be dragged.
    /// </summary>
    public enum ItemDragStyle
    {
        Default,
        Disabled
    }

    /// <summary>
    /// Actions that can be performed on an explorer bar.
    /// </summary>
    public enum UltraExplorerBarAction
    {
        ItemClick
    }

    /// <summary>
    /// How the bar arranges its groups: all stacked and each expandable, or (Listbar) only the
    /// active group open.
    /// </summary>
    public enum UltraExplorerBarStyle
    {
        ExplorerBar,
        Listbar
    }

    /// <summary>
    /// The element of a group.
    /// </summary>
    internal class GroupUIElement : UIElement
    {
        internal GroupUIElement(UIElement parent, UltraExplorerBarGroup group) : base(parent)
        {
            Context = group;
        }
    }

    /// <summary>
    /// The element of an item; its children are the image, the text area and the badge.
    /// </summary>
    public class ItemUIElement : UIElement
    {
        internal ItemUIElement(UIElement parent, UltraExplorerBarItem item) : base(parent)
        {
            Context = item;
        }
    }

    /// <summary>
    /// The area of an item its text is drawn in.
    /// </summary>
    public class ItemTextAreaUIElement : UIElement
    {
        internal ItemTextAreaUIElement(UIElement parent) : base(parent)
        {
        }
    }

    /// <summary>
    /// The image of an item.
    /// </summary>
    internal class ItemImageUIElement : UIElement
    {
        internal ItemImageUIElement(UIElement parent) : base(parent)
        {
        }
    }
}
