namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ShortcutEditor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using Velneto.RISr2.Configuration;
    using Velneto.RISr2.Datastore;
    using Velneto.RISr2.Lib;
    using Velneto.RISr2.Lib.LogWriter;
    using Velneto.RISr2.Lib.util;
    using Velneto.RISr2.r2Common;
    using Velneto.RISr2.r2Common.ControlIntercept;
    using Velneto.RISr2.r2Common.Controls;
    using Velneto.RISr2.r2Common.RISShortcuts;
    using Velneto.RISr2.r2Common.Utils;

    public class ShortcutEditorContentArea : ContentAreaBase
    {
        private Datastore.WebReference.RISShortcut dsRISShortcut;
        public static List<ShortcutItemControl> invalidShortcutItems = new List<ShortcutItemControl>();
        private static log4net.ILog Logger = LogManager.GetCachedLogger(ShortcutsEnums.ShortcutLoggers.ShortcutEditor.DisplayName());
        private NoScrollToControlFlowLayoutPanel flowLayoutPanelGroupItems;
        private char[] keys = new char[] { '*', '/', '-', '+' };
        private Dictionary<ShortcutItemControl, List<ShortcutItemControl>> m_invalidShortcutsExistsInGroupsAndInAllWindows = new Dictionary<ShortcutItemControl, List<ShortcutItemControl>>();
        private Dictionary<ShortcutItemControl, List<ShortcutItemControl>> m_invalidShortcutsExistsInGroupsAndInPACSGroup = new Dictionary<ShortcutItemControl, List<ShortcutItemControl>>();

        private System.ComponentModel.IContainer components = null;

        public ShortcutEditorContentArea()
        {
            InitializeComponent();
            this.ShowInSolutionExplorer = false;
            this.IconImage = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.ShortCutManager16;

            this.AccessibleName = "Studio.Editors.ShortcutEditor";
        }

        internal static class NativeWinAPI
        {
            internal static readonly int GWL_EXSTYLE = -20;
            internal static readonly int WS_EX_COMPOSITED = 0x02000000;

            [DllImport("user32", EntryPoint = "GetWindowLong")]
            internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

            [DllImport("user32", EntryPoint = "SetWindowLong")]
            internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        }

        /// <summary>
        /// This function is called when shortcut Editor is loaded.
        /// This function helps to initialize the shortcut display with tabs and Groups and respective actions.
        /// This function help to prevent the flickering of group on shorcut editor loading.
        /// Added Win API code of ExStyle native function. 
        /// </summary>
        private void ShortcutEditorContentArea_Load(object sender, EventArgs e)
        {
            dsRISShortcut = new Datastore.WebReference.RISShortcut();

            this.InitializeGroupControls();

            sortGroups();

            // clear the cache dictionaries
            invalidShortcutItems.Clear();
            this.m_invalidShortcutsExistsInGroupsAndInAllWindows.Clear();
            this.m_invalidShortcutsExistsInGroupsAndInPACSGroup.Clear();

            // user32 exists on Windows only.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                int index = NativeWinAPI.GetWindowLong(this.Handle, NativeWinAPI.GWL_EXSTYLE);
                index = index | ShortcutEditorContentArea.NativeWinAPI.WS_EX_COMPOSITED;
                NativeWinAPI.SetWindowLong(this.Handle, NativeWinAPI.GWL_EXSTYLE, index);
            }
        }
        /// <summary>
        ///This method is to do the alphatizing using displayname for shortcut manager grid.
        /// </summary>
        public void sortGroups()
        {
            Logger.Debug("Sort Group Started");
            bool swapped;
            var itemCollections = this.flowLayoutPanelGroupItems.Controls;
            do
            {
                swapped = false;
                for (int index = 1; index < itemCollections.Count - 1; index++)
                {
                    if (itemCollections[index] is ShortcutGroupControl && itemCollections[index + 1] is ShortcutGroupControl)
                    {
                        var shortCutGroupControlControl1 = itemCollections[index] as ShortcutGroupControl;
                        var shortCutGroupControlControl2 = itemCollections[index + 1] as ShortcutGroupControl;

                        if (string.Compare(shortCutGroupControlControl1.GroupName.DisplayName(), shortCutGroupControlControl2.GroupName.DisplayName()) > 0)
                        {
                            var tempControl = shortCutGroupControlControl1;

                            itemCollections.SetChildIndex(shortCutGroupControlControl2, index);

                            itemCollections.SetChildIndex(tempControl, index + 1);
                            swapped = true;
                        }
                    }
                }
            } while (swapped);
            Logger.Debug("Sort Group Ended");
        }

        public void InitializeGroupControls()
        {
            try
            {
                // Firstly, loads the table from the database
                RISDataStore.getInstance().loadLookupTable(dsRISShortcut);

                // Loops through each enum structure of ShortcutGroup to group shortcuts based on their group nature:
                // Asigns in the first tab: dropdown boxes corresponding to each of the shortcuts and text labels indicating the assigned key.
                // All the shortcuts are coming with assigned keys and modifiers of the default shortcuts.
                foreach (ShortcutsEnums.ShortcutGroup groupName in Enum.GetValues(typeof(ShortcutsEnums.ShortcutGroup)))
                {
                    // The download CD-DVD group is not shown
                    if (groupName == ShortcutsEnums.ShortcutGroup.DownloadCDDVD)
                    {
                        continue;
                    }

                    // Adds groups for each tab, each of the groups contain a flow layout panel containing user controls of shortcuts(tabs)
                    ShortcutGroupControl shortcutGroupControl = new ShortcutGroupControl
                    {
                        GroupName = groupName
                    };

                    // Assigns text to the group header
                    shortcutGroupControl.UltraExpandableGroupBox.Text = GUIIntercept.ApplyTranslation(shortcutGroupControl.GroupName.DisplayName());
                    shortcutGroupControl.UltraExpandableGroupBox.Text = shortcutGroupControl.UltraExpandableGroupBox.Text + Environment.NewLine + "Hidden Text";
                    shortcutGroupControl.UltraExpandableGroupBox.WrapText = false;

                    // Retrieves all the default shortcuts for each group name
                    List<RISAppShortcut> defaultGroupShortcuts = DefaultShortcuts.getInstance().getDefaultShortcuts(shortcutGroupControl.GroupName);
                    List<ShortcutItemControl> groupShortcuts = new List<ShortcutItemControl>();

                    // The default shorcut setting has the following format:
                    // GroupName
                    // GroupShortcuts (e.g. Pass/Fail, Patient Lookup, etc.)
                    foreach (RISAppShortcut defaultGroupShortcut in defaultGroupShortcuts)
                    {
                        // Creates a new "Shortcut" user control to assing to any shortcut under a tab
                        ShortcutItemControl shortcutListItem = new ShortcutItemControl();
                        shortcutListItem.LblAction.Text = GUIIntercept.ApplyTranslation(defaultGroupShortcut.ActionName.DisplayName());
                        shortcutListItem.ActionName = defaultGroupShortcut.ActionName;
                        shortcutListItem.GroupControlParent = shortcutGroupControl;

                        // Retrieves the existing shortcuts for the current default shortcut (based on the group and the action)
                        string query = string.Format(
                            "{0} = '{1}' and {2} = '{3}'",
                            dsRISShortcut.RIS_SHORTCUT.SHORTCUT_GROUPColumn,
                            shortcutGroupControl.GroupName.DisplayName(),
                            dsRISShortcut.RIS_SHORTCUT.ACTION_NAMEColumn,
                            defaultGroupShortcut.ActionName.DisplayName());

                        Logger.Debug(string.Format("Get the saved shortcut from the dataset by group and action names with the query: {0}", query));

                        Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow savedShortcut =
                            (Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow)dsRISShortcut.RIS_SHORTCUT.Select(query).FirstOrDefault();

                        // Adjust the shortcut controls with those shortcuts in the user's settings (e.g. "CTRL+1", "SHIFT+F1", etc.)
                        if (savedShortcut != null)
                        {
                            shortcutListItem.CheckBoxCtrl.CheckState = savedShortcut.SAVED_SHORTCUT_CTRL.ToString().Equals("Y")
                                                                           ? CheckState.Checked
                                                                           : CheckState.Unchecked;
                            shortcutListItem.CheckBoxShift.CheckState = savedShortcut.SAVED_SHORTCUT_SHIFT.ToString().Equals("Y")
                                                                           ? CheckState.Checked
                                                                           : CheckState.Unchecked;
                            shortcutListItem.CheckBoxAlt.CheckState = savedShortcut.SAVED_SHORTCUT_ALT.ToString().Equals("Y")
                                                                           ? CheckState.Checked
                                                                           : CheckState.Unchecked;

                            // The shortcut_key may be Null, we need to check for this condition and
                            // assign "" to the ComboBoxKey.Text
                            shortcutListItem.ComboBoxKey.Text = savedShortcut.IsSAVED_SHORTCUT_KEYNull() ? "" : savedShortcut.SAVED_SHORTCUT_KEY;

                            shortcutListItem.LblChosenKey.Text = shortcutListItem.ToString();
                        }

                        // Adds the user control of each shortcut in a generic array list
                        groupShortcuts.Add(shortcutListItem);

                        // Adds validation event to any valid/invalid shortcut
                        shortcutListItem.shortcutValueChanged += ShortcutItemChanged;
                    }

                    Logger.Debug("Sort the shortcuts list and add each of the control to the flowLayoutPanel of shortcuts in the group control");

                    // Loops through each shortcut and adds the corresponding user control to the flow layout panel
                    // to the parent tab
                    groupShortcuts.Sort();

                    var flowLayoutPanelShortcuts = (FlowLayoutPanel)shortcutGroupControl.Controls.Find("flowLayoutPanelShortcuts", true)
                        .First();

                    foreach (var shortcut in groupShortcuts)
                    {
                        flowLayoutPanelShortcuts.Controls.Add(shortcut);
                    }

                    // Adds the parent tab (containing the sub-shortcut user control) to the parent's flow layout panel
                    flowLayoutPanelGroupItems.Controls.Add(shortcutGroupControl);

                    // Executes this code to group the shortcuts underneath
                    shortcutGroupControl.UltraExpandableGroupBox.CreationFilter =
                        new ShortcutGroupUIElements(shortcutGroupControl.UltraExpandableGroupBox);

                    // Collapses all tabs except the first tab ("Common Actions")
                    if (!shortcutGroupControl.GroupName.Equals(ShortcutsEnums.ShortcutGroup.CommonAction))
                    {
                        shortcutGroupControl.UltraExpandableGroupBox.Expanded = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("InitializeGroups in shortcut editor failed: " + ex.ToString());
                throw;
            }
        }

        public void ShortcutItemChanged(object sender, EventArgs e)
        {
            if (sender is ShortcutItemControl)
            {
                try
                {
                    ShortcutItemControl shortcutControl = (ShortcutItemControl)sender;
                    shortcutControl.LblChosenKey.Text = shortcutControl.ToString();

                    // Remove the validation error msg only if existed
                    this.RemoveValidationErrorMsgFromShortcutControl(shortcutControl);

                    // Before adding this element, we need to check for validity.
                    // Mostly we just saves it but these checks are added:
                    // A shortcut key is empty
                    if (this.IsShortcutEmpty(shortcutControl))
                    {
                        // Delete the shortcut from the dataset
                        this.DeleteShortcut(shortcutControl);
                    }

                    // Second: the shortcut combination is not valid
                    // Third: the shortcut combination is already used in another tab
                    else if (!this.IsValidCombination(shortcutControl) || this.IsShortcutInvalid(shortcutControl))
                    {
                        this.AddValidationErrorMsgToShortcutControl(shortcutControl);
                    }

                    // Shorcut saved in the database
                    else
                    {
                        // Firstly, checks the oldest saved "RIS_SHORTCUT" in RIS_SHORT dataset
                        Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow savedShortcut = this.GetShortcutByItemControl(shortcutControl);

                        // It's not still in the database --> adds the new "RIS_SHORTCUT" to RIS_SHORTCUT dataset
                        if (savedShortcut == null)
                        {
                            this.AddShortcut(shortcutControl);
                        }
                        else
                        {
                            this.UpdateShortcut(savedShortcut, shortcutControl);
                        }
                    }

                    this.UpdateInvalidShortcuts();

                    this.FireDataChange();
                }
                catch (Exception ex)
                {
                    Logger.Error("ShortcutItemChanged in shortcut editor failed: " + ex.ToString());
                    throw;
                }
            }
        }

        public Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow GetShortcutByItemControl(ShortcutItemControl shortcutControl)
        {
            // Firstly, checks the oldest saved "RIS_SHORTCUT" in RIS_SHORT dataset
            string groupName = shortcutControl.GroupControlParent.GroupName.DisplayName();
            string actionName = shortcutControl.ActionName.DisplayName();
            string query = string.Format(
                "{0} = '{1}' and {2} = '{3}'",
                dsRISShortcut.RIS_SHORTCUT.SHORTCUT_GROUPColumn,
                groupName,
                dsRISShortcut.RIS_SHORTCUT.ACTION_NAMEColumn,
                actionName);

            return (Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow)dsRISShortcut.RIS_SHORTCUT.Select(query).FirstOrDefault();
        }

        public void AddShortcut(ShortcutItemControl shortcutControl)
        {
            Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow newShortcutRow = dsRISShortcut.RIS_SHORTCUT.NewRIS_SHORTCUTRow();
            newShortcutRow.SHORTCUT_GROUP = shortcutControl.GroupControlParent.GroupName.DisplayName();
            newShortcutRow.ACTION_NAME = shortcutControl.ActionName.DisplayName();
            newShortcutRow.ACTIVE = "Y";
            newShortcutRow.SAVED_SHORTCUT_ALT = shortcutControl.CheckBoxAlt.Checked ? "Y" : "N";
            newShortcutRow.SAVED_SHORTCUT_CTRL = shortcutControl.CheckBoxCtrl.Checked ? "Y" : "N";
            newShortcutRow.SAVED_SHORTCUT_SHIFT = shortcutControl.CheckBoxShift.Checked ? "Y" : "N";
            newShortcutRow.SAVED_SHORTCUT_KEY = shortcutControl.ComboBoxKey.Text;
            newShortcutRow.LAST_UPDATED = DateTime.Now;

            dsRISShortcut.RIS_SHORTCUT.AddRIS_SHORTCUTRow(newShortcutRow);
        }

        public void UpdateShortcut(Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow savedShortcut, ShortcutItemControl shortcutControl)
        {
            if (savedShortcut != null)
            {
                savedShortcut.SAVED_SHORTCUT_ALT = shortcutControl.CheckBoxAlt.Checked ? "Y" : "N";
                savedShortcut.SAVED_SHORTCUT_CTRL = shortcutControl.CheckBoxCtrl.Checked ? "Y" : "N";
                savedShortcut.SAVED_SHORTCUT_SHIFT = shortcutControl.CheckBoxShift.Checked ? "Y" : "N";
                savedShortcut.SAVED_SHORTCUT_KEY = shortcutControl.ComboBoxKey.Text;
            }
        }

        public void DeleteShortcut(ShortcutItemControl shortcutControl)
        {
            // Retrieves the saved shortcut from the dataset
            Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow savedShortcut = this.GetShortcutByItemControl(shortcutControl);

            // Deletes the saved shortcut from the dataset
            if (savedShortcut != null)
            {
                savedShortcut.Delete();
            }
        }

        public bool IsShortcutEmpty(ShortcutItemControl shortcutControl)
        {
            // Removes the saved shortcut in dataset if both shortcut key and modifiers are empty
            if (!shortcutControl.CheckBoxCtrl.Checked && !shortcutControl.CheckBoxAlt.Checked && !shortcutControl.CheckBoxShift.Checked &&
                shortcutControl.ComboBoxKey.Text.Equals(""))
            {
                return true;
            }

            return false;
        }

        public bool IsShortcutInvalid(ShortcutItemControl ShortcutControl)
        {
            // There are invalid combinations:
            // One of them is Alt+A/....Alt+X since Alt combined with x/y/z/a/v/t/l/...will have different behaviours depending on the focused DW ('v' works for tag viewer to show the selected tag details)
            // Some of them have single letter such as 'o/e/v/t/p/...' to be used at specific contexts as indicating in RIS_SHORTCUT_INVALID dataset.
            if (IsRisShortcutInvalid(ShortcutControl)
                || IsShortCutExistsInGroup(ShortcutControl)
                || IsShortcutEqualToNextMandatoryDWFieldShortcutKeyConfig(ShortcutControl)
                || IsShortcutExistsInCommonGroup(ShortcutControl, ShortcutsEnums.ShortcutGroup.CommonAction, "This shortcut is used in the Common Action group.", this.m_invalidShortcutsExistsInGroupsAndInAllWindows)
                || IsShortcutExistsInCommonGroup(ShortcutControl, ShortcutsEnums.ShortcutGroup.RISPacsIntegration, "This shortcut is used in the RIS-PACS Integration action group.", this.m_invalidShortcutsExistsInGroupsAndInPACSGroup))
            {
                return true;
            }

            return false;
        }

        public bool IsValidCombination(ShortcutItemControl shortcutControl)
        {
            bool ctrlChecked = shortcutControl.CheckBoxCtrl.Checked;
            bool altChecked = shortcutControl.CheckBoxAlt.Checked;
            bool shiftChecked = shortcutControl.CheckBoxShift.Checked;
            string currentKey = shortcutControl.comboBoxKey.Text;

            bool validity = true;
            if (!string.IsNullOrEmpty(currentKey))
            {
                if (!ctrlChecked && !altChecked)
                {
                    // Function and page keys may be used without any modifier
                    if (!shiftChecked
                        && ((currentKey.StartsWith("F") && currentKey.Length > 1)
                            || currentKey.StartsWith("Page")))
                    {
                        validity = true;
                    }
                    else
                    {
                        validity = shiftChecked &&
                                   ((currentKey.Length > 1) || keys.Contains(Convert.ToChar(currentKey)));
                    }
                }
            }
            else
            {
                validity = false;
            }

            if (validity)
            {
                return true;
            }

            shortcutControl.LabelValidationError.Text = "Invalid key combination.";

            return false;
        }

        /// <summary>
        /// In this case, we handle the case of the r2 shortcuts.
        /// </summary>
        public bool IsRisShortcutInvalid(ShortcutItemControl shortcutContol)
        {
            StringBuilder query = new StringBuilder();

            query.Append(string.Format("{0} = 'Y'", dsRISShortcut.RIS_SHORTCUT_INVALID.ACTIVEColumn));
            query.Append(shortcutContol.ComboBoxKey.Text.Equals("")
                            ? string.Format(" and {0} is null", dsRISShortcut.RIS_SHORTCUT_INVALID.SHORTCUT_KEYColumn)
                            : string.Format(" and {0} = '{1}'", dsRISShortcut.RIS_SHORTCUT_INVALID.SHORTCUT_KEYColumn,
                                            shortcutContol.ComboBoxKey.Text));
            query.Append(shortcutContol.CheckBoxAlt.Checked
                            ? " and SHORTCUT_ALT = 'Y'"
                            : " and (SHORTCUT_ALT = 'N' or SHORTCUT_ALT is null)");
            query.Append(shortcutContol.CheckBoxCtrl.Checked
                            ? " and SHORTCUT_CTRL = 'Y'"
                            : " and (SHORTCUT_CTRL = 'N' or SHORTCUT_CTRL is null)");
            query.Append(shortcutContol.CheckBoxShift.Checked
                            ? " and SHORTCUT_SHIFT = 'Y'"
                            : " and (SHORTCUT_SHIFT = 'N' or SHORTCUT_SHIFT is null)");

            var invalidShortcut = (Datastore.WebReference.RISShortcut.RIS_SHORTCUT_INVALIDRow) dsRISShortcut.RIS_SHORTCUT_INVALID.Select(query.ToString())
                                        .FirstOrDefault();

            if (invalidShortcut != null)
            {
                // Check of this shortcut is only invalid within MS-WORD window
                if (!invalidShortcut.IsINVALID_MSWORD_ONLYNull() &&
                    invalidShortcut.INVALID_MSWORD_ONLY.ToString().Equals("Y") &&
                    !IsShortcutGroupMSWord(shortcutContol))
                {
                    // Valid shortcut since this group is not used within MS-WORD
                    return false;
                }

                // Gets the message from the db if two different group shortcuts are same
                shortcutContol.LabelValidationError.Text = string.Format(
                    "{0} {1}",
                    GUIIntercept.ApplyTranslation("This shortcut is used for:"),
                    invalidShortcut.DESCRIPTION.ToString());

                //Ok: it is invalid
                return true;
            }

            return false;
        }

        public bool IsShortcutGroupMSWord(ShortcutItemControl shortcutContol)
        {
            ShortcutsEnums.ShortcutGroup groupName = shortcutContol.GroupControlParent.GroupName;

            return groupName.Equals(ShortcutsEnums.ShortcutGroup.CommonAction) ||
                   groupName.Equals(ShortcutsEnums.ShortcutGroup.AddExamNote) ||
                   groupName.Equals(ShortcutsEnums.ShortcutGroup.ContextualLinks);
        }

        public bool IsShortCutExistsInGroup(ShortcutItemControl shortcutContol)
        {
            // Checks if any action in this group contains the same key and modifiers
            StringBuilder query = new StringBuilder();

            query.Append(string.Format("{0} = '{1}'", dsRISShortcut.RIS_SHORTCUT.SHORTCUT_GROUPColumn,
                                       shortcutContol.GroupControlParent.GroupName.DisplayName()));
            query.Append(string.Format(" and {0} <> '{1}'", dsRISShortcut.RIS_SHORTCUT.ACTION_NAMEColumn,
                                       shortcutContol.ActionName.DisplayName()));
            query.Append(shortcutContol.ComboBoxKey.Text.Equals("")
                            ? string.Format(" and {0} is null", dsRISShortcut.RIS_SHORTCUT.SAVED_SHORTCUT_KEYColumn)
                            : string.Format(" and {0} = '{1}'", dsRISShortcut.RIS_SHORTCUT.SAVED_SHORTCUT_KEYColumn,
                                            shortcutContol.ComboBoxKey.Text));
            query.Append(shortcutContol.CheckBoxAlt.Checked
                            ? " and SAVED_SHORTCUT_ALT = 'Y'"
                            : " and (SAVED_SHORTCUT_ALT = 'N' or SAVED_SHORTCUT_ALT is null)");
            query.Append(shortcutContol.CheckBoxCtrl.Checked
                            ? " and SAVED_SHORTCUT_CTRL = 'Y'"
                            : " and (SAVED_SHORTCUT_CTRL = 'N' or SAVED_SHORTCUT_CTRL is null)");
            query.Append(shortcutContol.CheckBoxShift.Checked
                            ? " and SAVED_SHORTCUT_SHIFT = 'Y'"
                            : " and (SAVED_SHORTCUT_SHIFT = 'N' or SAVED_SHORTCUT_SHIFT is null)");
            var invalidShortcut = (Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow) dsRISShortcut.RIS_SHORTCUT.Select(query.ToString())
                                        .FirstOrDefault();

            if (invalidShortcut != null)
            {
                // Gets the message from the app if the same shortcuts are exisits in some group
                shortcutContol.LabelValidationError.Text = GUIIntercept.ApplyTranslation("This shortcut is used for another action in this action group.");

                // Ok: it is invalid
                return true;
            }

            return false;
        }

        public bool IsShortcutExistsInCommonGroup(ShortcutItemControl shortcutContol,
                                 ShortcutsEnums.ShortcutGroup commonGroup, string errMsg, Dictionary<ShortcutItemControl, List<ShortcutItemControl>> dicInvalidShortcutsExistsInCommonGroups)
        {
            // Checks if any action in this group contains the same key and modifiers
            StringBuilder query = new StringBuilder();
            query.Append(shortcutContol.ComboBoxKey.Text.Equals("")
                            ? string.Format("{0} is null", dsRISShortcut.RIS_SHORTCUT.SAVED_SHORTCUT_KEYColumn)
                            : string.Format("{0} = '{1}'", dsRISShortcut.RIS_SHORTCUT.SAVED_SHORTCUT_KEYColumn,
                                            shortcutContol.ComboBoxKey.Text));
            query.Append(shortcutContol.CheckBoxAlt.Checked
                            ? " and SAVED_SHORTCUT_ALT = 'Y'"
                            : " and (SAVED_SHORTCUT_ALT = 'N' or SAVED_SHORTCUT_ALT is null)");
            query.Append(shortcutContol.CheckBoxCtrl.Checked
                            ? " and SAVED_SHORTCUT_CTRL = 'Y'"
                            : " and (SAVED_SHORTCUT_CTRL = 'N' or SAVED_SHORTCUT_CTRL is null)");
            query.Append(shortcutContol.CheckBoxShift.Checked
                            ? " and SAVED_SHORTCUT_SHIFT = 'Y'"
                            : " and (SAVED_SHORTCUT_SHIFT = 'N' or SAVED_SHORTCUT_SHIFT is null)");

            if (shortcutContol.GroupControlParent.GroupName.Equals(commonGroup))
            {
                return this.handelShortcutInCommonGroupExistsInOtherGroups(query, shortcutContol, commonGroup, dicInvalidShortcutsExistsInCommonGroups);
            }

            return this.handelShortcutExistsInCommonGroup(query, shortcutContol, commonGroup, errMsg);
        }

        public bool handelShortcutExistsInCommonGroup(StringBuilder query, ShortcutItemControl shortcutContol,
                                                      ShortcutsEnums.ShortcutGroup commonGroup, string errMsg)
        {
            query.Append(string.Format(" and {0} = '{1}'", dsRISShortcut.RIS_SHORTCUT.SHORTCUT_GROUPColumn,
                                       commonGroup.DisplayName()));

            var invalidShortcut =
                (Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow)
                dsRISShortcut.RIS_SHORTCUT.Select(query.ToString())
                    .FirstOrDefault();

            if (invalidShortcut != null)
            {
                // Gets the message from the db if two different group shortcuts are same
                shortcutContol.LabelValidationError.Text = GUIIntercept.ApplyTranslation(errMsg);

                // Ok: it is invalid
                return true;
            }

            return false;
        }

        public bool handelShortcutInCommonGroupExistsInOtherGroups(StringBuilder query, ShortcutItemControl shortcutContol,
                                                      ShortcutsEnums.ShortcutGroup commonGroup, Dictionary<ShortcutItemControl, List<ShortcutItemControl>> dicInvalidShortcutsExistsInCommonGroups)
        {

            query.Append(string.Format(" and {0} <> '{1}'", dsRISShortcut.RIS_SHORTCUT.SHORTCUT_GROUPColumn,
                                       commonGroup.DisplayName()));

            var invalidShortcuts =
                (Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow[])
                dsRISShortcut.RIS_SHORTCUT.Select(query.ToString());

            if (invalidShortcuts != null && invalidShortcuts.Count() > 0)
            {
                shortcutContol.LabelValidationError.Text = invalidShortcuts.Count() == 1
                    ? string.Format("{0}:", GUIIntercept.ApplyTranslation("This shortcut is used in another action group"))
                    : string.Format("{0}:",
                                    GUIIntercept.ApplyTranslation("This shortcut is used in multiple action groups"));

                var shortcutItemControls = new List<ShortcutItemControl>();

                foreach (Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow invalidShortcut in invalidShortcuts)
                {
                    shortcutContol.LabelValidationError.Text +=
                        string.Format("\n{0}", invalidShortcut.SHORTCUT_GROUP.ToString());

                    var shortcutItemControl =
                        getShortcutControl(invalidShortcut, invalidShortcut.SHORTCUT_GROUP.ToString());
                    if (shortcutItemControl != null)
                    {
                        shortcutItemControls.Add(shortcutItemControl);
                    }
                }

                if (shortcutItemControls.Count() > 0)
                {
                    if (dicInvalidShortcutsExistsInCommonGroups.Keys.Contains(shortcutContol))
                    {
                        dicInvalidShortcutsExistsInCommonGroups[shortcutContol].ForEach(x =>DisplayGroupErrorIcon(x.GroupControlParent, false));
                    }
                    dicInvalidShortcutsExistsInCommonGroups[shortcutContol] = shortcutItemControls;
                    shortcutItemControls.ForEach(x => DisplayGroupErrorIcon(x.GroupControlParent,true)); 
                }
                    
                return true;
            }
            return false;
        }

        public void DisplayGroupErrorIcon(ShortcutGroupControl groupContol, bool value)
        {
            
            var shortcutsInvalidGroup = invalidShortcutItems.Where(shortcut => shortcut.GroupControlParent.GroupName.Equals(groupContol.GroupName)).ToList();
            if (shortcutsInvalidGroup != null && shortcutsInvalidGroup.Count()>0 && value == false)
                return;
            groupContol.setErrorButton(value);
        }

        public ShortcutItemControl getShortcutControl(Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow shortcutRow, string groupName)
        {
            var shortcutGroupControlContol = this.flowLayoutPanelGroupItems.Controls.OfType<ShortcutGroupControl>()
                                          .Where(g => g.GroupName.DisplayName().Equals(groupName)).FirstOrDefault();

            if (shortcutGroupControlContol != null)
            {
                var shortcutItem = shortcutGroupControlContol.FlowLayoutPanelShortcuts.Controls.OfType<ShortcutItemControl>()
                                .Where(shortcut => shortcut.ActionName.DisplayName().Equals(shortcutRow.ACTION_NAME.ToString()))
                                .FirstOrDefault();
                return shortcutItem;
            }
            return null;
        }

        /// <summary>
        /// In this case, we handle the case of the r2 shortcuts when the value for  NextMandatoryDWFieldShortcutKey configuration setting.
        /// </summary>
        public bool IsShortcutEqualToNextMandatoryDWFieldShortcutKeyConfig(ShortcutItemControl shortcutControl)
        {
            if (!String.IsNullOrEmpty(GUIConfiguration.getInstance().NextMandatoryDWFieldShortcutKey))
            {
                string nextMandatoryDWFieldShortcutKeyConfig = ShortcutHelper.getInstance().ConvertToStandardFormat(GUIConfiguration.getInstance().NextMandatoryDWFieldShortcutKey);
                string shortcutContolConvertedToStandardFormat = ShortcutHelper.getInstance().ConvertToStandardFormat(shortcutControl.ToString());

                if (shortcutContolConvertedToStandardFormat.Equals(nextMandatoryDWFieldShortcutKeyConfig))
                {
                    shortcutControl.LabelValidationError.Text = GUIIntercept.ApplyTranslation("This shortcut is used in the " +
                        "NextMandatoryDWFieldShortcutKey configuration setting for moving to the next mandatory field in RIS DWs.");

                    // Ok: it is invalid
                    return true;
                }
            }
            
            return false;
        }

        public void AddValidationErrorMsgToShortcutControl(ShortcutItemControl shortcutControl)
        {
            Logger.Debug(string.Format("Add validation error to the shortcut in Group: {0}. Action: {1}",
                    shortcutControl.GroupControlParent.GroupName.DisplayName(),
                    shortcutControl.ActionName.DisplayName()));

            // Displays validation error
            shortcutControl.LabelValidationError.Visible = true;

            var size = TextRenderer.MeasureText(shortcutControl.LabelValidationError.Text,
                shortcutControl.LabelValidationError.Font, shortcutControl.LabelValidationError.Size,
                TextFormatFlags.WordBreak);

            shortcutControl.LabelValidationError.Height = size.Height;

            // Marks the shortcut as invalid (in red color) in the panel
            shortcutControl.LblChosenKey.ForeColor = System.Drawing.Color.Red;

            // Add the error icon in the parent control
            DisplayGroupErrorIcon(shortcutControl.GroupControlParent, true);

            // Adds this invalid shortcut to the cache
            invalidShortcutItems.Add(shortcutControl);

            // Remove the old saved shortcut in case of invalidation in this shortcut change
            this.UpdateShortcut(this.GetShortcutByItemControl(shortcutControl), new ShortcutItemControl(false, false, false, ""));
                
        }

        public void RemoveValidationErrorMsgFromShortcutControl(ShortcutItemControl shortcutControl)
        {
            if (invalidShortcutItems.Contains(shortcutControl))
            {
                Logger.Debug(string.Format("Remove validation error to the shortcut in Group: {0}. Action: {1}",
                     shortcutControl.GroupControlParent.GroupName.DisplayName(),
                     shortcutControl.ActionName.DisplayName()));

                // Removes the displayed validation error when it does not exist
                shortcutControl.LabelValidationError.Visible = false;

                // Marks the shortcut as valid (in black color) in the panel
                shortcutControl.LblChosenKey.ForeColor = System.Drawing.Color.Black;
                shortcutControl.ComboBoxKey.ForeColor = System.Drawing.Color.Black;

                // Remove this invalid shortcut from the cache
                invalidShortcutItems.Remove(shortcutControl);

                #region Remove error icon from the parent control When there are no invalid shortcuts in that particular section
                DisplayGroupErrorIcon(shortcutControl.GroupControlParent, false);
                #endregion
            }
        }

        public void UpdateInvalidShortcutsExistsInCommonGroups(ShortcutItemControl shortcutControl, Dictionary<ShortcutItemControl, List<ShortcutItemControl>> dicInvalidShortcutsExistsInCommonGroups)
        {
            if (dicInvalidShortcutsExistsInCommonGroups.Keys.Contains(shortcutControl))
            {
                string invalidMsg = shortcutControl.LabelValidationError.Text;
                bool removeFromInvalidCache = invalidMsg.Contains(GUIIntercept.ApplyTranslation("This shortcut is used in multiple action groups")) || invalidMsg.Contains(GUIIntercept.ApplyTranslation("This shortcut is used in another action group"));
                var lstShortcuts = dicInvalidShortcutsExistsInCommonGroups[shortcutControl];

                foreach (var invalidShortcutData in lstShortcuts.ToList())
                {
                    if (!invalidShortcutData.ToString().Equals(shortcutControl.ToString()))
                    {
                        if (removeFromInvalidCache)
                        {
                            shortcutControl.LabelValidationError.Text = invalidMsg.Replace(
                                        "\n" + invalidShortcutData.GroupControlParent.GroupName.DisplayName(), "");
                            var size = TextRenderer.MeasureText(shortcutControl.LabelValidationError.Text,
                                shortcutControl.LabelValidationError.Font, shortcutControl.LabelValidationError.Size,
                                TextFormatFlags.WordBreak);

                            shortcutControl.LabelValidationError.Height = size.Height;
                        }

                        lstShortcuts.Remove(invalidShortcutData);

                        // Remove error icon from the parent control When there are no invalid shortcuts in that particular section
                        DisplayGroupErrorIcon(invalidShortcutData.GroupControlParent, false);
                    }
                }
                if (lstShortcuts.Count() == 0)
                {
                    dicInvalidShortcutsExistsInCommonGroups.Remove(shortcutControl);
                    if (removeFromInvalidCache)
                    {
                        this.RemoveShortcutFromInvalidList(shortcutControl);
                    }
                }
            }
        }

        public void RemoveShortcutFromInvalidList(ShortcutItemControl shortcutControl)
        {
            // Remove the group error icon if no other invalid shortcut is left in the group
            this.DisplayGroupErrorIcon(shortcutControl.GroupControlParent, false);

            // Removes validation error msg if exisits
            this.RemoveValidationErrorMsgFromShortcutControl(shortcutControl);

            // Firstly, checks the oldest saved "RIS_SHORTCUT" in RIS_SHORT dataset
            Datastore.WebReference.RISShortcut.RIS_SHORTCUTRow savedShortcut = this.GetShortcutByItemControl(shortcutControl);

            // It's not still in the database --> adds the new "RIS_SHORTCUT" to RIS_SHORTCUT dataset
            if (savedShortcut == null)
            {
                this.AddShortcut(shortcutControl);
            }
            else
            {
                this.UpdateShortcut(savedShortcut, shortcutControl);
            }
        }

        public void UpdateInvalidShortcuts()
        {
            //1- Update shortcuts that are invalid 
            //Due to no changes has been made or reverted to valid combination 
            foreach (var invalidShortcutData in invalidShortcutItems.ToList())
            {
                string invalidMsg = invalidShortcutData.LabelValidationError.Text;
                bool removeFromInvalidList = invalidMsg.Contains(GUIIntercept.ApplyTranslation("This shortcut is used for another action in this action group.")) && !this.IsShortCutExistsInGroup(invalidShortcutData);

                bool removeFromInvalidListInCommonGroups = invalidMsg.Contains(GUIIntercept.ApplyTranslation("This shortcut is used in the Common Action group.")) && !this.IsShortcutExistsInCommonGroup(invalidShortcutData, ShortcutsEnums.ShortcutGroup.CommonAction, "This shortcut is used in the Common Action group.", this.m_invalidShortcutsExistsInGroupsAndInAllWindows);
                bool removeFromInvalidListInPACSGroups = invalidMsg.Contains(GUIIntercept.ApplyTranslation("This shortcut is used in the RIS-PACS Integration action group.")) && !this.IsShortcutExistsInCommonGroup(invalidShortcutData, ShortcutsEnums.ShortcutGroup.RISPacsIntegration, "This shortcut is used in the RIS-PACS Integration action group.", this.m_invalidShortcutsExistsInGroupsAndInPACSGroup);

                this.UpdateInvalidShortcutsExistsInCommonGroups(invalidShortcutData, this.m_invalidShortcutsExistsInGroupsAndInAllWindows);
                this.UpdateInvalidShortcutsExistsInCommonGroups(invalidShortcutData, this.m_invalidShortcutsExistsInGroupsAndInPACSGroup);

                // Since, there still multple exisits of above shortcut combination in the same group, show the exisitng invalid msg.
                if (removeFromInvalidList && this.IsShortcutExistsInInvalidList(invalidShortcutData))
                {
                    invalidShortcutData.LabelValidationError.Text = GUIIntercept.ApplyTranslation("This shortcut is used for another action in this action group.");
                }
                else if (removeFromInvalidList || removeFromInvalidListInCommonGroups || removeFromInvalidListInPACSGroups)
                {
                    this.RemoveShortcutFromInvalidList(invalidShortcutData);
                }
            }

            // Check if common action group shorcuts still have an invalid shortcut in any other group
            foreach (var commonShortcutKey in m_invalidShortcutsExistsInGroupsAndInAllWindows.Keys.ToList())
            {
                if (!invalidShortcutItems.Contains(commonShortcutKey))
                {
                    m_invalidShortcutsExistsInGroupsAndInAllWindows[commonShortcutKey].ForEach(x=> DisplayGroupErrorIcon(x.GroupControlParent, false));
                    m_invalidShortcutsExistsInGroupsAndInAllWindows.Remove(commonShortcutKey);
                }
            }
            foreach (var pacsShortcutKey in m_invalidShortcutsExistsInGroupsAndInPACSGroup.Keys.ToList())
            {
                if (!invalidShortcutItems.Contains(pacsShortcutKey))
                {
                    m_invalidShortcutsExistsInGroupsAndInPACSGroup[pacsShortcutKey].ForEach(x => DisplayGroupErrorIcon(x.GroupControlParent, false));
                    m_invalidShortcutsExistsInGroupsAndInPACSGroup.Remove(pacsShortcutKey);
                }
            }
            
        }

        public bool IsShortcutExistsInInvalidList(ShortcutItemControl shortcutControl)
        {
            string actionName = shortcutControl.ActionName.DisplayName();
            string shortcuteString = shortcutControl.ToString();
            ShortcutsEnums.ShortcutGroup groupName = shortcutControl.GroupControlParent.GroupName;
            foreach (var shortcut in invalidShortcutItems)
            {
                string actionName2 = shortcut.ActionName.DisplayName();
                string shortcuteString2 = shortcut.ToString();
                ShortcutsEnums.ShortcutGroup groupName2 = shortcut.GroupControlParent.GroupName;
                if (!actionName2.Equals(actionName) && shortcuteString2.Equals(shortcuteString) && groupName2.Equals(groupName))
                {
                    //Ok: it is invalid
                    return true;
                }
            }

            return false;
        }

        public override ContentAreaBase Open(string fileName)
        {
            return new ShortcutEditorContentArea();
        }

        public override bool Save()
        {
            if (invalidShortcutItems.Count > 0)
            {
                MessageBoxCS.Show("Cannot save the assigned shortcuts because they are invalid.",
                                  "Error",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Error,
                                  true);

                return false;
            }

            // Saves the database, cleans and re-load it
            try
            {
                RISDataStore.getInstance().updateLookupTable(dsRISShortcut);

                dsRISShortcut.Clear();
                RISDataStore.getInstance().loadLookupTable(dsRISShortcut);
                this.ClearChanges();
            }
            catch (Exception e)
            {
                Logger.Error("Save shortcuts in Shortcut Editor was failed: " + e.ToString());

                return false;
            }

            return true;
        }

        public override void TabActivated()
        {
            base.TabActivated();

            flowLayoutPanelGroupItems.Focus();
        }

        private void flowLayoutPanelGroupItems_MouseClick(object sender, MouseEventArgs e)
        {
            // Remove the saved if selected row
            ShortcutItemControl.RemoveSelectedRow();
        }

        private void flowLayoutPanelGroupItems_MouseMove(object sender, MouseEventArgs e)
        {
            if (ShortcutItemControl.m_HoverShortcutRow != ShortcutItemControl.m_selectedShortcutRow)
            {
                ShortcutItemControl.RemoveHoverRow();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanelGroupItems = new Velneto.RISr2.r2Common.Controls.NoScrollToControlFlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanelGroupItems
            // 
            this.flowLayoutPanelGroupItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelGroupItems.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelGroupItems.Name = "flowLayoutPanelGroupItems";
            this.flowLayoutPanelGroupItems.Size = new System.Drawing.Size(1084, 625);
            this.flowLayoutPanelGroupItems.TabIndex = 0;
            this.flowLayoutPanelGroupItems.AutoScroll = true;
            this.flowLayoutPanelGroupItems.AutoSize = true;
            this.flowLayoutPanelGroupItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelGroupItems.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelGroupItems.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelGroupItems.Name = "flowLayoutPanelGroupItems";
            this.flowLayoutPanelGroupItems.WrapContents = false;
            this.flowLayoutPanelGroupItems.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flowLayoutPanelGroupItems_MouseClick);
            this.flowLayoutPanelGroupItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.flowLayoutPanelGroupItems_MouseMove);
            // 
            // ShortcutEditorContentArea
            // 
            this.AccessibleName = "Studio.Editors.ShortcutEditor";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanelGroupItems);
            this.DisplayName = "Shortcut Editor";
            this.DisplayNameSingular = "Shortcut";
            this.GroupName = "Editors";
            this.Name = "ShortcutEditorContentArea";
            this.ShowInSolutionExplorer = true;
            this.Size = new System.Drawing.Size(1084, 625);
            this.Load += new System.EventHandler(this.ShortcutEditorContentArea_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
