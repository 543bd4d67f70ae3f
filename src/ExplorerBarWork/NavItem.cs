using System;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using System.Drawing;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Navigation.Editor;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.r2Common;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Lib.util;
using System.ComponentModel;
using Velneto.RISr2.r2Lib.crypto;

namespace ExplorerBarWork
{
    // these are the classes that go into each "content area" in a navbar / shortcut menu in tools menu.  called NAV_ITEMS in the database
    [ProvideProperty("RisActionValueEditor", typeof(Control))]
    public class NavItem : ICloneable, IDisposable
    {
        private bool mbDisabled = false;
        public bool Disabled
        {
            get
            {
                // An item counts as disabled if either the local flag is set or the wrapped
                // explorer bar item has Enabled explicitly False. A Default setting does not
                // disable it.
                if (mUltraItem != null)
                    return mbDisabled || mUltraItem.Settings.Enabled == DefaultableBoolean.False;
                else
                    return mbDisabled;
            }
            set
            {
                mbDisabled = value;
            }
        }
        private string mShellAction;
        /// <summary>
        /// Just a string that tells which control ought to respond to an activation of this item in the navigation bar.
        /// </summary>
        [Browsable(false)]
        public string ShellAction
        {
            get
            {
                return mShellAction;
            }
            set
            {
                mShellAction = value;
            }
        }
        private string mAction_Params = string.Empty;
        /// <summary>
        /// An encoded form that consists of nested arrays of arrays of values, each nested array is a set of values for every parameter for a nvigation bar instance
        /// </summary>
        [Browsable(false)]
        public string Action_Params {
            get { return mAction_Params; }
            set { mAction_Params = value; }
        }
        private string mDescription;
        [Browsable(false)]
        public string ActionDescription
        {
            get
            {
                return mDescription;
            }
            set
            {
                mDescription = value;
            }
        }
        private string mActionActive = "Y";
        [Browsable(false)]
        public bool ActionActive
        {
            get
            {
                // Backed by a "Y"/"N" string. Only "Y" reads as true.
                return (mActionActive == "Y");
            }
            set
            {
                if (value == true)
                {
                    mActionActive = "Y";
                }
                else
                {
                    mActionActive = "N";
                }
            }
        }
        private string mAction = string.Empty;
        /// <summary>
        /// The name of the action to take that will launch a windows form or web browser or windows explorer
        /// </summary>
        [Browsable(false)]
        public string Action
        {
            get
            {
                return mAction;
            }
            set
            {
                mAction = value;
            }
        }
        private UltraExplorerBarItem mUltraItem = null;
        [Browsable(true)]
        [Editor(typeof(Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Navigation.Editor.RisActionValueEditor), typeof(UITypeEditor))]
        [Description("Popup selection box for the RIS Action the navigation / context menu item.")]
        public string RISAction
        {
            get
            {
                return mRISAction;
            }
            set
            {
                mRISAction = value;
            }
        }
        private string mRISAction;
        /// <summary>
        /// Looks up the description of the current RIS action and applies it to RISAction.
        /// </summary>
        /// <returns>The description of the current RIS action.</returns>
        public string GetRisActionValueEditor()
        {
            decimal key = RisActionKey;
            // A key with no GUI_ACTION row keeps the current RISAction value.
            GuiScreenDetail.GUI_ACTIONRow row = mdsGuiScreen.GUI_ACTION.FindByGUI_ACTION_KEY(key);
            string sz = row != null ? row.DESCRIPTION : RISAction;
            RISAction = sz;
            return sz;
        }

        /// <summary>
        /// The editor to display in the property panel then you click on the "Value Editor" underneath the item in the grid
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        public void SetRisActionValueEditor(Control control, string value)
        {
        }
        private decimal mdRISActionKey = 0;
        /// <summary>
        /// The user/administrator selects which RIS action this explorerbaritem applies to.
        /// </summary>
        [Browsable(false)]
        public decimal RisActionKey
        {
            get
            {
                return mdRISActionKey;
            }
            set
            {
                mdRISActionKey = value;
                // Every assignment replaces the shared lookup set with the data store's copy, for
                // all instances, before the key is looked up.
                mdsGuiScreen = (GuiScreenDetail)RISDataStore.getInstance().getLookupTable(mdsGuiScreen.DataSetName);
                GuiScreenDetail.GUI_ACTIONRow row = mdsGuiScreen.GUI_ACTION.FindByGUI_ACTION_KEY(mdRISActionKey);
                // An unknown key only writes a debug line. RISAction keeps its previous value and
                // the key stays stored.
                if (row != null)
                {
                    string sz = row.DESCRIPTION;
                    RISAction = sz;
                }
                else
                {
                    VSDebug.WriteLine("Looks like bad configuration for the RISActionKey " + value.ToString());
                }
            }
        }
        public override string ToString()
        {
            return string.Format("{0}:{1}", base.ToString(), Text);
        }
        /// <summary>
        /// ultraExplorerBarItem is right now initialized at the creation of this class no mater what it
        /// does not seem to cause any problems so we will just leave it here for now.
        /// </summary>
        /// <returns></returns>
        [Browsable(false)]
        public UltraExplorerBarItem UltraItem
        {
            get
            {
                return mUltraItem;
            }
        }
        private string mAuthorization = string.Empty;
        [Browsable(false)]
        public string Authorization
        {
            get
            {
                return mAuthorization;
            }
            set
            {
                mAuthorization = value;
            }
        }
        /// <summary>
        /// Holds the source row's state when built from a GUI_ITEM row. It stays Unchanged for
        /// items wrapped from an existing explorer bar item.
        /// </summary>
        internal DataRowState ItemState = DataRowState.Unchanged;
        private bool mEditMode = false;
        private int mSequenceID = 0;
        private string mActive = "Y";
        private decimal mdGroupKey = 0;

        /// <summary>
        /// Set to false once a Key has been assigned to this item.
        /// </summary>
        public bool isKeyNull = true;
        /// <summary>
        /// -1 is the starting value, and Clone copies it as it is.
        /// </summary>
        private decimal mChild_Nav_Group_Key = -1;
        private string mShowPicInMenu = "N";
        private string mStatusDependant = "N";
        /// <summary>
        /// Constructor that wraps an existing UltraExplorerBarItem
        /// </summary>
        /// <param name="item"></param>
        public NavItem(UltraExplorerBarItem item)
        {
            // Reloads the shared lookup set while it has no GUI_ACTION rows, so action
            // descriptions can be found. This must come before any RisActionKey or RISAction
            // lookup.
            if(mdsGuiScreen == null || mdsGuiScreen.GUI_ACTION.Rows.Count < 1){
                mdsGuiScreen = (GuiScreenDetail)RISDataStore.getInstance().getLookupTable(mdsGuiScreen.DataSetName);
            }
            mUltraItem = item;
            // Points the wrapped item back at this NavItem, so code that holds only the explorer
            // bar item can reach its nav data through Tag.
            item.Tag = this;
            Active = true;
        }
        /// <summary>
        /// Constructor that creates a new instance from a GUI_ITEM row
        /// </summary>
        /// <param name="itemRow"></param>
        /// <param name="barKey"></param>
        /// <param name="dSequenceId"></param>
        /// <param name="bEditMode"></param>
        public NavItem(GuiScreenDetail.GUI_ITEMRow itemRow, decimal barKey, decimal dSequenceId, bool bEditMode)
        {
            mEditMode = bEditMode;
            if (mdsGuiScreen == null || mdsGuiScreen.GUI_ACTION.Rows.Count < 1)
            {
                mdsGuiScreen = (GuiScreenDetail)RISDataStore.getInstance().getLookupTable(mdsGuiScreen.DataSetName);
            }
            mUltraItem = new UltraExplorerBarItem();
            Active = itemRow.ACTIVE == "Y";

            // Setting the key already fills RISAction from the lookup. The block below repeats the
            // lookup so it can also take authorization, shell action and parameters from the same
            // row.
            RisActionKey = itemRow.GUI_ACTION_KEY;
            GuiScreenDetail.GUI_ACTIONRow row = mdsGuiScreen.GUI_ACTION.FindByGUI_ACTION_KEY(RisActionKey);
            if (row != null)
            {
                // An empty description leaves the RISAction value that the key setter assigned.
                if (row.DESCRIPTION.Length > 0)
                    RISAction = row.DESCRIPTION;
                if (!row.IsAUTHORIZATIONNull())
                    Authorization = row.AUTHORIZATION;

                // If this is a system action, use the AUTHORIZATION_OVERRIDE value as the authorization.
                if(!row.IsAUTHORIZATION_OVERRIDENull() && row.SYSTEM == "Y")
                {
                    Authorization = row.AUTHORIZATION_OVERRIDE;
                }


                ShellAction = row.SHELL_ACTION;
                // A null is passed for each parameter column that is DB null. The merge also
                // receives the SYSTEM flag, so it can decide how the override applies.
                Action_Params = UtilMethods.mergeGUIActionsParams(!row.IsACTION_PARAMSNull() ? row.ACTION_PARAMS : null, !row.IsACTION_PARAMS_OVERRIDENull() ? row.ACTION_PARAMS_OVERRIDE : null, row.SYSTEM);
            }
            // Text runs through translation unless the item is in edit mode, so mEditMode must be
            // set first, as it is above.
            Text = itemRow.ITEM_NAME;
            // Setting Key clears isKeyNull. The number is stored as a string on the explorer bar
            // item.
            Key = itemRow.GUI_ITEM_KEY;
            GroupKey = itemRow.GUI_GROUP_KEY;
            UltraItem.Tag = this;
            // Convert.ToInt32 rounds a fractional sequence to the nearest integer, with ties to
            // even. For example, 2.5 gives 2 and 3.5 gives 4.
            SequenceID = Convert.ToInt32(dSequenceId);
            ItemState = itemRow.RowState;
            //To Display icon for Merged Systems
            if (!itemRow.GUI_ACTIONRow.IsICON_OVERRIDENull() && itemRow.GUI_ACTIONRow.SYSTEM.Equals("Y"))
            {
                UltraItem.Settings.AppearancesLarge.Appearance.Image = NavBarSaveLoad.getObject(itemRow.GUI_ACTIONRow.ICON_OVERRIDE) as System.Drawing.Image;
                UltraItem.Settings.AppearancesSmall.Appearance.Image = NavBarSaveLoad.getObject(itemRow.GUI_ACTIONRow.ICON_OVERRIDE) as System.Drawing.Image;
            }
            else if (!itemRow.GUI_ACTIONRow.IsICONNull())
            {
                UltraItem.Settings.AppearancesLarge.Appearance.Image = NavBarSaveLoad.getObject(itemRow.GUI_ACTIONRow.ICON) as System.Drawing.Image;
                UltraItem.Settings.AppearancesSmall.Appearance.Image = NavBarSaveLoad.getObject(itemRow.GUI_ACTIONRow.ICON) as System.Drawing.Image;
            }   
        }
        /// <summary>
        /// Property
        /// The text shown for this nav item.
        /// </summary>
        public string Text
        {
            get
            {
                // Text, Tag and Key read and write straight through to the wrapped item, so they
                // fail after Dispose sets it to null.
                return mUltraItem.Text;
            }
            set
            {
                if (mEditMode)
                    mUltraItem.Text = value;
                else
                    mUltraItem.Text = GUIIntercept.ApplyTranslation(value, false);
            }
        }
        /// <summary>
        /// Property
        /// A tag that can be used to identify the method or function to use to launch/write this item in its nav bar/group.
        /// </summary>
        [Browsable(false)]
        public object Tag
        {
            get
            {
                return mUltraItem.Tag;
            }
            set
            {
                mUltraItem.Tag = value;
            }
        }
        /// <summary>
        /// Property
        /// The zero-based, numerical position in the GUI_GROUP / ExplorerBarGruop this item will appear in a list of items under this group.
        /// </summary>
        [Browsable(true)]
        public int SequenceID
        {
            get
            {
                return mSequenceID;
            }
            set
            {
                mSequenceID = value;
            }
        }
        /// <summary>
        /// Indicates whether or not this nav item is active.
        /// </summary>
        public bool Active
        {
            get
            {
                return (mActive == "Y");
            }
            set
            {
                if (value == true)
                {
                    mActive = "Y";
                }
                else
                {
                    mActive = "N";
                }
            }
        }
        [Browsable(false)]
        public decimal Key
        {
            get
            {
                // Convert.ToDecimal on the item's string key fails if the key is empty or not
                // numeric. That includes a newly wrapped item whose key was never set.
                return Convert.ToDecimal(mUltraItem.Key);
            }
            set
            {
                isKeyNull = false;
                mUltraItem.Key = Convert.ToString(value);
            }
        }
        [Browsable(false)]
        public decimal GroupKey
        {
            get
            {
                return mdGroupKey;
            }
            set
            {
                mdGroupKey = value;
            }
        }
        [Browsable(false)]
        public decimal Child_Nav_Group_Key
        {
            get
            {
                return mChild_Nav_Group_Key;
            }
            set
            {
                mChild_Nav_Group_Key = value;
            }
        }
        [Browsable(false)]
        public bool StatusDependant
        {
            get
            {
                return (mStatusDependant == "Y");
            }
            set
            {
                if (value == true)
                {
                    mStatusDependant = "Y";
                }
                else
                {
                    mStatusDependant = "N";
                }
            }
        }
        /// <summary>
        /// Creates a copy of this item.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The clone wraps a copy of the explorer bar item. Its constructor sets the new item's
            // Tag to the clone. A Tag that points at this item is kept pointing at the clone.
            UltraExplorerBarItem item = this.UltraItem.Clone();
            NavItem navitem = new NavItem(item);
            // The clone does not copy Key or the state flags. It only gets the fields listed here.
            navitem.RISAction = this.RISAction;
            navitem.mdRISActionKey = this.mdRISActionKey;
            navitem.Authorization = this.Authorization;
            navitem.ShellAction = this.ShellAction;
            navitem.Action_Params = this.Action_Params;
            navitem.GroupKey = this.GroupKey;
            navitem.Active = this.Active;
            navitem.Child_Nav_Group_Key = this.Child_Nav_Group_Key;
            navitem.SequenceID = this.SequenceID;
            navitem.Tag = this.Tag == this ? navitem : this.Tag;
            // The edit mode is passed on, so the copy's Text stays raw when the source was in edit
            // mode.
            navitem.mEditMode = this.mEditMode;
            navitem.Text = this.Text;
            return navitem;
        }
        #region IDisposable Members
        /// <summary>
        /// Dispose can be called more than once. It disposes the wrapped item only if it is not
        /// already disposed, then drops the reference.
        /// </summary>
        public void Dispose()
        {
            if (mUltraItem != null)
            {
                if (!mUltraItem.Disposed)
                {
                    mUltraItem.Dispose();
                }
            }
            mUltraItem = null;
        }
        #endregion
        /// <summary>
        /// Shared by every instance. The empty set gives the constructors a DataSetName to look up.
        /// Once that lookup returns a set with GUI_ACTION rows, later constructors skip the reload.
        /// </summary>
        private static GuiScreenDetail mdsGuiScreen = new GuiScreenDetail();
    }
}
