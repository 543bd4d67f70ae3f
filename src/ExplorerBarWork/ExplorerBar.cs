/*
 * Hosts an explorer-style navigation bar that is built from a GuiScreenDetail dataset and saved
 * back into it, and turns clicks, drags and edits on the bar into its own events for a host
 * screen. Each bar group and item carries its NavGroup or NavItem model in its Tag, and
 * mNBContainer holds the same models, so adds, removes, drops and deletes update both and renumber
 * SequenceIDs from the bar's visual order. LoadFromDS clears the bar, resolves the bar row for a
 * screen key and rebuilds the groups through NavBarSaveLoad, and Save writes the models back the
 * same way. When CalledFromShellView is set and the worklist badge setting is on, a timer and an
 * asynchronous datastore call keep per-item worklist row counts shown as notification badges. In
 * editor mode the bar also offers a context menu for deleting groups and items, and it accepts
 * copies dragged from another bar.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Infragistics.Win.UltraWinExplorerBar;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.Login;
using Velneto.RISr2.UI.Utils;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Navigation.Editor;
using Infragistics.Win;
using System.Globalization;
using System.Timers;

using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.Configuration;
using Velneto.RISr2.Lib.LogWriter;
using Velneto.RISr2.Lib.util;
using log4net;
using LogManager = Velneto.RISr2.Lib.LogWriter.LogManager;
using Velneto.RISr2.r2Common.Utils.DataSet;

namespace ExplorerBarWork
{
    /// <summary>
    /// The control keeps two views of one bar in step: the Infragistics groups and items that are
    /// drawn, and the NavGroup and NavItem models in mNBContainer that are loaded and saved.
    /// Handlers that change one view update the other and then raise the matching public event.
    /// </summary>
    public class ExplorerBar : UserControl, Velneto.RISr2.r2Common.Controls.IComponents
    {
        /// <summary>
        /// Static and shared by every instance. New assigns its current value as the key of an
        /// unsaved bar and then decrements it, so unsaved bars get -2, -3, -4 and so on. These
        /// never collide with each other or with -1, which marks "no bar".
        /// </summary>
        private static decimal mNextNavBarKey = -2;
        /// <summary>
        /// Static, so it is shared by all instances. ueBar_MouseMove records the hash code of the
        /// control that starts a drag, and ueBar_DragOver compares its own hash code with it so
        /// that a bar will not accept a drop of its own group or item.
        /// </summary>
        private static int DragSourceHashCode;
        /// <summary>
        /// Raised by ueBar_MouseClick when the click point lies outside the rectangle of every
        /// drawn group.
        /// </summary>
        public delegate void EmptyNavBarAreaSelectedEventHandler(Object sender, EventArgs e);
        public event EmptyNavBarAreaSelectedEventHandler EmptyNavBarAreaSelected;

        /// <summary>
        /// Raised after a permitted item click, from clickItem when the item is visible and
        /// enabled, and from ExecuteItem without any permission check.
        /// </summary>
        public delegate void ItemSelectedEventHandler(Object sender, NavItemEventArgs e);
        public event ItemSelectedEventHandler ItemSelected;

        /// <summary>
        /// Raised after an item is moved within the bar by the bar's own drag support, once
        /// SequenceIDs have been renumbered from the new order.
        /// </summary>
        public delegate void ItemDroppedEventHandler(Object sender, NavItemEventArgs e);
        public event ItemDroppedEventHandler ItemDropped;

        /// <summary>
        /// Raised on a group click and after a group rename is committed.
        /// </summary>
        public delegate void GroupSelectedEventHandler(Object sender, NavGroupEventArgs e);
        public event GroupSelectedEventHandler GroupSelected;

        /// <summary>
        /// Raised after a group is moved within the bar, once group SequenceIDs match the new
        /// order.
        /// </summary>
        public delegate void GroupDroppedEventHandler(Object sender, NavGroupEventArgs e);
        public event GroupDroppedEventHandler GroupDropped;

        /// <summary>
        /// DateClickedEvent is raised through OnDateClicked when dateWorklist_Click handles a date
        /// click from a navigation-aware control.
        /// </summary>
        public delegate void DateClickEventHandler(Object sender, NavigationBarAwareControl.DateEventArgs e);

        public event DateClickEventHandler DateClickedEvent;

        /// <summary>
        /// Raised with the current container, dataset, bar name and screen key after a load, after
        /// a group rename and after an external drop. Subscribers can use it to take a fresh
        /// snapshot of the bar.
        /// </summary>
        public delegate void NavBarContentsChangedHandler(Object sender, NavContentEventArgs e);
        public event NavBarContentsChangedHandler NavBarContentsChanged;

        /// <summary>
        /// Static, so every bar writes to the same value. It holds the text of the most recent item
        /// that passed the connection check in ueBar_ItemClick.
        /// </summary>
        public static string LastItemText = "";
        /// <summary>
        /// Holds one count request for each distinct worklist key found in the bar. The whole list
        /// is sent on each badge refresh.
        /// </summary>
        private List<WorklistCountRequest> mLstWorklistCountRequest;
        /// <summary>
        /// Maps a worklist key of the form "WorklistName|FilterColumnName|FilterColumnValue" to
        /// every bar item that opens that same worklist. This lets one count result set the badge
        /// on all of those items.
        /// </summary>
        private Dictionary<string, List<UltraExplorerBarItem>> mDicWorklistNameAndItems;
        /// <summary>
        /// Created only by the CalledFromShellView setter. The badge methods assume it exists
        /// whenever the badge feature is active.
        /// </summary>
        private System.Timers.Timer mNotificationBadgeRefreshTimer;
        /// <summary>
        /// Shared log4net logger for the badge feature. Each message is guarded by IsDebugEnabled,
        /// so no strings are formatted when debug logging is off.
        /// </summary>
        public static readonly ILog notifBadgesLogger = LogManager.GetCachedLogger("r2ui.ExplorerBar.NotificationBadges");

        internal Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ueBar;
        private System.Windows.Forms.ContextMenuStrip mnuExplorerBar;
        private System.Windows.Forms.ToolStripMenuItem deleteItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importItemOrGroupToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This should be set from the outside by the shell screen to show notification badges
        /// </summary>
        [Category("@ExplorerBar")]
        [Browsable(true)]
        [DisplayName("Called from RisShellView")]
        public bool CalledFromShellView
        {
            // Turning the flag on, together with the badge setting, creates the refresh timer. It
            // must therefore be set before a load, or the badge step in LoadFromDS has no timer to
            // use.
            get { return this.isCalledFromShellView; }
            set
            {
                isCalledFromShellView = value;
                // At design time only the flag is stored, so no timer or datastore subscription is
                // made inside the designer.
                if (DesignTime.Check) return;
                if (((SystemConfiguration)GUIConfiguration.getInstance()).WorklistRowCountNotificationBadge && this.isCalledFromShellView)
                {
                    if (notifBadgesLogger.IsDebugEnabled)
                    {
                        notifBadgesLogger.Debug("Notification badge feature will be used for the RisShellView explorer bar");
                    }
                    // Drops any earlier timer and its datastore subscription first, so setting the
                    // property twice does not leave two timers or two completion handlers running.
                    ReleaseNotificationBadgeTimer();
                    mNotificationBadgeRefreshTimer = new System.Timers.Timer();
                    // The configured interval is in seconds and Timer.Interval is in milliseconds.
                    // For example, a setting of 30 gives 30000.
                    mNotificationBadgeRefreshTimer.Interval = ((SystemConfiguration)GUIConfiguration.getInstance()).WorklistRowCountNotificationBadgeRefreshInterval * 1000;
                    if (notifBadgesLogger.IsDebugEnabled)
                    {
                        notifBadgesLogger.DebugFormat("Notification badge timer interval is set to {0} seconds", mNotificationBadgeRefreshTimer.Interval / 1000);
                    }                        
                    mNotificationBadgeRefreshTimer.Elapsed += new ElapsedEventHandler(MNotificationBadgeRefreshTimer_Elapsed);
                    // The completion event belongs to the shared datastore singleton.
                    // ReleaseNotificationBadgeTimer removes this subscription so that results stop
                    // reaching this control once it is released.
                    RISDataStore.getInstance().getSiteWorklistsCountCompleted += new getSiteWorklistsCountCompletedEventHandler(ExplorerBarNotificationBadge_getSiteWorklistsCountCompletedEvent);
                }
            }
        }
        /// <summary>
        /// -1 means no saved bar matched. SetActiveBarKeyAndName sets it from the bar row, and New
        /// sets it to a negative key from mNextNavBarKey.
        /// </summary>
        internal decimal mActiveBarKey = -1;
        private bool mIsDragDropSource = false;
        /// <summary>
        /// Also used as the fallback name when a load finds no bar row and no screen name was
        /// passed.
        /// </summary>
        internal string mActiveBarName = "Default Nav Bar";
        internal bool mAllowInDynamicSearch = false;
        /// <summary>
        /// This gets and sets whether the current navbar is being displayed in the risShell form
        /// Used to control if the notification badges feature should be enabled or not
        /// </summary>
        internal bool isCalledFromShellView = false;
        private bool mAllowContextMenu = false;
        internal decimal mScreenKey;
        /// <summary>
        /// Model list for the current bar. The internal LoadFromDS replaces it with the container
        /// that NavBarSaveLoad builds, so other code should not keep an old reference to it.
        /// </summary>
        internal NavBarContainerClass mNBContainer = new NavBarContainerClass();
        private bool mIsInEditorMode = false;
        /// <summary>
        /// Dataset that holds the bar, group, item, screen and action tables. Loads, saves,
        /// duplicate checks and row reordering all read or write it, so it must be set before those
        /// calls.
        /// </summary>
        internal Velneto.RISr2.Datastore.WebReference.GuiScreenDetail dsGuiScreenDetail;
        private string mAuthorization = string.Empty;
        private int XPos;
        private int YPos;
        readonly private string mAllGroups = "<AllGroups>";
        private string mActiveRole = string.Empty;

        /// <summary>
        /// Set by clicks, by addGroup and addItem, and by the editor context menu. The
        /// parameterless deleteGroup and deleteItem act on these fields, so they must be non-null
        /// when those run.
        /// </summary>
        public NavGroup activeGroup = null;
        public NavItem activeItem = null;

        /// <summary>
        /// Screen position just below and right of the last clicked item's top-left corner, worked
        /// out in ueBar_ItemClick.
        /// </summary>
        public System.Drawing.Point CalendarControlPoint;

        public ExplorerBar()
        {
            // Logs the time of day when loading starts. The log ids used in this class are passed
            // to Logger.Log as they are.
            Logger.Log(101249, "Loading Started:" + System.DateTime.Now.TimeOfDay);

            InitializeComponent();
            //Set the default RowLimitCount this is the amount of notifications allowed to be displayed on the navbar.
            this.ueBar.CreationFilter = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Navigation.Editor.NotificationBadgeCutoffFilter();
            // The badge dictionary and request list are created here even when badges are not
            // used, so that clearing them in AssignNotificationBadgesToNavBar never hits null.
            mDicWorklistNameAndItems = new Dictionary<string, List<UltraExplorerBarItem>>();
            mLstWorklistCountRequest = new List<WorklistCountRequest>();
            // Clicks on the UserControl outside the inner bar move focus to the bar.
            this.MouseClick += new MouseEventHandler(ExplorerBar_MouseClick);
        }
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread. The refresh it starts only
        /// sends the asynchronous request, and the badges themselves are set in the completion
        /// handler.
        /// </summary>
        private void MNotificationBadgeRefreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (notifBadgesLogger.IsDebugEnabled)
            {
                notifBadgesLogger.Debug("Notification badge timer Elapsed - Refreshing nav bar notification badges");
            }            
            RefreshNavbarNotificationBadges();             
        }

        private void ReleaseNotificationBadgeTimer()
        {
            // If no timer exists, the datastore subscription was never made either, so there is
            // nothing to release.
            if (mNotificationBadgeRefreshTimer != null)
            {
                // Removing with a new delegate instance works because delegates compare equal when
                // they share a target and a method.
                RISDataStore.getInstance().getSiteWorklistsCountCompleted -= new getSiteWorklistsCountCompletedEventHandler(ExplorerBarNotificationBadge_getSiteWorklistsCountCompletedEvent);
                mNotificationBadgeRefreshTimer.Stop();
                mNotificationBadgeRefreshTimer.Elapsed -= new ElapsedEventHandler(MNotificationBadgeRefreshTimer_Elapsed);
                mNotificationBadgeRefreshTimer.Dispose();
            }
        }

        private void ExplorerBar_MouseClick(object sender, MouseEventArgs e)
        {
            // Focus and Select together make the inner bar the active control. Its keyboard
            // handling then works after a click on the outer control.
            ueBar.Focus();
            ueBar.Select();
        }

        public void setDataSet(Velneto.RISr2.Datastore.WebReference.GuiScreenDetail ds)
        {
            // Only stores the reference. Nothing is reloaded until a LoadFromDS call or NavBarName
            // is set.
            this.dsGuiScreenDetail = ds;
        }

        #region Properties

        [Browsable(false)]
        public bool IsDragDropSource
        {
            get { return this.mIsDragDropSource; }
            set { mIsDragDropSource = value; }
        }

        [Browsable(false)]
        public bool AllowContextMenu
        {
            get { return mAllowContextMenu; }
            set { mAllowContextMenu = value; }
        }

        [Category("@ExplorerBar"), Browsable(true)]
        [DisplayName("Navigation Bar Name")]
        public string NavBarName
        {
            get { return mActiveBarName; }
            set
            {
                // Setting the name loads that bar at once. If no dataset has been given yet, the
                // shared GuiScreenDetail lookup table is fetched from the datastore first.
                mActiveBarName = value;
                if (dsGuiScreenDetail == null)
                    dsGuiScreenDetail = (GuiScreenDetail)RISDataStore.getInstance().getLookupTable(new GuiScreenDetail().DataSetName);
                // If no GUI_NAV_BAR row has this name, LoadFromDS(string) clears the bar and
                // leaves it empty.
                LoadFromDS(value);
            }
        }

        [Category("@ExplorerBar"), Browsable(true)]
        [DisplayName("Allow In Dynamic Searches")]
        public bool AllowInDynamicSearch
        {
            get { return mAllowInDynamicSearch; }
            set { mAllowInDynamicSearch = value; }
        }

        [Browsable(false)]
        public bool IsInEditorMode
        {
            get { return mIsInEditorMode; }
            set { mIsInEditorMode = value; }
        }

        [Category("@ExplorerBar"), Browsable(false)]
        public UltraExplorerBarStyle Style
        {
            get { return ueBar.Style; }
            set { ueBar.Style = value; }
        }

        [Category("@ExplorerBar"), Browsable(true)]
        [DisplayName("Preview with Style...")]
        public GroupStyle DefaultGroupStyle
        {
            get { return ueBar.GroupSettings.Style; }
            set { ueBar.GroupSettings.Style = value; }
        }

        [Browsable(false)]
        public ContextMenuStrip mAssignedMenu
        {
            // Ignored outside editor mode. A menu assigned while IsInEditorMode is false is
            // silently dropped.
            set { if (mIsInEditorMode) mnuExplorerBar = value; }
        }
        #endregion

        #region Explorer Bar Events
        private void ueBar_ItemClick(object sender, ItemEventArgs e)
        {
            // Clearing the LookupTable Control in the RISkdoData.dll preserves the webservice across screens.  
            // The LookupTableClass has been changed to create a new instance of the webservice if its null.  Clearing 
            // the control on a navigation will preserve the webservice status which for example assists in disabling 
            // the dataentry controls table across screens in the Studio client.
            RISDataStore datastore = RISDataStore.getInstance();
            // The returned control is kept in a local that is not read again. Per the comment
            // above, clearing it happens on the retry path below.
            LookupTableControl db = datastore.getLookupTableControl(); 

            // When the web service connection is down, the user is asked whether to retry. On
            // retry the lookup table control is cleared and the whole handler runs again, which
            // prompts again while the connection stays down. Otherwise the click is dropped.
            if (Velneto.RISr2.Datastore.WebReference.ServiceWse.IsWSConnectionDown())
            {
                if (Velneto.RISr2.Datastore.WebReference.ServiceWse.WSIsDownPrompt_IsRetry())
                {
                    datastore.clearLookupTableControl();
                    ueBar_ItemClick(sender, e);
                }
                return;
            }


            Logger.Log(101294, e.Item.Text);
            // LastItemText and activeItem are updated before the permission check, so they change
            // even when the user is refused.
            LastItemText = e.Item.Text;
            activeItem = getNavItem(e.Item);
            activeGroup = getNavGroup(e.Item.Group);

            string authorization = this.activeItem.Authorization;

            // Disabled and Hidden both refuse the click with a message. Any other level lets the
            // click go on to raise ItemSelected.
            AuthLevelEnum authLevel = Velneto.RISr2.r2Common.Login.AuthorizationManager.GetAuthLevelCurrentUser(authorization);
            if (authLevel == AuthLevelEnum.Disabled || authLevel == AuthLevelEnum.Hidden)
            {
                MessageBoxCS.Show("You do not have permissions to view this screen.", "Vue RIS");
                return;
            }

            // Offsets the item's top-left corner by 12 pixels right and 23 pixels down and
            // converts it to screen coordinates. For example, an item whose rect starts at 0,40
            // gives the screen point of 12,63.
            CalendarControlPoint = ueBar.PointToScreen(new Point(e.Item.UIElement.Rect.Left + 12, e.Item.UIElement.Rect.Top + 23));

                OnItemSelected(new NavItemEventArgs(getNavItem(e.Item)));
        }

        public void clickItem(string aItemKey)
        {
            // ToString on the argument throws when aItemKey is null, before any lookup happens.
            Logger.Log(101265, "aItemKey:" + aItemKey.ToString());

            // Looks the item up by its Text through GetItem(string), not by a key. An unknown
            // value does nothing.
            NavItem lookupItem = GetItem(aItemKey);

            if (lookupItem != null)
            {
                // A disabled item is ignored without any message, whereas a hidden item below
                // shows the permission message.
                if (lookupItem.Disabled == true)
                {
                    return;
                }

                bool isVisible = lookupItem.UltraItem.Visible;

                if (isVisible)
                {
                    // Making it the bar's active item keeps the highlight in step with the screen
                    // that ExecuteItem opens.
                    ueBar.ActiveItem = lookupItem.UltraItem;
                    ExecuteItem(lookupItem);
                    return;
                }

                MessageBoxCS.Show("You do not have permissions to view this screen.", "Vue RIS");
                return;
            }
        }

        public void ExecuteItem(NavItem i)
        {
            // Raises ItemSelected directly, with no visibility, disabled or authorization check,
            // unlike clickItem and ueBar_ItemClick.
            Logger.Log(101271, i.Text);
            OnItemSelected(new NavItemEventArgs(i));
        }


        /// <summary>
        /// Returns the first item in container order whose Text matches exactly and
        /// case-sensitively, or null when none does.
        /// </summary>
        public NavItem GetItem(string text)
        {
            NavItem item = null;

            foreach (NavItem lNavItem in mNBContainer.NavItemList)
            {
                if (lNavItem.Text == text)
                {
                    item = lNavItem;
                    break;
                }
            }

            return item;
        }

        /// <summary>
        /// Returns the first item in container order whose RisActionKey equals the argument, or
        /// null.
        /// </summary>
        public NavItem GetItem(decimal adRisActionKey)
        {
            NavItem item = null;

            foreach (NavItem lNavItem in mNBContainer.NavItemList)
            {
                if (lNavItem.RisActionKey == adRisActionKey)
                {
                    item = lNavItem;
                    break;
                }
            }

            return item;
        }

        private void dateWorklist_Click(object sender,NavigationBarAwareControl.DateEventArgs e)
        {
            OnDateClicked(e);
        }

        private void ueBar_GroupClick(object sender, GroupEventArgs e)
        {
            Logger.Log(101288, e.Group.Text);

            this.activeGroup = getNavGroup(e.Group);

            OnGroupSelected(new NavGroupEventArgs(getNavGroup(e.Group)));
            // In editor mode a clicked group is kept expanded so its items stay visible for
            // editing.
            if (IsInEditorMode) e.Group.Expanded = true;
        }

        /// <summary>
        /// When aNewGroup is given it is used as the model and only the bar group is new. Otherwise
        /// a new NavGroup wraps the new bar group. Either way the model goes into the container and
        /// the Tag, and becomes activeGroup.
        /// </summary>
        public UltraExplorerBarGroup addGroup(string groupText, NavGroup aNewGroup)
        {
            Logger.Log(101256);
            UltraExplorerBarGroup newGroup = new UltraExplorerBarGroup();
            newGroup.Text = groupText;
            NavGroup cel = null;

            if (aNewGroup != null)
            {
                cel = aNewGroup;
            }
            else
            {
                cel = new NavGroup(newGroup);
                cel.SequenceID = newGroup.Index;
            }

            // The Tag link is what getNavGroup and every bar event handler rely on to find the
            // model from a bar group.
            newGroup.Tag = cel;
            mNBContainer.Add(cel);
            this.activeGroup = cel;
            ueBar.Groups.Add(newGroup);
            return newGroup;
        }

        public UltraExplorerBarItem addItem(NavGroup group, string itemText, NavItem aniNavItem)
        {
            // ToString on itemText throws when it is null, so a null text fails here before
            // anything is added.
            Logger.Log(101261, "itemText" + itemText.ToString());
            UltraExplorerBarItem newItem = new UltraExplorerBarItem();
            newItem.Text = itemText;
            NavItem cel = null;

            if (aniNavItem == null)
            {
                cel = new NavItem(newItem);
            }
            else
            {
                cel = aniNavItem;
            }

            // The model is added to the container before its bar item exists in the group. The
            // renumbering below then sees the new item too.
            mNBContainer.Add(cel);
            newItem.Tag = cel;
            group.UltraGroup.Items.Add(newItem);

            // Renumbers every item in the group to its current position. For example, items at
            // indexes 0, 1 and 2 get SequenceIDs 0, 1 and 2, so saving keeps the visual order.
            foreach (UltraExplorerBarItem itm in group.UltraGroup.Items)
            {
                if (((NavItem)itm.Tag).SequenceID != itm.Index)
                    ((NavItem)itm.Tag).SequenceID = itm.Index;
            }

            this.activeItem = cel;
            return newItem;

        }

        private NavGroup getNavGroup(UltraExplorerBarGroup g)
        {
            // The assert only fires in debug builds. In a release build a missing Tag makes the
            // cast yield null, and the caller gets null.
            System.Diagnostics.Debug.Assert(g.Tag != null, "tag not set on ultraexplorerbargroup");
            return (NavGroup)g.Tag;
        }

        internal NavItem getNavItem(UltraExplorerBarItem i)
        {
            System.Diagnostics.Debug.Assert(i.Tag != null, "item does not have a tag");
            return (NavItem)i.Tag;
        }

        private void ueBar_GroupExitedEditMode(object sender, GroupEventArgs e)
        {
            Logger.Log(101291, e.Group.Text);

            // A renamed group is expanded and reported both as selected and as changed, so
            // listeners can pick up the new name.
            e.Group.Expanded = true;

            OnGroupSelected(new NavGroupEventArgs(getNavGroup(e.Group)));
            OnNavBarContentsChanged(new NavContentEventArgs(this.mNBContainer, this.dsGuiScreenDetail, mActiveBarName, this.mScreenKey));
        }

        /// <summary>
        /// A name counts as a duplicate when it matches, exactly and case-sensitively, a group in
        /// the container or any GUI_GROUP row in the dataset, whichever bar that row belongs to.
        /// </summary>
        private bool IsNewGroupNameADuplicate(string name)
        {
            bool isGroupInEditor = this.mNBContainer.getNavGroup(name) != null;
            bool isGroupInDataset = false;

            // Scans every row in the table rather than a filtered view, so groups of other bars
            // and rows in any state are compared as well.
            foreach (Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_GROUPRow row in dsGuiScreenDetail.GUI_GROUP.Rows)
            {
                if (row.GROUP_NAME == name)
                {
                    isGroupInDataset = true;
                    break;
                }
            }
            return (isGroupInEditor || isGroupInDataset);
        }

        private void ueBar_ItemExitedEditMode(object sender, ItemEventArgs e)
        {
            Logger.Log(101297, e.Item.Text);
        }
        #endregion


        #region Internal & Protected Event Classes
        /// <summary>
        /// The On... methods below invoke their event only when it has at least one subscriber.
        /// Each passes this control as the sender.
        /// </summary>
        internal virtual void OnDateClicked(NavigationBarAwareControl.DateEventArgs e)
        {
            if (DateClickedEvent != null) DateClickedEvent(this,e);
        }
        
        internal virtual void OnNavBarContentsChanged(NavContentEventArgs e)
        {
            if (NavBarContentsChanged != null) NavBarContentsChanged(this, e);
        }

        protected virtual void OnGroupSelected(NavGroupEventArgs e)
        {
            if (GroupSelected != null) GroupSelected(this, e);
        }

        internal virtual void OnItemSelected(NavItemEventArgs e)
        {
            if (ItemSelected != null) ItemSelected(this, e);
        }

        internal virtual void OnItemDropped(NavItemEventArgs e)
        {
            if (ItemDropped != null) ItemDropped(this, e);
        }

        internal virtual void OnGroupDropped(NavGroupEventArgs e)
        {
            if (GroupDropped != null) GroupDropped(this, e);
        }

        protected virtual void OnEmptyNavBarSelected(EventArgs e)
        {
            if (EmptyNavBarAreaSelected != null) EmptyNavBarAreaSelected(this, e);
        }

        private void ueBar_MouseClick(object sender, MouseEventArgs e)
        {
            // The first click on an unfocused bar focuses it. If no item is active yet, it
            // activates the item under the pointer and performs an ItemClick, so that click still
            // opens the item.
            if (!ueBar.Focused)
            {
                ueBar.Focus();
                ueBar.Select();
                if (ueBar.ActiveItem == null)
                {
                    UltraExplorerBarItem item = ueBar.ItemFromPoint(new Point(e.X, e.Y));
                    ueBar.ActiveItem = item;
                    ueBar.PerformAction(UltraExplorerBarAction.ItemClick);
                }
            }

            Logger.Log(101300);

            // The last click position is kept for ueBar_ContextMenuInitializing, which opens the
            // editor menu there.
            XPos = e.X;
            YPos = e.Y;
            
            // Only groups that are laid out count, so a click between groups or below the last
            // group raises EmptyNavBarAreaSelected.
            if (!IsClickWithinAGroup(e.X, e.Y))
            {
                OnEmptyNavBarSelected(new EventArgs());
            }

         }

        private bool IsClickWithinAGroup(int X, int Y)
        {
            return (GetGroup(X, Y) != null);
        }


        /// <summary>
        /// Returns the first group whose drawn rectangle contains the client point. Groups with no
        /// UI element, such as ones not laid out yet, are skipped, and null means no group is
        /// there.
        /// </summary>
        public UltraExplorerBarGroup GetGroup(int X, int Y)
        {
            Logger.Log(101276, "X" + X.ToString() + "Y" + Y.ToString());
            UltraExplorerBarGroup ret = null;
            foreach (UltraExplorerBarGroup group in ueBar.Groups)
            {
                if (group.UIElement != null && group.UIElement.Rect.Contains(X, Y))
                {
                    return group;
                } 
            }

            return ret;
        }
        #endregion

        #region ExplorerBar delete handlers
        private void ueBar_ItemRemoving(object sender, CancelableItemEventArgs e)
        {
            Logger.Log(101299, e.Item.Text);
            // The model leaves the container first, and SequenceIDs are then renumbered from the
            // bar's current item order.
            mNBContainer.Remove((NavItem)e.Item.Tag);
            RefreshItemSequenceIDs();
        }

        private void ueBar_GroupRemoving(object sender, CancelableGroupEventArgs e)
        {
            Logger.Log(101293, e.Group.Text);
            //remove the parent and children from the container
            mNBContainer.Remove((NavGroup)e.Group.Tag);

            // A group's items leave the container along with the group itself. Otherwise their
            // models would stay and be saved without a group.
            foreach (UltraExplorerBarItem item in e.Group.Items)
            {
                mNBContainer.Remove((NavItem)item.Tag);
            }
        }
        #endregion

        #region ExplorerBar drag drop handlers
        private void ueBar_ItemDropped(object sender, ItemDroppedEventArgs e)
        {
            Logger.Log(101296);
            // SequenceIDs are renumbered before ItemDropped is raised, so subscribers already see
            // the new order.
            RefreshItemSequenceIDs();
            OnItemDropped(new NavItemEventArgs(getNavItem(e.Item)));
        }

        /// <summary>
        /// Sets each tagged item's SequenceID to its index within its own group. Numbering restarts
        /// at 0 in every group, and items without a Tag are skipped.
        /// </summary>
        private void RefreshItemSequenceIDs()
        {

            foreach (UltraExplorerBarGroup group in ueBar.Groups)
            {
                foreach (UltraExplorerBarItem item in group.Items)
                {
                    if (item.Tag != null)
                    {
                        ((NavItem)item.Tag).SequenceID = item.Index;
                    }
                }
            }

        }

        private void ueBar_GroupDropped(object sender, GroupDroppedEventArgs e)
        {
            Logger.Log(101289);
            // As with items, group SequenceIDs match the new order before GroupDropped is raised.
            RefreshGroupSequenceIDs();
            OnGroupDropped(new NavGroupEventArgs(getNavGroup(e.Group))); 
        }

        private void RefreshGroupSequenceIDs()
        {
            foreach (UltraExplorerBarGroup group in ueBar.Groups)
            {
                if (group.Tag != null)
                {
                    ((NavGroup)group.Tag).SequenceID = group.Index;
                }
            }
        }
        #endregion

        #region ExplorerBar loading and saving

         /// <summary>
         /// NavBarSaveLoad writes the bar and its models into the dataset. On a user request the
         /// dataset is then sent to the datastore, cleared and reloaded, so it reflects what the
         /// datastore now holds, and a message confirms the save.
         /// </summary>
         public void Save(bool IsUserRequested)
        {
            NavBarSaveLoad save = new NavBarSaveLoad(ueBar, mIsInEditorMode);
            save.toDS(dsGuiScreenDetail, mScreenKey, mNBContainer, mActiveBarName, mAllowInDynamicSearch);

            if (IsUserRequested)
            {
                RISDataStore.getInstance().updateLookupTable(dsGuiScreenDetail);
                dsGuiScreenDetail.Clear();
                RISDataStore.getInstance().loadLookupTable(dsGuiScreenDetail);
                MessageBoxCS.Show("Changes saved.");
            }
        }

        public void Save()
        {
            // Writes only into the in-memory dataset. Nothing is sent to the datastore.
            Save(false);
        }

        public void New(decimal aScreenKey, string aScreenName)
        {
            try
            {
                // Turning EnforceConstraints on throws when existing rows break a constraint. The
                // catch logs the message and stack, and prints each row error in debug output, and
                // then the new bar is set up anyway.
                if (!this.dsGuiScreenDetail.EnforceConstraints)
                {
                    this.dsGuiScreenDetail.EnforceConstraints = true;
                }
            }
            catch(Exception e)
            {
                Logger.Log(100528, "R2UI - ExplorerBar: New - Message:" + e.Message);
                Logger.Log(101566, "R2UI - ExplorerBar: New - Stack Trace:" + e.StackTrace);
                foreach (DataTable table in this.dsGuiScreenDetail.Tables)
                {
                    if (!table.HasErrors)
                    {
                        continue;
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        if (row.HasErrors)
                        {
                            System.Diagnostics.Debug.Print(row.RowError);
                        }

                    }
                }
            }

            // The screen key and name are taken as given. Dynamic search is reset, the bar and
            // container are emptied, and a fresh negative key from mNextNavBarKey marks the bar as
            // unsaved.
            mScreenKey = aScreenKey;
            mActiveBarName = aScreenName;
            this.mAllowInDynamicSearch = false;

            this.Clear();
            mNBContainer.ClearGroupsAndItems();
            this.mActiveBarKey = mNextNavBarKey--;

        }

        /// <summary>
        /// Writes the bar's visual order into the dataset and the models. Groups are numbered 0, 1,
        /// 2 in bar order, and items are numbered from 0 within each group. For example, if group B
        /// is shown above group A, B gets 0 and A gets 1, and A's two items get 0 and 1.
        /// </summary>
        public void ReOrderItemDataset()
        {
            int groupIndex = 0;
            int itemIndex = 0;

            foreach (UltraExplorerBarGroup group in this.ueBar.Groups)
            {
                NavGroup cel = null;

                if (group.Tag is NavGroup)
                {
                    cel = group.Tag as NavGroup;

                    // Every tagged group and item needs a dataset row with its Key, because a
                    // missing row makes the Find call return null and the next assignment throws.
                    Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_GROUPRow row = this.dsGuiScreenDetail.GUI_GROUP.FindByGUI_GROUP_KEY(cel.Key);
                    row.SEQUENCE_ID = groupIndex;
                    cel.SequenceID = groupIndex;
                }
                else
                {
                    // A group without a NavGroup tag is skipped and does not use up a group index.
                    continue;
                }

                foreach (UltraExplorerBarItem item in group.Items)
                {
                    if (item.Tag is NavItem)
                    {
                        NavItem nci = item.Tag as NavItem;
                        Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ITEMRow row = this.dsGuiScreenDetail.GUI_ITEM.FindByGUI_ITEM_KEY(nci.Key);

                        // An item dragged into another group takes that group's key here, in both
                        // the dataset row and the model.
                        row.GUI_GROUP_KEY = cel.Key;
                        row.SEQUENCE_ID = itemIndex;

                        nci.GroupKey = cel.Key;
                        nci.SequenceID = itemIndex;

                    }

                    // Items without a NavItem tag are skipped, but they still use up an index, so
                    // the numbers stay equal to the item's position in the group.
                    itemIndex++;
                        }

                itemIndex = 0;
                groupIndex++;
                    }

                }

        public void Clear()
        {
            Logger.Log(101262);

            //unselect the currently selected group and item
            ueBar.ActiveGroup = null;
            // The bar's selection and this control's activeGroup and activeItem are both reset, so
            // no later handler acts on an item that is about to be disposed.
            ueBar.ActiveItem = null;
            activeGroup = null;
            activeItem = null;

            // Resets the bar's appearance, then removes and disposes each group and clears the
            // model container and the bar's child controls.
            ueBar.ResetAppearance();

            //chew out the groups
            for (int x = ueBar.Groups.Count - 1; x >= 0; x--)
            {
                // Groups are removed from the last index down, so removing one does not shift the
                // indexes still to be visited.
                UltraExplorerBarGroup cel = ueBar.Groups[x];
                ueBar.Groups.Remove(cel);
                cel.Dispose();
            }

            mNBContainer.ClearGroupsAndItems();
            ControlHelper.ClearControlsWithDispose(ueBar.Controls);

            // The case of the 2nd explorer bar is that it is not visibile but has an active item in its ueGroup, this
            //  cleans that up.
            ueBar.ActiveGroup = null;
            ueBar.ActiveItem = null;
        }

        /// <summary>
        /// Adds a new active GUI_NAV_BAR row with only ACTIVE set. It then clears the GUI_GROUP
        /// default view filter and sorts that view by group name.
        /// </summary>
        private void AddAllGroupsBar()
        {
            Logger.Log(101252);
            GuiScreenDetail.GUI_NAV_BARRow row = null;

            row = this.dsGuiScreenDetail.GUI_NAV_BAR.NewGUI_NAV_BARRow();
            row.ACTIVE = "Y";
            this.dsGuiScreenDetail.GUI_NAV_BAR.AddGUI_NAV_BARRow(row);

            this.dsGuiScreenDetail.GUI_GROUP.DefaultView.RowFilter = "";
            this.dsGuiScreenDetail.GUI_GROUP.DefaultView.Sort = this.dsGuiScreenDetail.GUI_GROUP.GROUP_NAMEColumn.ColumnName;
        }

        public void LoadFromDS(string navBarName)
        {
            GuiScreenDetail.GUI_NAV_BARRow[] rows = null;

            // The name is escaped before it goes into the row filter, so a quote in a bar name
            // does not break the expression.
            string filterExpr = dsGuiScreenDetail.GUI_NAV_BAR.NAV_BAR_NAMEColumn.ColumnName + " = '" + UtilsLib.EscapeChars(navBarName.ToString()) + "'";

            rows = (GuiScreenDetail.GUI_NAV_BARRow[])LookupTableSelectHelper.Select(dsGuiScreenDetail.GUI_NAV_BAR, filterExpr, "", 100);

            if (rows.Length > 0)
            {
                // Only the first matching row is used. Its screen key is loaded with no role and
                // no screen name.
                LoadFromDS(rows[0].GUI_SCREEN_KEY, string.Empty, true);
            }
            else
            {
                Clear();
            }
        }

        /// <summary>
        /// useScreenName is not passed on. The screen name goes through as given, with no role
        /// name.
        /// </summary>
        public void LoadFromDS(decimal screenKey, string screenName, bool useScreenName)
        {
            LoadFromDS(screenKey, string.Empty, false, screenName);
        }

        public void LoadFromDS(decimal screenKey)
        {
            LoadFromDS(screenKey, string.Empty, true, string.Empty);
        }

        public void LoadFromDS(decimal screenKey, string RoleName)
        {
            // The role is kept so that Refresh can reload the same screen for the same role.
            mActiveRole = RoleName;
            LoadFromDS(screenKey, RoleName, true, string.Empty);
        }

        /// <summary>
        /// Rebuilds the bar from the dataset for the current screen key and role instead of only
        /// repainting, and it does not call the base Refresh.
        /// </summary>
        public override void Refresh()
        {
            LoadFromDS(this.mScreenKey, this.mActiveRole, true, string.Empty);
        }
        private delegate void EventHandlerDelegate(object sender, getSiteWorklistsCountCompletedEventArgs e);
        /// <summary>
        /// Runs when the shared datastore finishes a worklist count call. It sets the badge text on
        /// every item mapped to each returned count, and then starts the refresh timer again.
        /// </summary>
        private void ExplorerBarNotificationBadge_getSiteWorklistsCountCompletedEvent(object sender, getSiteWorklistsCountCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                //Get WorklistCountResponse failed
            }

            else
            {  //Got Worklist row counts
                foreach (WorklistCountResponse wcr in e.Result)
                {
                    // The response carries back the request it answers. Building the key from that
                    // request the same way GetKeyFromActionParams does links it to the matching
                    // dictionary entry.
                    string wcrKey = GetKeyFromWCRequest(wcr.WorklistCountRequestForCurrentCount);
                    if (mDicWorklistNameAndItems.ContainsKey(wcrKey))
                    {
                        // Counts above 9999 show as "9999+" and -1 shows as "N/A". For example,
                        // 12345 shows "9999+" and 42 shows "42".
                        var count = wcr.WorklistCount > 9999 ? "9999+" : wcr.WorklistCount.ToString();

                        if (wcr.WorklistCount.Equals(-1m))
                        {
                            count = "N/A";
                        }
                        
                        // Get the nav bar item that has worklist count and assign it the value.
                        foreach (UltraExplorerBarItem worklistListForMatchingWorkListName in mDicWorklistNameAndItems[wcrKey])
                        {
                            // Badge text is UI state, so when this runs off the bar's thread the
                            // whole handler is posted to the bar's thread with the same sender and
                            // arguments through BeginInvoke.
                            if(this.ueBar.InvokeRequired)
                            {
                                this.ueBar.BeginInvoke(new EventHandlerDelegate(
                                    ExplorerBarNotificationBadge_getSiteWorklistsCountCompletedEvent), new object[] { sender, e });
                            }
                            else if (!worklistListForMatchingWorkListName.Disposed)
                            {
                                worklistListForMatchingWorkListName.NotificationBadgeText = count;
                            }
                        }
                    }
                }
            }
            // Start the timer again
            mNotificationBadgeRefreshTimer.Interval = ((SystemConfiguration)GUIConfiguration.getInstance()).WorklistRowCountNotificationBadgeRefreshInterval * 1000;
            // The interval is read again from configuration before each restart.
            mNotificationBadgeRefreshTimer.Start();
        }
        internal void LoadFromDS(decimal screenKey, string RoleName, bool SynchFirst, string screenName)
        {
            if (notifBadgesLogger.IsDebugEnabled)
            {
                notifBadgesLogger.Debug("Nav bar is loading a new nav bar from a DS.");
            }
            try
            {

                // Layout is suspended while the bar is cleared and rebuilt. The finally block
                // resumes it even when loading throws.
                this.ueBar.SuspendLayout();


                // Clears the bar, resolves the bar key and name for the screen, and then lets
                // NavBarSaveLoad build the groups, items and a new container for that bar key.
                this.Clear();

                this.SetActiveBarKeyAndName(screenKey, RoleName, screenName);

                NavBarSaveLoad load = new NavBarSaveLoad(this.ueBar, mIsInEditorMode);

                this.mNBContainer = load.fromDS(this.ueBar, this.dsGuiScreenDetail, this.mIsInEditorMode, mActiveBarKey);

                // Badges are built only outside editor mode, on the shell bar, with the badge
                // setting on. This relies on CalledFromShellView having created the timer.
                if (!IsInEditorMode && isCalledFromShellView && ((SystemConfiguration)GUIConfiguration.getInstance()).WorklistRowCountNotificationBadge)
                {
                    if (notifBadgesLogger.IsDebugEnabled)
                    {
                        notifBadgesLogger.Debug("A dictionary of the valid GUI actions from the nav bar will be associated with their nav bar items");
                    }
                    AssignNotificationBadgesToNavBar();
                    if (notifBadgesLogger.IsDebugEnabled)
                    {
                        notifBadgesLogger.Debug("We will not call a refresh (retrieve the count) for the list of GUI actions we compiled.");
                    }
                    RefreshNavbarNotificationBadges();
                }
            }
            finally
            {
                this.ueBar.ResumeLayout();
            }
            // Raised only when the load finished, since an exception leaves through the finally
            // block before reaching this line.
            OnNavBarContentsChanged(new NavContentEventArgs(this.mNBContainer, this.dsGuiScreenDetail, mActiveBarName, this.mScreenKey));
        }

        /// <summary>
        /// Rebuilds the badge map from the freshly loaded container. The timer is stopped first so
        /// that an Elapsed event cannot send requests from the half-built list.
        /// </summary>
        private void AssignNotificationBadgesToNavBar()
        {
            mNotificationBadgeRefreshTimer.Stop();
            if (notifBadgesLogger.IsDebugEnabled)
            {
                notifBadgesLogger.Debug("Compiling a new list, we dont want elapsed events to be raised from the timer, stopped the timer");
            }
            mDicWorklistNameAndItems.Clear();
            mLstWorklistCountRequest.Clear();
            if (notifBadgesLogger.IsDebugEnabled)
            {
                notifBadgesLogger.Debug("Iterating all the actions in the nav bar, looking for OpenWorkList actions");
            }
            foreach (NavItem nav_item in mNBContainer.NavItemList)
            {
                // check if the _action is there and if its an open_worklist action.
                if (nav_item.ShellAction.Equals("OpenWorkList") && nav_item.RISAction != "Patient Mode" && nav_item.Action_Params.ToLower().Contains("worklistname"))
                {
                    System.Collections.Generic.Dictionary<string, string> openWorklistParams = UtilMethods.parseActionParameters(nav_item.Action_Params);
                    if(notifBadgesLogger.IsDebugEnabled)
                    {
                        notifBadgesLogger.DebugFormat("Found {0}", nav_item.RISAction);
                    }
                    // Items that open the same worklist with the same filter share one key. Only
                    // the first item of each key adds a count request, so each worklist is counted
                    // once no matter how many items show it.
                    var wclKey = GetKeyFromActionParams(openWorklistParams);
                    
                    if(mDicWorklistNameAndItems.ContainsKey(wclKey))
                    {
                        mDicWorklistNameAndItems[wclKey].Add(nav_item.UltraItem);
                    }
                    else
                    {
                        List<UltraExplorerBarItem> lstNavItems = new List<UltraExplorerBarItem>();
                        lstNavItems.Add(nav_item.UltraItem);
                        mDicWorklistNameAndItems.Add(wclKey, lstNavItems);

                        var wcr = CreateWorklistCountRequst(openWorklistParams);

                        mLstWorklistCountRequest.Add(wcr);
                    }
                }
            }
        }

        private WorklistCountRequest CreateWorklistCountRequst(System.Collections.Generic.Dictionary<string, string> aOpenWorklistParams)
        {
            WorklistCountRequest wl = new WorklistCountRequest();
            string FilterColName = "";
            object FilterColVal = null;

            GetFilterColumnNameAndValue(aOpenWorklistParams, out FilterColName, out FilterColVal);

            // The indexer throws KeyNotFoundException unless the parameters hold a key spelled
            // exactly "WorklistName". The check in AssignNotificationBadgesToNavBar ignores letter
            // case.
            wl.WorkListName = aOpenWorklistParams["WorklistName"];
            wl.FilterColumnName = FilterColName;
            wl.FilterColumnValue = FilterColVal;
            
            // Section Key
            wl.section = RISShellViewDataElements.SectionCode;                        

            return wl;
        }

        /// <summary>
        /// Gives the name and value of the worklist filter. With no FilterColumnName, both are
        /// empty strings. &lt;CURRENTUSER&gt; and &lt;CURRENTDATE&gt;, in any letter case, become
        /// the current user's person key as a string and the current time. A value that parses as
        /// an invariant-culture date becomes a DateTime.
        /// </summary>
        private void GetFilterColumnNameAndValue(System.Collections.Generic.Dictionary<string, string> aOpenWorklistParams, out string FilterColName, out object FilterColVal)
        {
            FilterColVal = null;
            if (aOpenWorklistParams.ContainsKey("FilterColumnName"))
            {
                FilterColName = aOpenWorklistParams["FilterColumnName"];
                if (aOpenWorklistParams.ContainsKey("FilterColumnValue"))
                {
                    FilterColVal = aOpenWorklistParams["FilterColumnValue"];
                    if (Convert.ToString(FilterColVal).ToUpper().Equals("<CURRENTUSER>"))
                    {
                        FilterColVal = Convert.ToString(UserContext.getInstance().userPersonKey);
                    }
                    else if (Convert.ToString(FilterColVal).ToUpper().Equals("<CURRENTDATE>"))
                    {
                        FilterColVal = DateTime.Now;
                    }
                }

                DateTime tempDate;
                if (FilterColVal != null && DateTime.TryParse(Convert.ToString(FilterColVal), CultureInfo.InvariantCulture, DateTimeStyles.None, out tempDate))
                {
                    FilterColVal = DateTime.Parse(Convert.ToString(FilterColVal), CultureInfo.InvariantCulture);
                }

                // If the DB filter column is a DateTime data type, and no value has been supplied, then we need to apply the current date
                if (FilterColName.ToUpper().Contains("DATE") && FilterColVal == null)
                {
                    FilterColVal = DateTime.SpecifyKind(DateTime.Today, DateTimeKind.Unspecified);    
                }
            }
            else
            {
                FilterColName = "";
                FilterColVal = "";
            }
        }
        /// <summary>
        /// Joins the worklist name, filter column and filter value with "|". For example, Reading,
        /// ASSIGNED_TO and 17 give "Reading|ASSIGNED_TO|17".
        /// </summary>
        private string GetKeyFromWCRequest(WorklistCountRequest aWorklistCountRequest)
        {
            string wcRequestKey = "";

            wcRequestKey = string.Format("{0}|{1}|{2}", aWorklistCountRequest.WorkListName, aWorklistCountRequest.FilterColumnName, aWorklistCountRequest.FilterColumnValue);
            return wcRequestKey;
        }
        /// <summary>
        /// Builds the same three-part key from raw action parameters by resolving the filter the
        /// same way as CreateWorklistCountRequst. Without a WorklistName parameter the key is an
        /// empty string.
        /// </summary>
        private string GetKeyFromActionParams(Dictionary<string, string> dicActionParams)
        {
            string wclKey = "";
            string filterColName = "";
            object filterColVal = null;
            GetFilterColumnNameAndValue(dicActionParams, out filterColName, out filterColVal);

            if (dicActionParams.ContainsKey("WorklistName"))
            {
                wclKey = string.Format("{0}|{1}|{2}", dicActionParams["WorklistName"], filterColName,filterColVal);             
            }

            return wclKey;
        }

        /// <summary>
        /// Stops the timer, sends every collected count request in one asynchronous call, and
        /// starts the timer again at once. The completion handler also restarts the timer when
        /// results arrive.
        /// </summary>
        private void RefreshNavbarNotificationBadges()
        {
            if (notifBadgesLogger.IsDebugEnabled)
            {
                notifBadgesLogger.Debug("Refreshing the notification badges, stopping the timer.");
            }
            mNotificationBadgeRefreshTimer.Stop();

            if (notifBadgesLogger.IsDebugEnabled)
            {
                notifBadgesLogger.DebugFormat("Calling getSiteWorklistsCountAsync with {0} count requests", mLstWorklistCountRequest.Count);
            }
            // Any thing that we need to pass into the completed event can be passed here as a userstate
            // The async call will return immediately, the result will be obtained on the worker thread.
            var userstate = new object();
            // The call returns at once. The results reach
            // ExplorerBarNotificationBadge_getSiteWorklistsCountCompletedEvent through the
            // datastore's completion event.
            RISDataStore.getInstance().getSiteWorklistsCountAsync(mLstWorklistCountRequest.ToArray(), userstate);

            if (notifBadgesLogger.IsDebugEnabled)
            {
                notifBadgesLogger.Debug("Starting the timer again after the Async call.");
            }
            // Once the async webservice code returns move outside this method, start the timer again.
            mNotificationBadgeRefreshTimer.Start();

            System.Diagnostics.Debug.WriteLine(string.Format("Refresh called {0}", DateTime.Now.ToLongTimeString()));
        }


        /// <summary>
        /// Puts the role in front of the bar name with an underscore. For example, bar "Main" and
        /// role "Tech" give "Tech_Main".
        /// </summary>
        private string getRoleSpecificBarName(string BarName, string RoleName)
        {
            return string.Format("{0}_{1}", RoleName, BarName);
        }


        /// <summary>
        /// Exactly one GUI_NAV_BAR row for the screen gives the key, name, screen key and dynamic
        /// search flag, where only "Y" means true. No row or several rows reset the keys to -1. The
        /// name then comes from screenName, else the current name, else the control's Name.
        /// </summary>
        private void SetActiveBarKeyAndName(decimal screenKey, string RoleName, string screenName)
        {
            string filterExpr = dsGuiScreenDetail.GUI_NAV_BAR.GUI_SCREEN_KEYColumn.ColumnName + " = " + screenKey ?? "";

            GuiScreenDetail.GUI_NAV_BARRow[] rows = (GuiScreenDetail.GUI_NAV_BARRow[]) dsGuiScreenDetail.GUI_NAV_BAR.Select(filterExpr);

            if (rows.Length == 1)
            {
                this.mActiveBarKey = Convert.ToDecimal(rows[0][dsGuiScreenDetail.GUI_NAV_BAR.GUI_NAV_BAR_KEYColumn.ColumnName]);
                this.mActiveBarName = rows[0].NAV_BAR_NAME;
                this.mScreenKey = rows[0].GUI_SCREEN_KEY;
                if (!rows[0].IsALLOW_IN_DYNAMIC_SEARCHNull())
                {
                    this.mAllowInDynamicSearch = (rows[0].ALLOW_IN_DYNAMIC_SEARCH == "Y");
                }
                else
                {
                    this.mAllowInDynamicSearch = false;
                }
            }
            else
            {
                this.mActiveBarKey = -1;
                this.mScreenKey = -1;
                this.mAllowInDynamicSearch = false;

                if (!string.IsNullOrEmpty(screenName)) this.mActiveBarName = screenName;
                else if (string.IsNullOrEmpty(this.mActiveBarName)) this.mActiveBarName = this.Name;
            }
        }

        /// <summary>
        /// True when any table in the dataset holds a row in the Deleted state.
        /// </summary>
        private bool IsDeletionPending(GuiScreenDetail dsGuiScreenDetail)
        {
            Logger.Log(101278);
            foreach (DataTable table in dsGuiScreenDetail.Tables)
            {
                if (table.Select("", "", DataViewRowState.Deleted).Length != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This is for development purposes only
        /// Once we have navbars saving out to the dataset, this methodology will not be available.
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadFromFile(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                throw new System.ArgumentException("LoadFromFile requires a filename");
            }
            // The current bar is written into the dataset before the bar is cleared and replaced
            // by the XML layout.
            Save();
            Clear();

            this.ueBar.LoadFromXml(fileName);

            // The XML creates only the bar objects, so each group and item is wrapped in a new
            // model and added to the container.
            foreach (UltraExplorerBarGroup uG in this.ueBar.Groups)
            {
                NavGroup group = new NavGroup(uG);
                mNBContainer.Add(group);
                setNavGroupKey(group);

                foreach (UltraExplorerBarItem uI in uG.Items)
                {
                    NavItem item = new NavItem(uI);
                    mNBContainer.Add(item);
                    setNavItemKey(item);
                }

            }
        }

        private void setNavGroupKey(NavGroup group)
        {
        }

        private void setNavItemKey(NavItem item)
        {
        }

        #endregion

        #region ExplorerBar context menu handling
        /// <summary>
        /// The bar's built-in menu is always cancelled. In editor mode this control's own menu
        /// opens at the last mouse click position.
        /// </summary>
        void ueBar_ContextMenuInitializing(object sender, CancelableContextMenuInitializingEventArgs e)
        {
            Logger.Log(101282); 

           if (!mIsInEditorMode)
            {
                e.Cancel = true;
            }
            else 
            {
                e.Cancel = true;
                this.activeGroup = null;
                this.activeItem = null;
                // A group offers only Delete Group. An item offers both Delete Item and Delete
                // Group, with activeGroup set to the item's group. Empty space shows neither
                // delete entry.
                if (e.Group != null)//then its a group
                {
                    this.activeGroup = (NavGroup)e.Group.Tag;
                    deleteItemToolStripMenuItem.Visible = false;
                    deleteGroupToolStripMenuItem.Visible = true;
                }
                else if (e.Item != null)
                {
                    this.activeItem = (NavItem)e.Item.Tag;
                    this.activeGroup = (NavGroup)e.Item.Group.Tag;
                    deleteItemToolStripMenuItem.Visible = true;
                    deleteGroupToolStripMenuItem.Visible = true;
                }
                else
                {
                    deleteItemToolStripMenuItem.Visible = false;
                    deleteGroupToolStripMenuItem.Visible = false;
                }
                mnuExplorerBar.Show(this, XPos, YPos);
            }
        }

        public void deleteGroup()
        {
            // Acts on activeGroup, so a group must have been selected first.
            deleteGroup(activeGroup);
        }

        /// <summary>
        /// Marks the group and its items Deleted and hides them. It then takes them out of the
        /// container and removes the group from the bar.
        /// </summary>
        public void deleteGroup(NavGroup group)
        {
            Logger.Log(101267); 
            group.GroupState = DataRowState.Deleted;
            group.UltraGroup.Visible = false;

            // Only items whose Tag is a NavItem are marked Deleted and removed from the container.
            foreach (UltraExplorerBarItem uG in group.UltraGroup.Items)
            {
                NavItem item = uG.Tag as NavItem;
                if (item != null)
                {
                    item.ItemState = DataRowState.Deleted;
                    item.UltraItem.Visible = false;
                    mNBContainer.Remove(item);
                }
            }
            mNBContainer.Remove(group);
            ueBar.Groups.Remove(group.UltraGroup);
            
            // Clears activeGroup when it pointed at the deleted group, so later actions do not
            // target it.
            if (activeGroup == group) activeGroup = null;
            group = null;
        }
        private void deleteGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deleteGroup();
        }


        /// <summary>
        /// Needs a non-null activeItem. The bar item stays in its group, only hidden, while its
        /// model is marked Deleted and leaves the container.
        /// </summary>
        public void deleteItem()
        {
            Logger.Log(101269);
            this.activeItem.ItemState = DataRowState.Deleted;
            this.activeItem.UltraItem.Visible = false;
            mNBContainer.Remove(this.activeItem);
        }

        private void deleteItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deleteItem();
        }

        #region Add Group to Navigation Bar

        private void addGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101258);
            SelectGroupDialog selectGroupDlg = new SelectGroupDialog();
            // Opens the group selection dialog without blocking, so this handler returns at once.
            selectGroupDlg.Show();
        }     

        #endregion
      
        #endregion

        #region ExplorerBar drag and drop

        private void ueBar_DragEnter(object sender, DragEventArgs e)
        {
        }         

        private void ueBar_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void ueBar_DragDrop(object sender, DragEventArgs e)
        {
            Logger.Log(101286);

            // The drop data is checked for a NavGroup first. Only when none is present is a
            // NavItem looked for.
            NavGroup g = e.Data.GetData(typeof(NavGroup)) as NavGroup;

            NavItem i = null;
            if (g == null)
            {
                i = e.Data.GetData(typeof(NavItem)) as NavItem;           
            }

            if (g != null)
            {
                // A group the container already holds is ignored. Otherwise a clone is made
                // visible, each of its items' models is cloned into the container, and the clone's
                // bar group is added.
                if (!mNBContainer.NavGroupListContains(g))
                {
                    NavGroup newGroup = (NavGroup)g.Clone();
                    newGroup.UltraGroup.Visible = true;
                    this.mNBContainer.Add(newGroup);
                    foreach (UltraExplorerBarItem item in newGroup.UltraGroup.Items)
                    {
                        item.Visible = true;
                        NavItem itemClone = (NavItem)((NavItem)item.Tag).Clone();
                        itemClone.UltraItem.Visible = true;
                        mNBContainer.Add(itemClone);
                }
                    this.ueBar.Select();
                    this.ueBar.Groups.Add(newGroup.UltraGroup);
                    this.ueBar.Refresh();
                }
            }

            if (i != null)
            {
                NavItem newItem = (NavItem)i.Clone();
                this.mNBContainer.Add(newItem);
                // Drag event coordinates are in screen space, so they are converted before
                // hit-testing groups.
                System.Drawing.Point p = this.ueBar.PointToClient(new System.Drawing.Point(e.X, e.Y));

                UltraExplorerBarGroup uex = this.ueBar.GroupFromPoint(p);
                // The cloned item is added to the container in any case, but it only appears when
                // dropped on a group.
                if (uex != null)
                {
                    newItem.UltraItem.Visible = true;
                    uex.Items.Add(newItem.UltraItem);
                }

            }

            // Raised after any drop, even one that added nothing.
            OnNavBarContentsChanged(new NavContentEventArgs(mNBContainer, this.dsGuiScreenDetail, mActiveBarName, this.mScreenKey));

        }

        private void ueBar_MouseMove(object sender, MouseEventArgs e)
        {

            // Dragging from this bar needs IsDragDropSource and a held left button. The active
            // item's model is offered if there is one, otherwise the active group's model, always
            // as a copy.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && IsDragDropSource)
            {
                if (this.ueBar.ActiveItem != null)
                {
                    DragSourceHashCode = this.GetHashCode();
                    this.DoDragDrop(this.ueBar.ActiveItem.Tag, DragDropEffects.Copy);
                }
                else if (this.ueBar.ActiveGroup != null)
                {
                    DragSourceHashCode = this.GetHashCode();
                    this.DoDragDrop(this.ueBar.ActiveGroup.Tag, DragDropEffects.Copy);
                }
            }
        }

        private void ueBar_DragOver(object sender, DragEventArgs e)
        {
            Logger.Log(101287);
            // A bar refuses drops that it started itself. The Effect stays at its default, so the
            // drop is not allowed.
            if (this.GetHashCode() != ExplorerBar.DragSourceHashCode)
            {
                if (e.Data.GetData(typeof(NavGroup)) != null || e.Data.GetData(typeof(NavItem)) != null)
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                }         
            }
        }

        #endregion

        #region Import of Groups and Items

        private void importItemOrGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectGroupDialog selectGroupDlg = new SelectGroupDialog();
            selectGroupDlg.Show();
        }

        #endregion

        #region ExplorerBar editing
        /// <summary>
        /// Displays debug window (if the corresponding user preference is True)
        /// when Ctrl+Shift is held down when clicking on the NavBar (not on a Navbar item)
        /// </summary>
        /// <param name="sender"> The sender object. </param>
        /// <param name="e"> The e. </param>
        private void ueBar_Click(object sender, EventArgs e)
        {
            // Holding Ctrl and left Shift while clicking the bar shows the screen key, screen name
            // and bar name, but only when the user's ShowDebugMessages preference is on.
            if (Keyboard.IsKeyPressed(Keyboard.VirtualKeyStates.VK_CONTROL) &&
                Keyboard.IsKeyPressed(Keyboard.VirtualKeyStates.VK_LSHIFT))
            {
                bool showDebugMessages = UserPreferenceContainer.getInstance(RISDataStore.getInstance().UserName).ShowDebugMessages;
                if (showDebugMessages)
                {
                    string message =GUIIntercept.ApplyTranslation( "Gui_Screen Key: {0} named: {1}\r\nGui_Nav_Bar: {2}");
                    MessageBoxCS.Show(string.Format(message, mScreenKey.ToString(),
                        dsGuiScreenDetail.GUI_SCREEN.FindByGUI_SCREEN_KEY(mScreenKey).SCREEN_NAME, mActiveBarName),"Debug Message",false);
                }
            }
            // After the check, any context menu assigned to this control is shown on every bar
            // click.
            if(this.ContextMenuStrip!=null)
            this.ContextMenuStrip.Show();
        }

        private void ueBar_GroupExitingEditMode(object sender, CancelableGroupExitingEditModeEventArgs e)
        {
            // Cancelling keeps the group in edit mode, so the user must choose a unique name or
            // leave the edit another way.
            if (IsNewGroupNameADuplicate(e.EditedText))
            {
                string message = GUIIntercept.ApplyTranslation("The name {0} is already used by another group. Please enter a new name.", true);
                MessageBoxCS.Show(string.Format(message, e.EditedText), "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                e.Cancel = true;
            }
        }

        private void ueBar_ItemExitingEditMode(object sender, CancelableItemExitingEditModeEventArgs e)
        {
            if (IsNewItemNameADuplicate(e.EditedText))
            {
                string message = GUIIntercept.ApplyTranslation("The name {0} is already used by another group. Please enter a new name.", true);
                MessageBoxCS.Show(string.Format(message, e.EditedText), "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Uses the same rule as for groups: an exact, case-sensitive match against the container
        /// or any GUI_ITEM row in the dataset.
        /// </summary>
        private bool IsNewItemNameADuplicate(string name)
        {
            bool isItemInEditor = this.mNBContainer.getNavItem(name) != null;
            bool isItemInDataset = false;

            foreach (GuiScreenDetail.GUI_ITEMRow row in dsGuiScreenDetail.GUI_ITEM.Rows)
            {
                if (row.ITEM_NAME == name)
                {
                    isItemInDataset = true;
                    break;
                }
            }
            return (isItemInEditor || isItemInDataset);
        }

        #endregion


        #region IComponents Members

        /// <summary>
        /// Returns the first item in bar order whose model Key matches, searching the drawn groups
        /// instead of the container. Returns null when none matches.
        /// </summary>
        public NavItem FindNavItem( decimal adNavItemKey)
        {
            foreach (UltraExplorerBarGroup lUltraExplorerBarGroup in ueBar.Groups)
            {
          
                foreach (UltraExplorerBarItem item in lUltraExplorerBarGroup.Items)
                {
                    if (item.Tag is NavItem)
                    {
                        if ((item.Tag as NavItem).Key == adNavItemKey)
                        {
                            return item.Tag as NavItem;
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Finds the bar item whose Tag equals the given model, using NavItem.Equals. Returns null
        /// when none does.
        /// </summary>
        public UltraExplorerBarItem FindUltraBarItem(NavItem aniSearchItem)
        {
            foreach (UltraExplorerBarGroup lUltraExplorerBarGroup in ueBar.Groups)
            {
                foreach (UltraExplorerBarItem item in lUltraExplorerBarGroup.Items)
                {
                    if (item.Tag is NavItem)
                    {
                        if ((item.Tag as NavItem).Equals(aniSearchItem))
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// adActions lists the action keys allowed in the current status. Items bound to a
        /// status-dependent action are enabled when their key is in that list and disabled
        /// otherwise, and items not bound to one are left alone.
        /// </summary>
        public void SetStatusActionOptions(decimal[] adActions)
        {
            //get the list of RisActionKeys that we will enable items for (list 1)
            System.Collections.Generic.List<decimal> actActionKeyList = new System.Collections.Generic.List<decimal>();
            foreach (decimal lKey in adActions)
                actActionKeyList.Add(lKey);

            //get the list of SYSTEM_ACTION_ENUM='*_STATUS' and STATUS_DEPENDANT='Y' and 
            //SYSTEM='Y' and STATUS_DEPENDANT_OVERRIDE IS NULL 
            //or STATUS_DEPENDANT_OVERRIDE='Y'(list 2)
            if (dsGuiScreenDetail.GUI_ACTION.Rows.Count < 1)
                dsGuiScreenDetail = RISDataStore.getInstance().getLookupTable(dsGuiScreenDetail.DataSetName) as GuiScreenDetail;

            // An action is status-dependent when it is non-system with STATUS_DEPENDANT Y, or a
            // system action with STATUS_DEPENDANT Y and no override, or a system action whose
            // override is Y.
            GuiScreenDetail.GUI_ACTIONRow[] actActionRowArray =
             LookupTableSelectHelper.Select(this.dsGuiScreenDetail.GUI_ACTION, "(" + 
             this.dsGuiScreenDetail.GUI_ACTION.STATUS_DEPENDANTColumn.ColumnName + " = 'Y' " +
             "and " + this.dsGuiScreenDetail.GUI_ACTION.SYSTEMColumn + " = 'N' " + 
             "or (" + this.dsGuiScreenDetail.GUI_ACTION.STATUS_DEPENDANTColumn.ColumnName + " = 'Y' " + 
             "and " + this.dsGuiScreenDetail.GUI_ACTION.STATUS_DEPENDANT_OVERRIDEColumn.ColumnName + " is null " 
             + "and " + this.dsGuiScreenDetail.GUI_ACTION.SYSTEMColumn.ColumnName + " = 'Y') or (" +
             this.dsGuiScreenDetail.GUI_ACTION.STATUS_DEPENDANT_OVERRIDEColumn.ColumnName + " = 'Y' " +
             "and " + this.dsGuiScreenDetail.GUI_ACTION.SYSTEMColumn.ColumnName + " = 'Y'))"
                 , ""
                 , 100) as GuiScreenDetail.GUI_ACTIONRow[];

            System.Collections.Generic.List<decimal> actActionKeyList2 = new System.Collections.Generic.List<decimal>();
            foreach (GuiScreenDetail.GUI_ACTIONRow lActionRow in actActionRowArray)
                actActionKeyList2.Add(lActionRow.GUI_ACTION_KEY);

            //go through the items in the bar and disable the items (set Enabled 
            //to DefaultableBoolean.False) that are in list 2 and not in list 1
            foreach (UltraExplorerBarGroup lUltraExplorerBarGroup in ueBar.Groups)
            {
                foreach (UltraExplorerBarItem item in lUltraExplorerBarGroup.Items)
                {
                    if (item.Tag is NavItem)
                    {
                        NavItem lniItem = item.Tag as NavItem;
                        if (actActionKeyList2.Contains(lniItem.RisActionKey))
                        {
                            if (actActionKeyList.Contains(lniItem.RisActionKey))
                            {
                                // An enabled item with an authorization string is also hidden or
                                // marked Disabled according to the user's level. One without such
                                // a string keeps its current visibility.
                                if (!string.IsNullOrEmpty(lniItem.Authorization))
                                {
                                    AuthLevelEnum authLevel = AuthorizationManager.GetAuthLevelCurrentUser(lniItem.Authorization);

                                    if (authLevel == AuthLevelEnum.Hidden)
                                    {
                                        item.Visible = false;
                                    }
                                    else if (authLevel == AuthLevelEnum.Disabled)
                                    {
                                        item.Visible = true;
                                        lniItem.Disabled = true;   
                                    }
                                    else
                                    {
                                        item.Visible = true;
                                        lniItem.Disabled = false;
                                    }
                                }
                                //set item enable to default
                                item.Settings.Enabled = DefaultableBoolean.True;
                            }
                            else
                            {
                                //set item enable to false
                                item.Settings.Enabled = DefaultableBoolean.False;
                            }
                        }
                    }
                }
            }

        }

        #endregion

        /// <summary>
        /// Exposes the designer container that owns the context menu, as the IComponents interface
        /// requires.
        /// </summary>
        public IContainer Components
        {
            get
            {
                return components;
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            Logger.Log(101248);
            if (disposing)
            {
                // Releases the timer and the datastore subscription before the child components
                // are disposed.
                ReleaseNotificationBadgeTimer();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the bar, its badge look and the editor context menu. It wires every bar event to
        /// the handlers above. The constructor adds the creation filter and the outer click handler
        /// after this runs, because ueBar only exists once it has run.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.ueBar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.mnuExplorerBar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importItemOrGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.ueBar)).BeginInit();
            this.mnuExplorerBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // ueBar
            // 
            this.ueBar.AllowDrop = true;
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;

            this.ueBar.Appearance = appearance1;
            this.ueBar.ColumnSpacing = 3;
            this.ueBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ueBar.GroupSettings.AllowDrag = Infragistics.Win.DefaultableBoolean.True;
            this.ueBar.GroupSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ueBar.GroupSettings.AllowItemDrop = Infragistics.Win.DefaultableBoolean.True;
            this.ueBar.GroupSettings.ItemAreaInnerMargins.Bottom = 4;
            this.ueBar.GroupSettings.ItemAreaInnerMargins.Left = 4;
            this.ueBar.GroupSettings.ItemAreaInnerMargins.Right = 4;
            this.ueBar.GroupSettings.ItemAreaInnerMargins.Top = 4;
            this.ueBar.GroupSettings.ItemAreaOuterMargins.Bottom = 4;
            this.ueBar.GroupSettings.ItemAreaOuterMargins.Left = 4;
            this.ueBar.GroupSettings.ItemAreaOuterMargins.Right = 4;
            this.ueBar.GroupSettings.ItemAreaOuterMargins.Top = 4;
            this.ueBar.GroupSpacing = 4;
            this.ueBar.Location = new System.Drawing.Point(0, 0);
            this.ueBar.Margins.Bottom = 4;
            this.ueBar.Margins.Left = 4;
            this.ueBar.Margins.Right = 4;
            this.ueBar.Margins.Top = 4;
            this.ueBar.Name = "ueBar";
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(86)))), ((int)(((byte)(135)))));
            appearance2.FontData.BoldAsString = "True";
            appearance2.FontData.SizeInPoints = 8.5f;
            this.ueBar.NotificationBadgeSettings.Appearance = appearance2;
            this.ueBar.NotificationBadgeSettings.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
            this.ueBar.NotificationBadgeSettings.PreferredDisplayArea = Infragistics.Win.Notifications.DisplayArea.LeftTop;
            this.ueBar.NotificationBadgeSettings.Visibility = Infragistics.Win.Notifications.NotificationBadgeVisibility.Automatic;
            this.ueBar.Size = new System.Drawing.Size(150, 150);

            this.ueBar.TabIndex = 0;
            this.ueBar.ContextMenuInitializing += new Infragistics.Win.UltraWinExplorerBar.ContextMenuInitializingEventHandler(this.ueBar_ContextMenuInitializing);
            this.ueBar.GroupClick += new Infragistics.Win.UltraWinExplorerBar.GroupClickEventHandler(this.ueBar_GroupClick);
            this.ueBar.GroupDropped += new Infragistics.Win.UltraWinExplorerBar.GroupDroppedEventHandler(this.ueBar_GroupDropped);
            this.ueBar.GroupExitingEditMode += new Infragistics.Win.UltraWinExplorerBar.GroupExitingEditModeEventHandler(this.ueBar_GroupExitingEditMode);
            this.ueBar.GroupExitedEditMode += new Infragistics.Win.UltraWinExplorerBar.GroupExitedEditModeEventHandler(this.ueBar_GroupExitedEditMode);
            this.ueBar.GroupRemoving += new Infragistics.Win.UltraWinExplorerBar.GroupRemovingEventHandler(this.ueBar_GroupRemoving);
            this.ueBar.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.ueBar_ItemClick);
            this.ueBar.ItemDropped += new Infragistics.Win.UltraWinExplorerBar.ItemDroppedEventHandler(this.ueBar_ItemDropped);
            this.ueBar.ItemExitingEditMode += new Infragistics.Win.UltraWinExplorerBar.ItemExitingEditModeEventHandler(this.ueBar_ItemExitingEditMode);
            this.ueBar.ItemExitedEditMode += new Infragistics.Win.UltraWinExplorerBar.ItemExitedEditModeEventHandler(this.ueBar_ItemExitedEditMode);
            this.ueBar.ItemRemoving += new Infragistics.Win.UltraWinExplorerBar.ItemRemovingEventHandler(this.ueBar_ItemRemoving);
            this.ueBar.Click += new System.EventHandler(this.ueBar_Click);

            this.ueBar.DragDrop += new System.Windows.Forms.DragEventHandler(this.ueBar_DragDrop);
            this.ueBar.DragEnter += new System.Windows.Forms.DragEventHandler(this.ueBar_DragEnter);
            this.ueBar.DragOver += new System.Windows.Forms.DragEventHandler(this.ueBar_DragOver);
            this.ueBar.MouseClick += new MouseEventHandler(this.ueBar_MouseClick);
            this.ueBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ueBar_MouseDown);
            this.ueBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ueBar_MouseMove);
            // 
            // mnuExplorerBar
            // 
            this.mnuExplorerBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteItemToolStripMenuItem,
            this.deleteGroupToolStripMenuItem,
            this.importItemOrGroupToolStripMenuItem});
            this.mnuExplorerBar.Name = "mnuExplorerBar";
            this.mnuExplorerBar.Size = new System.Drawing.Size(144, 70);
            // 
            // deleteItemToolStripMenuItem
            // 
            this.deleteItemToolStripMenuItem.Name = "deleteItemToolStripMenuItem";
            this.deleteItemToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.deleteItemToolStripMenuItem.Text = "Delete Item";
            this.deleteItemToolStripMenuItem.Click += new System.EventHandler(this.deleteItemToolStripMenuItem_Click);
            // 
            // deleteGroupToolStripMenuItem
            // 
            this.deleteGroupToolStripMenuItem.Name = "deleteGroupToolStripMenuItem";
            this.deleteGroupToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.deleteGroupToolStripMenuItem.Text = "Delete Group";
            this.deleteGroupToolStripMenuItem.Click += new System.EventHandler(this.deleteGroupToolStripMenuItem_Click);
            // 
            // importItemOrGroupToolStripMenuItem
            // 
            this.importItemOrGroupToolStripMenuItem.Name = "importItemOrGroupToolStripMenuItem";
            this.importItemOrGroupToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.importItemOrGroupToolStripMenuItem.Text = "Import";
            this.importItemOrGroupToolStripMenuItem.Click += new System.EventHandler(this.importItemOrGroupToolStripMenuItem_Click);
            // 
            // ExplorerBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ueBar);
            this.Name = "ExplorerBar";
            ((System.ComponentModel.ISupportInitialize)(this.ueBar)).EndInit();
            this.mnuExplorerBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
