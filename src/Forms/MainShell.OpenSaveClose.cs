using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDock;

using Velneto.RISr2.Lib.util;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.Login;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Conferences;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.DistributionRules;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExtraShowConditionEditore;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.Worklist;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets;
using Velneto.RISr2.DataWindow.FormDesigner.Host;
using Velneto.RISr2.DataWindow.FormDesigner.ToolWindows;
using Velneto.RISr2.DataWindow.DataWindowBase.Core;
using Velneto.RISr2.Datastore;

using HostControl = Velneto.RISr2.DataWindow.FormDesigner.Host.HostControl;

namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
    /// <summary>
    /// class that represents main window of Data Window Editor application
    /// </summary>
    public partial class MainShell : Form
    {
        /// <summary>
        ///  attempts to close the givin tab
        /// </summary>
        /// <param name="tp"> tab being closed</param>
        public bool Close(Infragistics.Win.UltraWinTabControl.UltraTab tp, bool aPromptSave)
        {
            // A null tab counts as already closed, so callers such as CloseTab with no selected
            // tab go on without error.
            if (tp == null)
            {
                return true;
            }
            #region Do Not Close Main Page Tab
            // Index 0 is the main page tab; it is never closed, and reporting true lets callers
            // carry on as though it had been.
            if (0 == tp.Index)
            {
                return true;
            }
            #endregion

            Logger.Log(101783, "UltraTab: " + tp);

            #region Get the edit tools from the current tab
            // Every tab other than the main page is expected to hold a ContentAreaBase in its Tag;
            // any other Tag throws an InvalidCastException here.
            ContentAreaBase curEditTools = (ContentAreaBase)tp.Tag;
            // A user whose save authorization level is anything other than 0 is never prompted,
            // and unsaved changes on the tab are discarded on close.
            bool canSave = true;
            // if the person does not have permissions to save then dont prompt them like they can
            if (Velneto.RISr2.r2Common.Login.AuthorizationManager.GetAuthLevelCurrentUser(curEditTools.AccessibleName + ".Save") != 0)
            {
                canSave = false;
            }
            // The trailing "*" in the tab text is the change marker; without it the tab closes
            // with no prompt.
            if (tp.Text.EndsWith(CHANGE_MARKER) && canSave && aPromptSave)
            {
                String sMesg = RemoveChangeMarker(tp.Text);

                // During a sync the prompt offers only Yes and No, so the user cannot cancel here;
                // the flag is reset right after so that only the first dirty tab closed during a
                // sync gets the two-button prompt and the rest get Yes, No and Cancel.
                if (FlagSync == "Y")
                {
                    string messageBoxYesNo =
                        GUIIntercept.ApplyTranslation("'{0}' has changes. Do you want to save them?");
                    System.Windows.Forms.DialogResult res =
                        MessageBoxCS.Show(string.Format(messageBoxYesNo, sMesg), "Closing",
                                          MessageBoxButtons.YesNo, false);
                    // Reset before acting on the answer, so a failed save still leaves the flag
                    // cleared for the following tabs.
                    FlagSync = "N";

                    if (res == DialogResult.Yes)
                    {
                        // A failed save keeps the tab open and returns false, which makes CloseAll
                        // stop at this tab.
                        if (!Save(tp))
                            return false;
                    }
                    else if (res == DialogResult.Cancel)
                        return false;
                }
                else
                {
                    string messageBoxYesNoCancel =
                        GUIIntercept.ApplyTranslation("'{0}' has changes. Do you want to save them?");
                    System.Windows.Forms.DialogResult res =
                        MessageBoxCS.Show(string.Format(messageBoxYesNoCancel, sMesg),
                                          GUIIntercept.ApplyTranslation("Closing", true), MessageBoxButtons.YesNoCancel,
                                          false);
                    if (res == DialogResult.Yes)
                    {
                        if (!Save(tp))
                            return false;
                    }
                    else if (res == DialogResult.Cancel)
                        return false;
                }
            }
            #endregion

            // Handlers are unhooked before the control is disposed so the shell does not keep
            // references to a disposed editor.
            EventHelper.UnRegisterEvent(curEditTools, "DataChanged", new EventHandler(cab_DataChanged));
            EventHelper.UnRegisterEvent(curEditTools, "DataUnchanged", new EventHandler(cab_DataUnchanged));
            // The control is detached from its parent before disposal so the parent's control
            // collection never holds a disposed child.
            curEditTools.Parent.Controls.Remove(curEditTools);
            if (!curEditTools.IsDisposed)
            {
                curEditTools.Dispose();
            }
            ultraTabControl1.Tabs.Remove(tp);

            // If only the main page tab remains and the dock manager is not visible,
            // the main shell window is hidden.
            if (ultraTabControl1.Tabs.Count <= 1)
            {
                if (!ultraDockManager1.Visible)
                {
                    // Returns early, so the solution explorer removal and the outline cleanup
                    // below are skipped when the window is hidden.
                    Hide();
                    return true;
                }
                else
                {
                    closeToolStripMenuItem2.Visible = false;
                    unDockToolStripMenuItem.Visible = false;
                }
            }

            /* Get the type of user control.*/
            String userControlType = "";
            if (tp.Tag is HostControl)
            {
                userControlType = ((HostControl)tp.Tag).Tag as string;
                // The count is taken after this tab was removed; when no HostControl tab remains,
                // the document outline drops its root so it does not point at a disposed control.
                var HCtab = ultraTabControl1.Tabs.Cast<UltraTab>().Where(tab => 
                    (tab.Tag != null) && (tab.Tag.GetType().Equals(typeof(HostControl))));
                if (HCtab.Count() < 1)
                {
                    SetOutlineRoot(null);
                }
            }
            else
            {
                userControlType = tp.Tag as string;
            }
            if (userControlType != null && userControlType.Equals(REQ_SAVE))
            {
                // Tab titles are built as "name - suffix", so the text before the last " -" is the
                // item name; for "Orders - Data Window" this gives "Orders". A title without " -"
                // makes LastIndexOf return -1 and Substring throw.
                String dwName = tp.Text.Substring(0, tp.Text.LastIndexOf(" -"));
                solutionExplorer1.Remove(dwName);
            }

            if (ultraTabControl1.Tabs.Count <= 1)
            {
                if (ultraDockManager1.Visible)
                {
                    tabTopRight.SelectedTab = tabSol;
                }
            }

            // The tab is disposed last, since the lines above still read its Tag and Text.
            tp.Dispose();
            return true;
        }
        /// <summary>
        ///  attempts to save then close selected tab
        ///  if saving fails then the form will not close
        /// </summary>
        public void CloseTab()
        {
            // Save the current context, we want to switch to this tab
            // after closing the current one
            ContentAreaBase contextToSwitchTo = curContext;

            // The result of Close is ignored; if the user cancels or the save fails, the tab stays
            // open and the code below still runs.
            Close(ultraTabControl1.SelectedTab);

            if (contextToSwitchTo != null && contextToSwitchTo.ShowInSolutionExplorer)
            {
                // Check and see if the editor is out of sync with the context.
                if (!contextToSwitchTo.GetType().Equals(curContext.GetType()))
                {
                    // Search for the correct tab to switch to
                    for (int i = ultraTabControl1.Tabs.Count - 1; i >= 0; i--)
                    {
                        if (ultraTabControl1.Tabs[i].Tag != null)
                        {
                            if (ultraTabControl1.Tabs[i].Tag.GetType().Equals(contextToSwitchTo.GetType()))
                            {
                                ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[i];
                                return;
                            }
                        }
                    }
                    // The solution explorer has to be open for this to work
                    FindInstance(null).DoOpen(contextToSwitchTo, null);
                }
            }
        }
        /// <summary>
        /// attempt to save the current tab
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            return Save(ultraTabControl1.SelectedTab);
        }

        public ContentAreaBase ActiveContentArea
        {
            get
            {
                if (ultraTabControl1.SelectedTab == null)
                {
                    return null;
                }
                return (ContentAreaBase)ultraTabControl1.SelectedTab.Tag;
            }
        }

        /// <summary>
        /// attempt to save all tabs
        /// </summary>
        public void SaveAll()
        {
            Logger.Log(101784);
            // Determine if a "side" instance needs to be saved as well
            MainShell ms = GetSecondShell();
            if (ms == this)
            {
                ms = FindInstance(null);
            }
            if (ms != null)
            {
                foreach (UltraTab tp in ms.ultraTabControl1.Tabs)
                {
                    if (0 != tp.Index)
                    {
                        // Save results are ignored, so a failed save on one tab does not stop the
                        // others from being saved.
                        ms.Save(tp);
                    }
                }
            }
            foreach (UltraTab tp in ultraTabControl1.Tabs)
            {
                if (0 != tp.Index)
                {
                    Save(tp);
                }
            }
        }
        /// <summary>
        /// attempt to close all tabs
        /// </summary>
        public bool CloseAll()
        {
            return CloseAll(true);
        }

        /// <summary>
        /// Attempt to close all tabs.
        /// </summary>
        /// <returns></returns>
        public bool CloseAll(bool aPromptSave)
        {
            Logger.Log(101785);
            // Determine if a "side" instance needs to be saved as well
            MainShell ms = GetSecondShell();
            if (ms == this)
            {
                ms = FindInstance(null);
            }
            // Get a list of all the tabs
            List<UltraTab> ultraTabList = new List<UltraTab>();
            foreach (UltraTab tp in ultraTabControl1.Tabs)
            {
                ultraTabList.Add(tp);
            }
            #region Close All DW's on current MainShell
            foreach (UltraTab tp in ultraTabList)
            {
                // tp.Index is read when the loop reaches the tab; a tab already removed from the
                // control no longer has index 0, so only the main page tab is skipped.
                if (0 != tp.Index)
                {
                    // Stops at the first tab whose close is cancelled or whose save fails; tabs
                    // closed before it stay closed.
                    if (!Close(tp, aPromptSave))
                        return false;
                }
            }
            #endregion
            // The side shell is handled only after every tab on this shell has closed.
            if (ms != null)
            {
                #region Close All DW's on side MainShell
                ultraTabList = new List<UltraTab>();
                foreach (UltraTab tp in ms.ultraTabControl1.Tabs)
                {
                    ultraTabList.Add(tp);
                }
                foreach (UltraTab tp in ultraTabList)
                {
                    if (0 != tp.Index)
                    {
                        if (!ms.Close(tp, aPromptSave))
                            return false;
                    }
                }
                #endregion
            }
            return true;
        }
        /// <summary>
        /// event handle for when the user hits any of the menu items in the control menu
        /// this will apply the update(double click event) or take focus from the expand bar
        /// </summary>
        private void tabContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Moving focus to the tab control makes an editor that has focus commit its pending
            // edit before a menu command runs.
            this.ActiveControl = ultraTabControl1;
        }
        /// <summary>
        /// event handle for when the user hits any of the menu items in the file menu
        /// this will apply the update(double click event) or take focus from the expand bar
        /// </summary>
        /// <param name="sender"> sender of event </param>
        /// <param name="e">  menu event arguments </param>
        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Logger.Log(101786);
            this.ActiveControl = ultraTabControl1;

        }
        /// <summary>
        /// save the currently selected tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Save();
        }
        /// <summary>
        /// save all open tabs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveAllToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SaveAll();
        }
        /// <summary>
        /// close the currently selected tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CloseTab();

        }
        /// <summary>
        /// close all open tabs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeAllToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CloseAll();
        }
        /// <summary>
        /// close all tabs then exit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CloseAll can stop early, so the remaining tabs are counted and the form closes only
            // when just the main page tab is left.
            CloseAll();

            // make sure that there are no open tabs
            bool notReady = false;
            foreach (UltraTab tp in ultraTabControl1.Tabs)
            {
                if (0 != tp.Index)
                {
                    notReady = true;
                }
            }
            if (!notReady)
            {
                base.Close();
            }

        }

        /// <summary>
        /// close the currently selected tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseTab();
        }
        /// <summary>
        /// close all open tabs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseAll();
        }
        /// <summary>
        /// save all open tabs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAll();
        }
        /// <summary>
        /// save the currently selected tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Save();
        }
        /// <summary>
        ///  checks to se if the tab has the change mark
        /// returns true if there is one to be removed
        /// </summary>
        /// <returns></returns>
        internal bool HasChangeMarker()
        {
            // Throws when there is no selected tab. Trim allows trailing spaces after the marker.
            if (ultraTabControl1.SelectedTab.Text.Trim().EndsWith(CHANGE_MARKER))
                return true;
            return false;
        }

        /// <summary>
        /// save the currently selected tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            Save();
        }
        /// <summary>
        /// save all open tabs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuSaveAll_Click(object sender, EventArgs e)
        {
            SaveAll();
        }
        /// <summary>
        /// close the currently selected tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuClose_Click(object sender, EventArgs e)
        {
            CloseTab();
        }
        /// <summary>
        /// close all open tabs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCloseAll_Click(object sender, EventArgs e)
        {
            CloseAll();
        }
        /// <summary>
        /// open about box display 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101787);
            LoginView view = new LoginView("About");
            view.ShowDialog();
        }
        /// <summary>
        ///  double click handler for the navigation explorer
        ///  selects the corect tool tab and display in the editor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            Logger.Log(101788);
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Level 0 nodes are the category roots; only their children are items, and their
                // parent's Tag holds the editor instance.
                if (e.Node == null || e.Node.Level == 0)
                    return;

                DoOpen((ContentAreaBase)(e.Node.Parent.Tag), e.Node.Text, e.Node.Tag);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// alias for the explorer bar double click handler
        /// </summary>
        /// <param name="displayinst"></param>
        /// <param name="name"></param>
        public void DoOpen(ContentAreaBase displayInst, String itemName)
        {
            DoOpen(displayInst, itemName, null);
            // A displayInst that never got a window handle was not placed in a tab, so it can be
            // disposed here; a created one belongs to its tab.
            if (!displayInst.Created && !displayInst.IsDisposed)
            {
                // If no tab was created, then we can safely dispose the object.
                displayInst.Dispose();
            }
        }

        /// <summary>
        /// Only fields declared on sourceType itself are searched, not inherited ones, and the
        /// field type has to match exactly.
        /// </summary>
        static bool HasFieldType(Type sourceType, Type typToFind)
        {
            // Get the index of the field by specifying the Declaration 
            // flags explicitly.
            System.Reflection.FieldInfo[] fields = sourceType.GetFields(System.Reflection.BindingFlags.DeclaredOnly |
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);


            foreach (FieldInfo item in fields)
            {
                if (item.FieldType.Equals(typToFind))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Data Display Factory engine.
        ///   Switches to a tab that is currently displaying data for the selected item.
        ///   If not found creates one.
        /// </summary>
        /// <param name="itemName">Name of the item to search for</param>
        /// <param name="altKey">Actual key used to open the content area</param>
        public void DoOpen(ContentAreaBase displayInst, String itemName, object altKey)
        {
            string s =
                "ContentAreaBase: " + displayInst.Name.ToString() +
                "\r\nItemName: " + itemName +
                "\r\nAltKey: " + altKey;
            Logger.Log(101789, s);

            // Editors that declare a DSOHelper field need Word, so they are not opened when it is
            // unavailable.
            if (HasFieldType(displayInst.GetType(), typeof(DSOHelper)) && !WordProxyInf.WordProxyFactory.IsWordInstalled)
            {

                MessageBoxCS.Show("Word is required to use this functionality.\r\nWord is not installed on this machine or modal dialog is opened in Word. Please close it before you can continue.");
                return;

            }
            // Note we do handle the case of not having an itemName.
            /* This is the key and also the title for all tab pages handled via the DataDisplayFactory.*/
            if (itemName == null || itemName.Length == 0)
            {
                // show solution window
                ultraExplorerBar2_ItemClick(displayInst, null);
                return;
            }
            // This is the name to be used for the tap title.
            string tabKey = itemName + " - " + GUIIntercept.ApplyTranslation(displayInst.Suffix, true);
            if (!SwitchToTab(tabKey))
            {
                /* Setup the user control and prepare it for data.*/
                if (altKey != null)
                {
                    // altKey takes precedence over the display name when loading the item.
                    displayInst = displayInst.Open(altKey.ToString());
                }
                else
                {
                    displayInst = displayInst.Open(itemName);
                }
                if (displayInst == null)
                {
                    return;
                }

                /* Make a new tab for the editor.*/
                UltraTab currentTab = ultraTabControl1.SelectedTab;
                AddTabForControl(itemName, displayInst, false);
                // When adding the tab did not change the selection, the selection handler is
                // called by hand, passing the newest tab, so the editor state still follows the
                // new tab.
                if (currentTab == ultraTabControl1.SelectedTab)
                {
                    ultraTabControl1_SelectedTabChanged(ultraTabControl1,
                        new SelectedTabChangedEventArgs(ultraTabControl1.Tabs[ultraTabControl1.Tabs.Count - 1], currentTab));
                }
                // A freshly opened item starts without the change marker, even if loading it
                // raised DataChanged.
                RemoveChangeMarkerFromSelectedTab();
            }
        }

        private void solutionExplorer1_DoOpenNewWindow(object sender, TreeNodeMouseClickEventArgs e)
        {
            ultraTabControl1.SuspendLayout();
            try
            {
                //only way to detect if the dw already opened is in the treeview1_NodeMouseDoubleClick hence this has to be called first
                treeView1_NodeMouseDoubleClick(sender, e);
                unDockToolStripMenuItem_Click(null, null);
            }
            finally
            {
                ultraTabControl1.ResumeLayout();
            }
        }

        /// <summary>
        /// Updates the navigation menu item when the pinned state of the dock manager changes.
        /// </summary>
        /// <param name="sender">dock manager</param>
        /// <param name="e">property change arguments </param>
        private void ultraDockManager1_PropertyChanged(object sender, Infragistics.Win.PropertyChangedEventArgs e)
        {
            Logger.Log(101792);
            // The pinned change comes four levels down the trigger chain; each level is null
            // checked before it is read.
            if (e.ChangeInfo.Trigger != null
                && e.ChangeInfo.Trigger.Trigger != null
                && e.ChangeInfo.Trigger.Trigger != null
                && e.ChangeInfo.Trigger.Trigger.Trigger != null
                && e.ChangeInfo.Trigger.Trigger.Trigger.Trigger != null)
            {
                PropChangeInfo info = e.ChangeInfo.Trigger.Trigger.Trigger.Trigger;
                if (info.PropId.ToString().Equals("Pinned"))
                {
                    if (ultraDockManager1.FlyoutPane != null)
                    {
                        showNavigationMenuToolStripMenuItem.Visible = true;
                        showNavigationMenuToolStripMenuItem.Text = "Show Navigation Menu";
                    }
                    else
                    {
                        showNavigationMenuToolStripMenuItem.Visible = true;
                        showNavigationMenuToolStripMenuItem.Text = "Hide Navigation Menu";
                    }
                }
            }
        }
        /// <summary>
        /// method will create a new worklist group based on the mask type off the curent tabs content area
        /// </summary>
        /// <param name="sender">create new button</param>
        /// <param name="e">arguments for new button </param>
        private void btnNew2_Click(object sender, EventArgs e)
        {
            try
            {
                FrmNewDataWindow view = new FrmNewDataWindow();
                view.mNewComponentTypeName = "Group " + curContext.DisplayNameSingular;
                view.mMask = curContext.NewNameMask;
                view.FormBorderStyle = FormBorderStyle.FixedDialog;
                view.NameValidationRegex = curContext.NameValidationRegex;
                if (view.ShowDialog() == DialogResult.OK)
                {
                    view.input.Text = view.input.Text.Trim();
                    // Warn for backwards compatible file names
                    while (true)
                    {
                        String checkBCName = view.input.Text.ToUpper();
                        if (checkBCName.EndsWith(".DWC") || checkBCName.EndsWith(".DW"))
                        {
                            view.input.Text = view.input.Text.Substring(0, checkBCName.LastIndexOf('.'));

                        }
                        else if (checkBCName == "DW" || checkBCName == "DWC")
                        {
                            throw new IOException("Filename is invalid: '' ");
                        }
                        else
                        {
                            break;
                        }
                    }
                    // -1 means no site restriction. A selected child node gives its site from the
                    // parent's Name, while the context's own node gives it from its own Name; both
                    // Names have to parse as decimals.
                    decimal restrictResultToSite = -1;
                    if ((solutionExplorer1.treeView1.SelectedNode != null))
                        if (solutionExplorer1.treeView1.SelectedNode.Tag != curContext)
                            restrictResultToSite = decimal.Parse(solutionExplorer1.treeView1.SelectedNode.Parent.Name);
                        else
                            if (!String.IsNullOrEmpty(solutionExplorer1.treeView1.SelectedNode.Name))
                            restrictResultToSite = decimal.Parse(solutionExplorer1.treeView1.SelectedNode.Name);
                    ((WorklistEditor)curContext).CreateNewGroup(view.input.Text.Trim(), restrictResultToSite);
                    RefreshSolutionExplorer(curContext);
                }
            }
            catch (Exception exception)
            {
                String s = "Error in creating new " + curContext.DisplayNameSingular;
                Exception ex_inner = exception;
                // A duplicate name is found from the text of the database error: Oracle error
                // ORA-00001 or the ADO.NET unique constraint message.
                if (exception.Message.Contains("ORA-00001:") || exception.Message.Contains("constrained to be unique"))
                {
                    s = s + ". An existing " + curContext.DisplayNameSingular + " already exists with that name.";
                    MessageBoxCS.Show(s, "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Error, true);
                    return;
                }
                String caption = "Vue RIS";
                MessageBoxCS.ShowException(this, ex_inner, caption, string.Empty);
            }
        }

        /// <summary>
        /// method will create a new data window based on the mask type of the current tabs content area
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Logger.Log(101793);
            if (curContext == null)
            {
                return;
            }
            // If trying to create a new DataWindow or DataWindowComponent, open the InputBox for file name
            try
            {
                FrmNewDataWindow view = new FrmNewDataWindow();
                view.mNewComponentTypeName = curContext.DisplayNameSingular;
                view.mMask = curContext.NewNameMask;
                view.FormBorderStyle = FormBorderStyle.FixedDialog;
                view.NameValidationRegex = curContext.NameValidationRegex;
                view.isViewerDataWindow.Visible = false;


                if (curContext is LookupDatasets)
                {
                    // Lookup dataset names are limited to 30 characters.
                    view.mMaxLength = 30;
                }
                if (curContext.GetType() == typeof(HostControl))
                {
                    view.PossibleValues = Velneto.RISr2.DataWindow.DataWindowBase.Core.CoreDWFactory.GetExtensionDWs();
                }

                if (curContext is ExtraShowConditionEditor)
                {
                    Velneto.RISr2.Datastore.WebReference.ConfigurationFileList config = new Velneto.RISr2.Datastore.WebReference.ConfigurationFileList();
                    config = (Velneto.RISr2.Datastore.WebReference.ConfigurationFileList)RISDataStore.getInstance().getLookupTable(config.DataSetName);

                    DataRow[] dws = config.CONFIGURATION_FILE.Select(config.CONFIGURATION_FILE.TYPEColumn + " = 'DATAWINDOW'");
                    List<string> names = new List<string>();
                    foreach (Velneto.RISr2.Datastore.WebReference.ConfigurationFileList.CONFIGURATION_FILERow item in dws)
                    {
                        if (item.NAME.EndsWith(".dw.xml"))
                        {
                            // Turns "DATAWINDOW.name.dw.xml" into "name": it skips the prefix and
                            // its dot, and the length runs up to ".dw.xml".
                            string name = item.NAME.Substring("DATAWINDOW.".Length, item.NAME.IndexOf(".dw.xml") - "DATAWINDOW".Length - 1);
                            names.Add(name);
                        }
                    }

                    names.Sort();

                    view.PossibleValues = names.ToArray();
                    // Only existing data window names may be picked here.
                    view.AllowValueNotFormPossibleValues = false;
                }

                if (view.ShowDialog() == DialogResult.OK)
                {
                    view.input.Text = view.input.Text.Trim();
                    // Warn for backwards compatible file names
                    ContentAreaBase ctx;
                    while (true)
                    {
                        String checkBCName = view.input.Text.ToUpper();
                        if (checkBCName.EndsWith(".DWC") || checkBCName.EndsWith(".DW"))
                        {
                            view.input.Text = view.input.Text.Substring(0, checkBCName.LastIndexOf('.'));
                        }
                        else if (checkBCName == "DW" || checkBCName == "DWC")
                        {
                            throw new IOException("Filename is invalid: '' ");
                        }
                        else
                        {
                            break;
                        }
                    }

                    ctx = null;
                    if (view.isViewerDataWindow.Checked == true)
                    {
                        // The suffix is added before CreateNew, so the name created carries it.
                        view.input.Text = view.input.Text.Trim() + "_ViewerDataWindow";
                        ctx = curContext.CreateNew(view.input.Text.Trim());
                    }
                    else
                    {
                        ctx = curContext.CreateNew(view.input.Text.Trim());
                    }

                    // DWCHostControl is checked first, so that type gets ".dwc" instead of the
                    // ".dw" given to other HostControls.
                    if (ctx is DWCHostControl)
                    {
                        view.input.Text += ".dwc";
                        ctx.Name = view.input.Text;
                    }
                    else if (ctx is HostControl)
                    {
                        view.input.Text += ".dw";
                        ctx.Name = view.input.Text;
                    }

                    // When a tab with this name is already open, it is selected and nothing is
                    // added; the solution explorer is not refreshed in that case.
                    if (SwitchToTab(ctx.Name))
                    {
                        return;
                    }
                    else if (!(ctx is LookupDatasets || ctx is WorklistEditor || ctx is ConferenceEditor || ctx is DistributionRulesEditor))
                    {
                        AddTabForControl(ctx.Name, ctx, true);
                        // New items of other types are marked changed so that closing prompts for
                        // a first save.
                        MarkChangeOnSelectedTab();
                    }
                    else
                    {
                        AddTabForControl(ctx.Name, ctx, true);
                        if (ctx is WorklistEditor || ctx is ConferenceEditor || ctx is DistributionRulesEditor)
                            RemoveChangeMarkerFromSelectedTab();
                    }

                    if (ctx != null)
                    {
                        RefreshSolutionExplorer(ctx);
                    }
                }
            }
            catch (Exception exception)
            {
                String s = "Error in creating new " + curContext.DisplayNameSingular;
                Exception ex_inner = exception;
                if (exception.Message.Contains("ORA-00001:") || exception.Message.Contains("constrained to be unique"))
                {
                    s = s + ". An existing " + curContext.DisplayNameSingular + " already exists with that name.";
                    MessageBoxCS.Show(s, "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Error, true);
                    return;
                }
                String caption = "Vue RIS";
                MessageBoxCS.ShowException(this, ex_inner, caption, string.Empty);
            }

        }


        private void closeToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            CloseTab();
        }

        private void syncToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SyncToolStripMenuItem(sender, e);
        }

        private void SyncToolStripMenuItem(object sender, EventArgs e, bool preload = true)
        {
            Logger.Log(101794);
            // Makes Close use the Yes/No prompt during the sync closing; if CloseAll fails, the
            // flag may stay "Y".
            FlagSync = "Y";

            // prompt for closing
            if (!CloseAll())
            {
                MessageBoxCS.Show("Operation was canceled. All windows must be closed in order for the sync to proceed.");
            }
            else
            {
                FlagSync = "N";
                SyncNotInList(null, preload);
            }
        }
    }
}
