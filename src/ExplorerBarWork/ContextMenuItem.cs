/*
 * Wraps one context-menu row from the GuiScreenDetail dataset in a ToolStripMenuItem and copies
 * the item and action columns into properties that a property grid can show. Each public
 * constructor first chains to an empty one. It then builds the menu item and fills in text, keys,
 * shortcut, visibility and action details. The first constructor looks the action up in a static
 * dataset, while the edit-mode constructor takes the action row from its caller. That dataset and
 * the shortcut validator are static, shared by every instance, and loaded from RISDataStore when
 * the lookup table is empty. Most flags are held as "Y"/"N" strings and exposed as bools, and
 * shortcut text always passes through the validating ShortCutKey setter, which also pushes the
 * parsed Keys onto the menu item.
 */
#pragma warning disable 1591
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Navigation.Editor;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;

namespace ExplorerBarWork
{
    
    /// <summary>
    /// Declares the RisActionValueEditor property, which the GetRisActionValueEditor and
    /// SetRisActionValueEditor methods below serve.
    /// </summary>
    [ProvideProperty("RisActionValueEditor", typeof(Control))]  
    public class ContextMenuItem : IDisposable
    {
        /// <summary>
        /// Shared by every instance. It starts as an empty dataset and is replaced by the
        /// RISDataStore lookup table the first time a constructor or GetRisActionValueEditor finds
        /// the table empty.
        /// </summary>
        private static GuiScreenDetail mdsGuiScreen = new GuiScreenDetail();
        /// <summary>
        /// Static validator shared by all items. The ShortCutKey setter creates it on demand while
        /// it is still null, and each constructor replaces it at its end with one built on the
        /// current dataset.
        /// </summary>
        private static Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Navigation.Editor.ContextMenuShortCutValidation
            mValidation = null;
        private ToolStripMenuItem mToolStripMenuItem = null;



        internal DataRowState ItemState = DataRowState.Unchanged;
       
        private string mShellAction;
        private string mActionParams;
        private string mDescription;
        private string mAuthorization = string.Empty;
        private decimal mKey;
        private string mRISAction;
        private decimal mdRISActionKey;
        /// <summary>
        /// Set only by the second constructor. While it is true, Text keeps the untranslated text
        /// and hidden items stay visible.
        /// </summary>
        private bool mEditMode = false;
        //default values
        private string mItemText = string.Empty;
        private int mSequenceID = 0;
        /// <summary>
        /// Flag fields hold "Y"/"N" in the same form as the dataset columns, and the bool
        /// properties convert on each get and set.
        /// </summary>
        private string mActive = "Y";
        private decimal mPatentContextItemKey = (decimal)0;

        private string mActionActive = "Y";
        /// <summary>
        /// Stays true until Key is assigned, and any assignment clears it, even an assignment of
        /// zero.
        /// </summary>
        public bool isKeyNull = true;

        private decimal mParent_Menu_Key = (decimal)0;

        /// <summary>
        /// Defaults to "Y", so an item built by the first constructor, which never reads the
        /// SEPARATOR column, reports Separator as true.
        /// </summary>
        private string msSeparator = "Y";
        private string msShortCutKey = "";
        private string mShowShortCut = "Y";
        private string mStatusDependant = "N";
        private string mHideItemText = "N";


        public override string ToString()
        {
            // Gives the type name plus the item text, for example
            // "ExplorerBarWork.ContextMenuItem:Open".
            return string.Format("{0}:{1}", base.ToString(), Text);
        }

        /// <summary>
        /// Builds the item from the context row alone and looks the action up by GUI_ACTION_KEY in
        /// the shared dataset. mEditMode stays false here, so text is translated and hidden items
        /// are made invisible.
        /// </summary>
        public ContextMenuItem(GuiScreenDetail.GUI_CONTEXT_ITEMRow itemRow)
            : this(itemRow, -1, itemRow.SEQUENCE_ID)
        {

            mToolStripMenuItem = new ToolStripMenuItem();
            mToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(itemRow.TEXT, true) ;
            mToolStripMenuItem.Tag = this;

            Active = (itemRow.ACTIVE == "Y");

            if (!itemRow.IsGUI_ACTION_KEYNull())
            {

                RisActionKey = itemRow.GUI_ACTION_KEY;

                // Reloads the shared dataset when its context item table is empty, so the action
                // lookup below has rows to search.
                if (mdsGuiScreen.GUI_CONTEXT_ITEM.Rows.Count < 1)
                    mdsGuiScreen = RISDataStore.getInstance().getLookupTable(mdsGuiScreen.DataSetName) as GuiScreenDetail;
                // A key with no matching action row leaves ShellAction, RISAction and ActionParams
                // null and Authorization empty.
                GuiScreenDetail.GUI_ACTIONRow action = mdsGuiScreen.GUI_ACTION.FindByGUI_ACTION_KEY(RisActionKey);

                if (action != null)
                {

                    ShellAction = action.SHELL_ACTION;
                    RISAction = action.DESCRIPTION;
                    ActionActive = (action.ACTIVE == "Y");
                    // Only system actions set Authorization and StatusDependant, and each prefers
                    // its override column when that column is not null. Other actions keep the
                    // empty authorization and the "N" default.
                    if (action.SYSTEM == "Y")
                    {
                        //if the action is status dependant use override permission levels if there are any 
                        if (!action.IsAUTHORIZATION_OVERRIDENull()) { Authorization = action.AUTHORIZATION_OVERRIDE; }
                        else { Authorization = action.AUTHORIZATION; }
                        if (!action.IsSTATUS_DEPENDANT_OVERRIDENull()) { StatusDependant = action.STATUS_DEPENDANT_OVERRIDE == "Y"; }
                        else { StatusDependant = action.STATUS_DEPENDANT == "Y"; }
                    }


                    // Null columns are passed as null to the merge, and the action's SYSTEM flag
                    // goes along as the third argument.
                    ActionParams = UtilMethods.mergeGUIActionsParams(
                      action.IsACTION_PARAMSNull() ? null : action.ACTION_PARAMS,
                      action.IsACTION_PARAMS_OVERRIDENull() ? null : action.ACTION_PARAMS_OVERRIDE, action.SYSTEM);
                }
            }

            Text = itemRow.TEXT;
            // Key and Parent_Menu_Key must be set before ShortCutKey, because the ShortCutKey
            // setter validates the shortcut against both of them.
            Key = (decimal)itemRow.GUI_CONTEXT_ITEM_KEY;

            ToolStripMenuItem.Tag = this;

            // Convert.ToInt32 rounds a decimal to the nearest integer, with halves going to even:
            // 2.5 becomes 2 and 3.5 becomes 4. A value outside the Int32 range throws
            // OverflowException.
            SequenceID = System.Convert.ToInt32(itemRow.SEQUENCE_ID); //this is a decimal!?
            Parent_Menu_Key = itemRow.GUI_CONTEXT_MENU_KEY;
            if (!itemRow.IsPARENT_CONTEXT_ITEM_KEYNull())
                PatentContextItemKey = itemRow.PARENT_CONTEXT_ITEM_KEY;

            // The setter validates the key, updates the menu item's ShortcutKeys and creates the
            // shared validator if none exists, so mValidation is set by the time the block below
            // runs. A rejected key leaves ShortCutKey as the text of the menu item's current
            // shortcut, or empty if there is none.
            if (!itemRow.IsSHORTCUT_KEYNull()) ShortCutKey = itemRow.SHORTCUT_KEY;
            if (!string.IsNullOrEmpty(ShortCutKey))
            {
                var keysConverter = new KeysConverter();
                // Parses the normalised string with KeysConverter, where text such as "Ctrl+S"
                // gives Keys.Control | Keys.S, and assigns the result to the menu item again.
                Keys keyCode = (Keys)keysConverter.ConvertFromString(mValidation.ConvertToStandardFormat(ShortCutKey.Trim()));
                mToolStripMenuItem.ShortcutKeys = keyCode;
            }

            ShowShortCut = (itemRow.SHOW_SHORTCUT_TEXT == "Y");
            mToolStripMenuItem.ShowShortcutKeys = ShowShortCut;
            // Items without an action are not status dependant.
            if (itemRow.IsGUI_ACTION_KEYNull()) StatusDependant = false;

            HideItemText = (itemRow.HIDE_CONTEXT_ITEM == "Y");
            // mEditMode is still false at this point, so a row with HIDE_CONTEXT_ITEM set to "Y"
            // yields an invisible menu item.
            if (!mEditMode)
            {
                mToolStripMenuItem.Visible = !HideItemText;
            }

            //try to stay usefull with out authorization since this show the test bench
            if (mdsGuiScreen.GUI_CONTEXT_ITEM.Rows.Count < 1)
                mdsGuiScreen = RISDataStore.getInstance().getLookupTable(mdsGuiScreen.DataSetName) as GuiScreenDetail;
            // Replaces the validator shared by all items with one tied to the dataset, which may
            // have just been reloaded.
            mValidation =
               new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Navigation.Editor.ContextMenuShortCutValidation(mdsGuiScreen);
        }

        /// <summary>
        /// Builds the item for editing and takes the action row from the caller instead of looking
        /// it up. With bEditMode true, Text is stored untranslated and hidden items stay visible.
        /// </summary>
        public ContextMenuItem(GuiScreenDetail.GUI_CONTEXT_ITEMRow itemRow, 
                               GuiScreenDetail.GUI_ACTIONRow actionRow, 
                               bool bEditMode)
            : this(itemRow, -1, itemRow.SEQUENCE_ID)
        {

            // Must come before the Text assignment, because the Text setter reads mEditMode to
            // decide whether to translate.
            mEditMode = bEditMode;
            mToolStripMenuItem = new ToolStripMenuItem();
            mToolStripMenuItem.Text = GUIIntercept.ApplyTranslation( itemRow.TEXT);
            mToolStripMenuItem.Tag = this;

            Active = (itemRow.ACTIVE == "Y");

            if (!itemRow.IsGUI_ACTION_KEYNull())
            {
                RisActionKey = itemRow.GUI_ACTION_KEY;
                // The action description is taken only when an action row is supplied.
                if (actionRow != null) RISAction = actionRow.DESCRIPTION;
            }
            else
            {
                RISAction = "";
                // An item without an action gets an empty RISAction and the fixed key 100 rather
                // than zero.
                RisActionKey = 100;
            }

            Text = itemRow.TEXT;
          
            
            Key = (decimal)itemRow.GUI_CONTEXT_ITEM_KEY;
            Parent_Menu_Key = Convert.ToDecimal(itemRow.GUI_CONTEXT_MENU_KEY);
            Separator = (itemRow.SEPARATOR == "Y");

            // Key and Parent_Menu_Key are already set above, which the setter's validation needs.
            if (!itemRow.IsSHORTCUT_KEYNull()) ShortCutKey = itemRow.SHORTCUT_KEY;

            ToolStripMenuItem.Tag = this;

            SequenceID = System.Convert.ToInt32(itemRow.SEQUENCE_ID); //this is a decimal!?

            if (!itemRow.IsPARENT_CONTEXT_ITEM_KEYNull())
               PatentContextItemKey = itemRow.PARENT_CONTEXT_ITEM_KEY;

            if (!String.IsNullOrEmpty(ShortCutKey))
            {
                KeysConverter keysConverter = new KeysConverter();
                // mValidation was created by the ShortCutKey setter if it was still null.
                Keys keyCode = (Keys)keysConverter.ConvertFromString(mValidation.ConvertToStandardFormat(ShortCutKey.Trim()));
                mToolStripMenuItem.ShortcutKeys = keyCode;
            }

            ShowShortCut = (itemRow.SHOW_SHORTCUT_TEXT.ToString() == "Y");
            mToolStripMenuItem.ShowShortcutKeys = ShowShortCut;

            HideItemText = (itemRow.HIDE_CONTEXT_ITEM == "Y");
            if (!mEditMode)
            {
                mToolStripMenuItem.Visible = !HideItemText;
            }

            if (actionRow != null)
            {

                ShellAction = actionRow.SHELL_ACTION;

                ActionParams = UtilMethods.mergeGUIActionsParams(
                  actionRow.IsACTION_PARAMSNull() ? null : actionRow.ACTION_PARAMS,
                  actionRow.IsACTION_PARAMS_OVERRIDENull() ? null : actionRow.ACTION_PARAMS_OVERRIDE, actionRow.SYSTEM);

                ActionDescription = actionRow.DESCRIPTION;
                // AUTHORIZATION applies when it is present. For system actions, a non-null
                // AUTHORIZATION_OVERRIDE replaces it.
                if (!actionRow.IsAUTHORIZATIONNull()) Authorization = actionRow.AUTHORIZATION;
                if (!actionRow.IsAUTHORIZATION_OVERRIDENull() && actionRow.SYSTEM == "Y") Authorization = actionRow.AUTHORIZATION_OVERRIDE;
                ActionActive = (actionRow.ACTIVE == "Y");

                // Taken from the base STATUS_DEPENDANT column. When no action row is passed, the
                // "N" default remains.
                StatusDependant = (actionRow.STATUS_DEPENDANT == "Y");

            }

            //try to stay usefull with out authorization since this show the test bench
            if (mdsGuiScreen.GUI_CONTEXT_ITEM.Rows.Count < 1)
                mdsGuiScreen = RISDataStore.getInstance().getLookupTable(mdsGuiScreen.DataSetName) as GuiScreenDetail;
            mValidation =
               new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Navigation.Editor.ContextMenuShortCutValidation(mdsGuiScreen);
        }

        /// <summary>
        /// Both other constructors chain here. The body sets nothing, so every field starts at its
        /// initializer value before the calling constructor fills it in.
        /// </summary>
        public ContextMenuItem(GuiScreenDetail.GUI_CONTEXT_ITEMRow itemRow, decimal barKey, decimal dSequenceId)
        {
        }



        // Clean up on dispose.
        public void Dispose()
        {
            // Disposes the menu item at most once. Afterwards ToolStripMenuItem returns null and
            // Tag falls back to an empty string.
            if (mToolStripMenuItem != null)
            {
                if (!mToolStripMenuItem.IsDisposed)
                {
                    mToolStripMenuItem.Dispose();
                }
            }
            mToolStripMenuItem = null;
        }

        //Browsable Prop
        [Browsable(true)]
        [DisplayName("Item Text")]
        [Description("Text displayed for the menu item.")]
        public String Text
        {
            set
            {
                // Edit mode stores the text unchanged. Otherwise the translated text is what Text
                // returns, so it can differ from the row's TEXT.
                if (mEditMode)
                {
                    mItemText = value;
                }
                else
                    mItemText = GUIIntercept.ApplyTranslation(value,true);
            }
            get
            {
                return mItemText;
            }
        }

        [Browsable(false)]
        public object Tag
        {
            get
            {
                // Returns an empty string instead of null when there is no menu item or it has no
                // tag. Both public constructors set the tag to this item.
                if (mToolStripMenuItem != null && mToolStripMenuItem.Tag != null)
                    return mToolStripMenuItem.Tag;
                else
                    return string.Empty;
            }
            set
            {
                mToolStripMenuItem.Tag = value;
            }
        }

        [Browsable(true)]
        public int SequenceID
        {
            get { return mSequenceID; }
            set
            {
                mSequenceID = value;
            }
        }

        public bool Active
        {
            set
            {
                if (value)
                { mActive = "Y"; }
                else
                { mActive = "N"; }
            }
            get
            {
                return (mActive == "Y");
            }
        }


        [Browsable(false)]
        public decimal PatentContextItemKey
        {
            get { return mPatentContextItemKey; }
            set { mPatentContextItemKey = value; }
        }


        [Browsable(false)]
        public string ShellAction
        {
            get { return mShellAction; }
            set { mShellAction = value; }
        }

        [Browsable(false)]
        public string ActionParams
        {
            get { return mActionParams; }
            set { mActionParams = value; }
        }


        [Browsable(false)]
        public string ActionDescription
        {
            get { return mDescription; }
            set { mDescription = value; }
        }
        [Browsable(false)]
        public bool ActionActive
        {
            set
            {
                if (value)
                { mActionActive = "Y"; }
                else
                { mActionActive = "N"; }
            }
            get
            {
                return (mActionActive == "Y");
            }
        }

        [Browsable(false)]
        public decimal Key
        {
            set
            {
                isKeyNull = false;
                mKey = value;
            }
            get { return Convert.ToDecimal(mKey); }
        }

        [Browsable(false)]
        public decimal Parent_Menu_Key
        {
            get { return mParent_Menu_Key; }
            set { mParent_Menu_Key = value; }
        }

        [Browsable(true)]
        [DisplayName("RIS Action")]
        [Editor(typeof(RisActionValueEditor), typeof(UITypeEditor))]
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
       /// <summary>
       /// Looks up the description of RisActionKey in the shared dataset, reloading the dataset
       /// when it is null or has no actions, then stores the description in RISAction and returns
       /// it.
       /// </summary>
       public    string GetRisActionValueEditor()
        {
            if (mdsGuiScreen == null || mdsGuiScreen.GUI_ACTION.Rows.Count < 1)
                mdsGuiScreen = RISDataStore.getInstance().getLookupTable((mdsGuiScreen ?? new GuiScreenDetail()).DataSetName) as GuiScreenDetail;
            decimal guiActionKey = RisActionKey;
          // An action key absent from the table keeps the current RISAction value.
          GuiScreenDetail.GUI_ACTIONRow actionRow = mdsGuiScreen.GUI_ACTION.FindByGUI_ACTION_KEY(guiActionKey);
          string guiActionText = actionRow != null ? actionRow.DESCRIPTION : RISAction;
          RISAction  = guiActionText;
            return guiActionText;
        }

        public void SetRisActionValueEditor(Control control, string value)
        {
        }

        [Browsable(false)]
        public decimal RisActionKey
        {
            get { return mdRISActionKey; }
            set
            {
                mdRISActionKey = value;
            }
        }

        #region Separator
        //Browsable Prop
        [Browsable(true),
        Description("Add a separator after menu item.")]
        public bool Separator
        {
            set
            {
                if (value)
                    msSeparator = "Y";
                else
                    msSeparator = "N";
            }
            get
            {
                return (msSeparator == "Y");
            }
        }

        #endregion

        #region ShortCutKey

        [Browsable(true),
          DisplayName("ShortCut Keys"),
          Editor(typeof(ContextMenuShortCutSelectorValueEditor), typeof(UITypeEditor)),
          Description("Set the keyboard shortcut key for this menu item.")]
        public string ShortCutKey
        {
            // A null value is ignored. Other values are trimmed and validated against this item's
            // Parent_Menu_Key and Key. An accepted value is parsed onto the menu item and then
            // stored in standard format.
            set
            {
                if (value == null)
                    return;
                //validate enter from MEMBER EDIT

                if (mValidation == null)
                    mValidation = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Navigation.Editor.ContextMenuShortCutValidation(mdsGuiScreen);

                 // An empty string that passes validation clears the menu item's shortcut to
                 // Keys.None.
                 if (mValidation.DoAllValidation(Parent_Menu_Key, Key, value.Trim()))
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        KeysConverter keysConverter = new KeysConverter();
                        Keys keyCode = (Keys)keysConverter.ConvertFromString(mValidation.ConvertToStandardFormat(value.Trim()));
                        try
                        {
                            mToolStripMenuItem.ShortcutKeys = keyCode;
                        }
                        catch (Exception ex)
                        {
                            // If the menu item refuses the Keys value with
                            // InvalidEnumArgumentException, a translated message is shown and the
                            // setter returns before the stored shortcut text changes.
                            if (ex is InvalidEnumArgumentException)
                            {
                                string sMsg = GUIIntercept.ApplyTranslation(
                                    "{0} cannot be used for a keyboard shortcut combination.",true);
                                MessageBoxCS.Show(string.Format(sMsg, keyCode), false);
                                return;
                            }
                        }
                    }
                    else
                    {
                        mToolStripMenuItem.ShortcutKeys = Keys.None;
                    }
                }
                else
                {
                    // On rejected input, the stored text falls back to the menu item's current
                    // shortcut, so the property matches what is actually assigned. Keys.None
                    // becomes an empty string.
                    string keyCodeStr = "";
                    string KeyCodeNone = "";
                    var keysConverter1 = new KeysConverter();
                    keyCodeStr = keysConverter1.ConvertToString(mToolStripMenuItem.ShortcutKeys);
                    KeyCodeNone = keysConverter1.ConvertToString(Keys.None);
                    if (keyCodeStr == KeyCodeNone)
                        msShortCutKey = "";
                    else
                        msShortCutKey = keyCodeStr;

                    return;
                }
                msShortCutKey = mValidation.ConvertToStandardFormat(value);
           }

            get
            {
                return msShortCutKey;
            }

        }
        public    string GetContextMenuShortCutSelectorValueEditor(){
            return ShortCutKey;
        }

        public void SetContextMenuShortCutSelectorValueEditor(Control control, string value)
        {
        }
        #endregion

        #region Show "Shortcut Text"

        [Browsable(true),
        DisplayName("Show ShortCut Text"),
        Description("When checked, the text for this menu item's keyboard shortcut will be displayed on the context menu.")]
        public bool ShowShortCut
        {
            set
            {
                if (value)
                {
                    mShowShortCut = "Y";
                }
                else
                {
                    mShowShortCut = "N";
                }
            }
            get
            {
                return (mShowShortCut == "Y");
            }
        }

        #endregion

        #region Status Dependant checkbox

        [Browsable(false)]
        public bool StatusDependant
        {
            set
            {
                if (value)
                {
                    mStatusDependant = "Y";
                }
                else
                {
                    mStatusDependant = "N";
                }
            }
            get
            {
                return (mStatusDependant == "Y");
            }
        }

        #endregion

        #region HideItemText
        /// <summary>
        /// Setting this later only changes the flag. The menu item's Visible is applied only in the
        /// constructors.
        /// </summary>
        [Browsable(true),
        DisplayName("Hide item"),
        Description("When checked, this context item will be hidden, but still active and responsive to the shortcut key.")]
        public bool HideItemText
        {
            set
            {
                if (value)
                {
                    mHideItemText = "Y";
                }
                else
                {
                    mHideItemText = "N";
                }
            }
            get
            {
                return (mHideItemText == "Y");
            }
        }

        #endregion

        #region Authorization(hidden)
        //not a property wind up hidden
        [Browsable(false)]
        public string Authorization
        {
            set
            {
                mAuthorization = value;
            }
            get
            {
                return mAuthorization;
            }
        }
        #endregion

        #region bool FinalVisible
        public bool FinalVisible
        {
            get;
            set;
        }
        #endregion

        #region ToolStripMenuItem
        /// <summary>
        /// Null after Dispose.
        /// </summary>
        [Browsable(false)]
        public ToolStripMenuItem ToolStripMenuItem
        {
            get { return mToolStripMenuItem; }
        }
        #endregion
    }
}
#pragma warning restore 1591
