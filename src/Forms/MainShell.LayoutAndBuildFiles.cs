/*
 * Rearranges the designer shell's panels, tabs, menus and solution explorer whenever the active
 * content area changes, and handles the file side of data window design. FormatScreenLayout
 * records the active context and writes the names of open data windows to the shared SimpleCache.
 * It then shows or hides tool panes from the content area's flags, and skips most of that work
 * when the same display name and index come back. Solution explorer delete and rename events close
 * any open tab for the node, call the content area, then refresh the explorer. Menu clicks go
 * through ActionClick to PerformAction, and the remaining methods build, copy, delete and download
 * data window files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CacheImplementation;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.Worklist;
using Velneto.RISr2.DataWindow.FormDesigner.Host;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Login;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.DataWindow.FormDesigner.ToolWindows;
using Timer = System.Windows.Forms.Timer;

namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
    public partial class MainShell : Form
    {
        /// <summary>
        /// Takes the newly active content area, or null when none is active. With null it collapses
        /// the tool placeholder and lower splitter panels and clears the remembered key. Drawing of
        /// cab is suspended for the whole method and resumed in the finally block, so every early
        /// return still resumes it.
        /// </summary>
        private void FormatScreenLayout(ContentAreaBase cab)
        {
            Program.SetCorrectWorkingDir();
            curContext = cab;
            if (cab is HostControl || cab is Search.SearchScreen)
            {
                // Host and search screens need the designer files on disk, so the first such
                // activation can trigger the download prompt.
                MakeSureDesignerFilesAreDown();
            }

            if (cab != null && !cab.IsDisposed)
            {
                GuiHelper.SuspendDrawing(cab);
            }

            try
            {
                cbxFormItems.Items.Clear();
                var lstDWs = "";

                // Builds a comma-separated list of the inner control names of each open host
                // control's design view; for example, two hosts whose inner controls are named A
                // and B give "A,B". A host whose view lacks that nesting adds no name, because the
                // empty catch swallows the exception.
                foreach (var child in GetTabCabs())
                {
                    if (child.GetType().Equals(typeof(HostControl)))
                    {
                        if (lstDWs.Length > 0)
                        {
                            lstDWs += ",";
                        }

                        try
                        {
                            lstDWs += ((HostControl)child).HostSurface.View.Controls[0].Controls[0].Name;
                        }
                        catch
                        {
                            //this shouldn't happen
                        }
                    }
                }

                // Written before the null check, so the cached list is refreshed even when no
                // content area is active.
                SimpleCache.getInstance()["ActiveDWs.txt"] = lstDWs;

                //check for tabs move to this area later
                if (cab == null)
                {
                    pnlToolstuffPlaceHolder.Visible = false;
                    splitter1.Visible = pnlToolstuffPlaceHolder.Visible;
                    // Setting both splitter distances to the full height pushes the lower panels
                    // out of view.
                    splitContainer3.SplitterDistance = splitContainer4.Size.Height;
                    splitContainer4.SplitterDistance = splitContainer4.Size.Height;

                    ultraTabControl1.Tabs[0].Visible = false;

                    // Clearing the key makes sure the next non-null call runs the full layout
                    // instead of being treated as a repeat.
                    prevContentAreaBaseDisplayName = "";

                    curContext = null;
                    return;
                }

                // All four save items share one accessible name made from the content area's name
                // plus ".Save" before AuthorizationManager.ChangeAccessiblity is applied to each
                // of the three main save items.
                saveAllToolStripMenuItem.AccessibleName = cab.AccessibleName + ".Save";
                saveToolStripMenuItem.AccessibleName = cab.AccessibleName + ".Save";

                saveToolStripMenuItem1.AccessibleName = saveToolStripMenuItem.AccessibleName;
                saveToolStripMenuItem2.AccessibleName = saveToolStripMenuItem.AccessibleName;
                AuthorizationManager.ChangeAccessiblity(saveToolStripMenuItem, true, true);
                AuthorizationManager.ChangeAccessiblity(saveToolStripMenuItem1, true, true);
                AuthorizationManager.ChangeAccessiblity(saveToolStripMenuItem2, true, true);

                // Repeat check: the key is DisplayName followed by DisplayIndex, so "Worklist"
                // with index 2 becomes "Worklist2". When it matches the last full layout, only the
                // first tab is hidden and everything below is skipped.
                if (prevContentAreaBaseDisplayName != null && prevContentAreaBaseDisplayName.Equals(cab.DisplayName + cab.DisplayIndex))
                {
                    //Don't need to load everything a second time
                    ultraTabControl1.Tabs[0].Visible = false;

                    return;
                }

                // A selected tab other than the first is deselected when its Tag holds a different
                // content area type. This reads Tag.GetType, so such tabs are expected to carry a
                // Tag.
                if (ultraTabControl1.SelectedTab != null
                    && ultraTabControl1.SelectedTab.Index > 0
                    && !ultraTabControl1.SelectedTab.Tag.GetType().Equals(cab.GetType()))
                {
                    ultraTabControl1.SelectedTab = null;
                }

                // AllowNew decides whether the new buttons appear; linkLabel1 ends up hidden in
                // both branches.
                if (cab.AllowNew)
                {
                    linkLabel1.Visible = false;
                    btnNew.Visible = true;
                    solutionExplorer1.newToolStripMenuItem.Visible = true;

                    if (cab.ShowInSolutionExplorer)
                    {
                        //change options accessiblities
                        btnNew.AccessibleName = cab.AccessibleName + ".New";
                        solutionExplorer1.newToolStripMenuItem.AccessibleName = btnNew.AccessibleName;
                        AuthorizationManager.ChangeAccessiblity(btnNew, true, true);
                        AuthorizationManager.ChangeAccessiblity(solutionExplorer1.newToolStripMenuItem, true, true);
                    }
                }
                else
                {
                    linkLabel1.Visible = false;
                    btnNew.Visible = false;
                    solutionExplorer1.newToolStripMenuItem.Visible = false;
                }

                bool blnShowTabs = false;

                //Check if we need to move the placeholder for the solution explorer stuff
                if (cab.ShowInSolutionExplorer && ultraDockManager1.Visible || cab.ShowDesignerItems)
                {
                    pnlToolstuffPlaceHolder.Visible = true;
                    splitter1.Visible = pnlToolstuffPlaceHolder.Visible;
                    blnShowTabs = true;
                }
                else
                {
                    pnlToolstuffPlaceHolder.Visible = false;
                    splitter1.Visible = pnlToolstuffPlaceHolder.Visible;

                    // When the current area does not need the placeholder, the flag still becomes
                    // true if any open tab's content area shows in the explorer or has designer
                    // items.
                    foreach (var ct in ultraTabControl1.Tabs)
                    {
                        if (ct.Tag != null && ct.Tag is ContentAreaBase)
                        {
                            if (((ContentAreaBase)ct.Tag).ShowInSolutionExplorer ||
                                ((ContentAreaBase)ct.Tag).ShowDesignerItems)
                            {
                                blnShowTabs = true;
                                break;
                            }
                        }
                    }
                }

                if (!blnShowTabs)
                {
                    pnlToolstuffPlaceHolder.Visible = false;
                    splitter1.Visible = pnlToolstuffPlaceHolder.Visible;
                }

                ///Designer Items
                splitContainer3.SplitterMoving -= splitContainer3_SplitterMoving;
                // Without designer items, the tools tab is removed, the outline pane is closed and
                // the splitter shrinks to 1 pixel. The re-attached SplitterMoving handler then
                // cancels drags while the width is 1, which locks the splitter.
                if (!cab.ShowDesignerItems)
                {
                    tabTopRight.TabPages.Remove(tabTools);

                    splitContainer3.SplitterDistance = splitContainer4.Size.Height;

                    editToolStripMenuItem.Visible = false;
                    toolStripDesignerTools.Visible = false;

                    ultraDockManager1.ControlPanes[documentOutLine]?.Closed = true;
                    splitContainer3.SplitterWidth = 1;


                    splitContainer3.SplitterMoving += splitContainer3_SplitterMoving;
                }
                else
                {
                    editToolStripMenuItem.Visible = true;
                    toolStripDesignerTools.Visible = true;

                    ultraDockManager1.ControlPanes[documentOutLine]?.Closed = false;

                    // Checked before adding so TabPages never holds the tools tab twice.
                    if (!tabTopRight.TabPages.Contains(tabTools))
                    {
                        tabTopRight.TabPages.Add(tabTools);
                    }

                    splitContainer3.SplitterWidth = 4;
                    // Splits the height in half; for example, a height of 600 puts the splitter at
                    // 300.
                    splitContainer3.SplitterDistance = splitContainer4.Size.Height / 2;
                }

                if (cab.ShowOuputPanel)
                {
                    // The output panel gets the bottom 150 pixels; a height of 700 puts the
                    // splitter at 550.
                    splitContainer4.SplitterDistance = splitContainer4.Size.Height - 150;
                    splitContainer4.Panel2Collapsed = false;
                }
                else
                {
                    splitContainer4.SplitterDistance = splitContainer4.Size.Height;
                    splitContainer4.Panel2Collapsed = true;
                }

                cbxShowLevel.Visible = false;
                if (cab.ShowInSolutionExplorer && ultraDockManager1.Visible)
                {
                    if (cab.ExplorerShowLevelsEnabled())
                    {
                        // Sentinel level handed to solutionExplorer1.Show; how it is treated is
                        // decided inside Show.
                        decimal levelInitDrowndown = -999999;

                        cbxShowLevel.Visible = true;
                        //when switching tab's I want to keep the default initially
                        cbxShowLevel.SelectedIndexChanged -= cbxShowLevel_SelectedIndexChanged;
                        var prevSelectedLvl = cbxShowLevel.SelectedValue;
                        cbxShowLevel.SelectedValue = FindFirstLookupLevel();
                        cbxShowLevel.SelectedIndexChanged += cbxShowLevel_SelectedIndexChanged;
                        //reload solution explorer level drop and set level to highest
                        solutionExplorer1.Show(cab, levelInitDrowndown);
                        //reset level drop to the level assosiated with the currently selected tab
                        cbxShowLevel.SelectedValue = prevSelectedLvl;
                    }
                    else
                    {
                        solutionExplorer1.Show(cab);
                    }
                }

                //load context menu
                if (!cab.AllowNew)
                {
                    // Only content areas that allow new items get the tree's context menu.
                    solutionExplorer1.treeView1.ContextMenuStrip = null;
                }
                else
                {
                    solutionExplorer1.treeView1.ContextMenuStrip = solutionExplorer1.contextMenuStrip1;
                }

                // With the dock manager hidden, the new buttons are hidden and the solution tab is
                // removed regardless of the flags above, and the tools tab is selected.
                if (!ultraDockManager1.Visible)
                {
                    linkLabel1.Visible = false;
                    btnNew.Visible = false;
                    solutionExplorer1.newToolStripMenuItem.Visible = false;

                    if (tabTopRight.TabPages.Contains(tabSol))
                    {
                        tabTopRight.TabPages.Remove(tabSol);
                    }

                    tabTopRight.SelectedTab = tabTools;
                }

                //show hide new button        
                btnNew2.Visible = cab is WorklistEditor;

                // Recorded only after a full layout completes, so an exception partway leaves the
                // previous key and the next call redoes the work.
                prevContentAreaBaseDisplayName = cab.DisplayName + cab.DisplayIndex;
            }
            finally
            {
                if (cab != null && !cab.IsDisposed)
                {
                    GuiHelper.ResumeDrawing(cab);
                }
            }
        }

        /// <summary>
        /// Collects keys of active rows from the static lookup level data set, sorts them ascending
        /// and returns the smallest, skipping a leading 0. For example, keys {0, 3, 7} return 3 and
        /// keys {2, 5} return 2.
        /// </summary>
        public static decimal FindFirstLookupLevel()
        {
            var lvl = new List<decimal>();
            foreach (LookupLevels.LOOKUP_LEVELRow r in mDisplayLevelsDS.LOOKUP_LEVEL.Rows)
                if (r.ACTIVE == "Y")
                    lvl.Add(r.LOOKUP_LEVEL_KEY);
            lvl.Sort(); //ASC
            if (lvl[0] == 0)
                return lvl[1];
            return lvl[0];
        }

        private void splitContainer3_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            // Paired with the 1-pixel width set in FormatScreenLayout, the width acts as a lock
            // flag: drags are cancelled only in that state.
            if (splitContainer3.SplitterWidth == 1)
            {
                e.Cancel = true;
            }
        }

        public void MakeSureDesignerFilesAreDown()
        {
            // Fewer than two data window files in the working directory counts as not yet
            // downloaded. The user is warned, and the sync runs with a flag telling whether OK was
            // chosen. The downloaded flag is set whichever button is pressed, so the prompt
            // appears once. When two or more files exist the flag stays false, and the directory
            // is counted again on each call.
            if (!mBlnDownloadedDesignerFiles)
            {
                dataWindowsToolStripMenuItem.Visible = true;

                if (GetAllDataWindowFiles(".").Count < 2)
                {
                    DialogResult dr = MessageBoxCS.Show(
                        "This is the first time you have accessed DW designer files for this server. This will take a few minutes to complete.",
                        "Vue RIS", MessageBoxButtons.OKCancel);
                    SyncToolStripMenuItem(null, null, dr == DialogResult.OK);
                    mBlnDownloadedDesignerFiles = true;
                }
            }
        }

        /// <summary>
        /// Closes the node's open tab first, then deletes. Worklist groups are deleted by the node
        /// Name parsed as a decimal. Other items are deleted by the node Tag text, or by the node
        /// Text when there is no Tag. A failed delete is reported back by setting the sender's Tag
        /// to "failed".
        /// </summary>
        private void solutionExplorer1_NodeDeleted(object sender, TreeNodeMouseClickEventArgs e)
        {
            Logger.Log(101755);
            var cab = RemoveVisibleTab(e.Node);
            bool success = true;
            if (cab is WorklistEditor && e.Node.Tag != null)
                success = ((WorklistEditor)cab).DeleteGroup(decimal.Parse(e.Node.Name));
            else
            {
                var nodeIndex = e.Node.Text;
                if (e.Node.Tag != null)
                {
                    nodeIndex = e.Node.Tag.ToString();
                }

                success = cab.Delete(nodeIndex);
            }

            if (!success)
                ((Control)sender).Tag = "failed";

            RefreshSolutionExplorer(cab);
        }

        private void solutionExplorer1_NodeModified(object sender, TreeNodeMouseClickEventArgs e)
        {
            Logger.Log(101756);
            // The sender is a StringBuilder holding the new name, not a control. It is emptied
            // after a successful Rename, so the caller sees an empty builder on success.
            var newName = (StringBuilder)sender;
            var cab = (ContentAreaBase)e.Node.Parent.Tag;
            var tabName = e.Node.Text + " - " + cab.Suffix;
            ContentAreaBase tabHasChanged = null;
            //Did we change the current tab.
            if (SwitchToTab(tabName))
            {
                var selTab = ultraTabControl1.SelectedTab;
                tabHasChanged = selTab.TabPage.Controls[0] as ContentAreaBase;
            }

            if (tabHasChanged != null && tabHasChanged.HasChanges)
            {
                var res = MessageBoxCS.Show(
                    "The item you are renaming is open and must be closed. Do you want to save your changes?",
                    "Renaming...", MessageBoxButtons.YesNoCancel);
                // Cancel, or a failed save, aborts the rename by throwing InvalidProgramException
                // before the tab is closed or Rename is called.
                if (res == DialogResult.Cancel)
                    throw new InvalidProgramException();
                if (res == DialogResult.Yes)
                {
                    //must save
                    if (!tabHasChanged.Save())
                        throw new InvalidProgramException();
                }
            }
            else if (tabHasChanged == null)
                tabHasChanged = curContext;

            cab = RemoveVisibleTab(e.Node);

            var nodeIndex = e.Node.Text;
            if (e.Node.Tag != null)
            {
                nodeIndex = e.Node.Tag.ToString();
            }

            if (cab.Rename(nodeIndex, newName.ToString()))
                newName.Remove(0, newName.Length);

            // The refresh is deferred through a one-shot 10 ms WinForms timer that carries the
            // content area in Tag, so it runs on the UI thread after this handler returns.
            var tmr = new Timer();
            tmr.Start();
            tmr.Tag = tabHasChanged;
            tmr.Interval = 10;
            tmr.Tick += tmr_Tick;
            tmr.Enabled = true;
        }

        private void tmr_Tick(object sender, EventArgs e)
        {
            var tmr = (Timer)sender;
            // Disposing the timer in its first tick stops further ticks, which makes it fire once.
            tmr.Dispose();
            RefreshSolutionExplorer((ContentAreaBase)tmr.Tag);
        }

        /// <summary>
        /// Finds the content area through the parent node's Tag and closes its open tab if
        /// SwitchToTab finds one, disposing the tab after removal. It returns the content area for
        /// the caller's delete or rename.
        /// </summary>
        private ContentAreaBase RemoveVisibleTab(TreeNode node)
        {
            //Remove the tab for this renamed item.
            var cab = (ContentAreaBase)node.Parent.Tag;
            var tabName = node.Text + " - " + cab.Suffix;
            if (SwitchToTab(tabName))
            {
                if (ultraTabControl1.SelectedTab != null)
                {
                    var selTab = ultraTabControl1.SelectedTab;
                    ultraTabControl1.Tabs.Remove(ultraTabControl1.SelectedTab);
                    selTab.Dispose();
                }
            }

            return cab;
        }

        #region Tool strip menu handlers

        /// <summary>
        /// Forwards to the current document's host control; with no host control, reads return
        /// false and writes are dropped.
        /// </summary>
        public bool TabOrderEitor
        {
            get
            {
                if (CurrentDocumentsHostControl != null)
                    return CurrentDocumentsHostControl.TabOrderEditor;
                return false;
            }
            set
            {
                if (CurrentDocumentsHostControl != null)
                    CurrentDocumentsHostControl.TabOrderEditor = value;
            }
        }

        /// <summary>
        /// This method is used execute menu commands in the designer surface
        /// </summary>
        /// <param name="text">Indicates the menu command being executed</param>
        private void PerformAction(string text)
        {
            Logger.Log(101757, "text: " + text);
            //Disable Code View / No support yet
            if (CurrentDocumentView == "Code")
            {
                MessageBoxCS.Show("This is not in supported code view.", "Error");
            }
            else if (CurrentDocumentsHostControl != null)
            {
                var menuCommandService =
                    CurrentDocumentsHostControl.HostSurface.GetService(typeof(IMenuCommandService)) as
                        IMenuCommandService;
                // Any exception from a command, including a missing menu command service, is
                // appended to the output window as a translated message rather than propagating.
                // The finally block then moves focus back to the selected tab's first control.
                try
                {
                    try
                    {
                        // Strips menu mnemonic ampersands before matching, so "&Copy" matches
                        // "Copy"; text matching no case does nothing.
                        text = text.Replace("&", "");
                        switch (text)
                        {
                            case "Undo":
                                menuCommandService.GlobalInvoke(StandardCommands.Undo);
                                break;
                            case "Redo":
                                menuCommandService.GlobalInvoke(StandardCommands.Redo);
                                break;
                            case "Bring To Front":
                                menuCommandService.GlobalInvoke(StandardCommands.BringToFront);
                                break;
                            case "Send To Back":
                                menuCommandService.GlobalInvoke(StandardCommands.SendToBack);
                                break;
                            case "Cut":
                                menuCommandService.GlobalInvoke(StandardCommands.Cut);
                                break;
                            case "Copy":
                                menuCommandService.GlobalInvoke(StandardCommands.Copy);
                                break;
                            case "Paste":
                                menuCommandService.GlobalInvoke(StandardCommands.Paste);
                                break;
                            case "Delete":
                                menuCommandService.GlobalInvoke(StandardCommands.Delete);
                                break;
                            case "Tab Editor":
                                //Turn ON - This is not stored with properties of DW
                                //you cannot access TabOrderEditor of HostSurface as its value gets reset
                                TabOrderEitor = !TabOrderEitor;

                                menuCommandService.GlobalInvoke(StandardCommands.TabOrder);
                                break;
                            // Select All first clears the property grid and surface selection, so
                            // a host without a DataWindow ends with nothing selected. It then
                            // selects every child of the first DataWindow found, except MenuStrip
                            // children, in both the grid and the design surface.
                            case "Select All":

                                propertyGrid1.SelectedObjects = null;
                                ContentAreaBase cab = (ContentAreaBase)SelectedTab;
                                if (cab is HostControl)
                                {
                                    propertyGrid1.SelectedObject = null;
                                    propertyGrid1.SelectedObjects = new object[] { };

                                    var hc = CurrentDocumentsHostControl;
                                    hc.HostSurface.SetSelectedComponents(new ArrayList());
                                    //need to get the datawindow out first!
                                    foreach (Control ctl in ControlHelper.GetControls(cab))
                                    {
                                        if (ctl is DataWindow.DataWindowBase.DataWindow)
                                        {
                                            var dw = (DataWindow.DataWindowBase.DataWindow)ctl;
                                            var propertyGridObject = new ArrayList();
                                            foreach (Control dwChild in dw.Controls)
                                            {
                                                if (!(dwChild is MenuStrip))
                                                {
                                                    propertyGridObject.Add(dwChild);
                                                }
                                            }

                                            propertyGrid1.SelectedObjects = propertyGridObject.ToArray();
                                            hc.HostSurface.SetSelectedComponents(propertyGridObject);
                                            break;
                                        }
                                    }
                                }

                                break;
                            case "Lefts":
                                menuCommandService.GlobalInvoke(StandardCommands.AlignLeft);
                                break;
                            case "Centers":
                                menuCommandService.GlobalInvoke(StandardCommands.AlignHorizontalCenters);
                                break;
                            case "Rights":
                                menuCommandService.GlobalInvoke(StandardCommands.AlignRight);
                                break;
                            case "Tops":
                                menuCommandService.GlobalInvoke(StandardCommands.AlignTop);
                                break;
                            case "Middles":
                                menuCommandService.GlobalInvoke(StandardCommands.AlignVerticalCenters);
                                break;
                            case "Bottoms":
                                menuCommandService.GlobalInvoke(StandardCommands.AlignBottom);
                                break;
                            case "Width":
                                menuCommandService.GlobalInvoke(StandardCommands.SizeToControlWidth);
                                break;
                            case "Height":
                                menuCommandService.GlobalInvoke(StandardCommands.SizeToControlHeight);
                                break;
                            case "Both":
                                menuCommandService.GlobalInvoke(StandardCommands.SizeToControl);
                                break;
                            case "HorizontalSpacingEqual":
                                menuCommandService.GlobalInvoke(StandardCommands.HorizSpaceMakeEqual);
                                break;
                            case "HorizontalSpacingIncrease":
                                menuCommandService.GlobalInvoke(StandardCommands.HorizSpaceIncrease);
                                break;
                            case "HorizontalSpacingDecrease":
                                menuCommandService.GlobalInvoke(StandardCommands.HorizSpaceDecrease);
                                break;
                            case "VerticalSpacingEqual":
                                menuCommandService.GlobalInvoke(StandardCommands.VertSpaceMakeEqual);
                                break;
                            case "VerticalSpacingIncrease":
                                menuCommandService.GlobalInvoke(StandardCommands.VertSpaceIncrease);
                                break;
                            case "VerticalSpacingDecrease":
                                menuCommandService.GlobalInvoke(StandardCommands.VertSpaceDecrease);
                                break;
                        }
                    }
                    catch
                    {
                        var rtb = OutputWindow.RichTextBox;
                        rtb.Text = rtb.Text + GUIIntercept.ApplyTranslation("Error in performing the action: ", true) +
                                   text.Replace("&", "");
                    }
                }
                finally
                {
                    SelectedTab.Controls[0].Select();
                }
            }
        }

        /// <summary>
        /// This method is used to execute menu commands in the designer surface
        /// </summary>
        /// <param name="sender">Indicates the control for which the event fired</param>
        /// <param name="e">EventArguments containing information about the event</param>
        private void ActionClick(object sender, EventArgs e)
        {
            Logger.Log(101758);
            //Do not perform application command if not in the designer tab
            if (tabTopRight.TabPages.Contains(tabTools))
            {
                var itemAction = (sender as ToolStripItem).Tag as string;
                // A Tag that starts with "!" and is longer than one character names the action
                // after the "!", so "!Lefts" gives "Lefts". Otherwise the item's Text is used,
                // which needs the sender to be a ToolStripMenuItem.
                if (itemAction != null && itemAction.Length > 1 && itemAction.StartsWith("!"))
                {
                    PerformAction(itemAction.Substring(1));
                }
                else
                {
                    PerformAction((sender as ToolStripMenuItem).Text);
                }
            }
        }

        #endregion Tool strip menu handlers

        #region Local Code/Manifest Build

        /// <summary>
        /// This method is used to save the code into the local build directory
        /// </summary>
        /// <param name="fileName">Indicates the DW name</param>
        /// <param name="code">Indicates the file contents</param>
        private void SaveCode(string fileName, string code)
        {
            // The full code text goes into the log along with the name.
            var r = "FileName: " + fileName + "\r\n" +
                      "Code: " + code;
            Logger.Log(101759, r);
            fileName = fileName + ".cs";
            // The path is BUILD_DIR_RESOLVED with the name and ".cs" appended directly, so
            // "Orders" becomes "Orders.cs" in that directory and the directory path must end with
            // a separator. An existing file is overwritten.
            File.WriteAllText(BUILD_DIR_RESOLVED + fileName, code);
        }

        private void ClearBuildDirectory()
        {
            Logger.Log(101760);
            // Created first so Delete has a directory to remove even before the first build.
            Directory.CreateDirectory(BUILD_DIR_RESOLVED);
            try
            {
                Directory.Delete(BUILD_DIR_RESOLVED, true);
            }
            catch
            {
                // If the recursive delete throws, a move is tried and any failure of the move is
                // ignored.
                try
                {
                    Directory.Move(BUILD_DIR_RESOLVED, BUILD_DIR_RESOLVED + "\\delme_prevBuildDir\\");
                }
                catch
                {
                }
            }

            // Recreated so callers always find the directory present afterwards.
            Directory.CreateDirectory(BUILD_DIR_RESOLVED);
        }

        /// <summary>
        /// Starts one run of the generator on the next batch of lstFiles, beginning at index i, and
        /// advances i through the ref parameter. The list and the start index are logged first.
        /// </summary>
        private Process GenerateCode(List<string> lstFiles, ref int i)
        {
            var r = "";
            foreach (var aDW in lstFiles)
            {
                r = r + aDW + "\r\n";
            }

            r = r + "\r\n" +
                  i;

            Logger.Log(101761, r);

            var myProcess = new Process();
            // The executable is taken from the application's base directory, while the child
            // inherits the current working directory.
            myProcess.StartInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + "r2GenCodeCmdLineApp.exe";
            myProcess.StartInfo.Arguments = "";
            //Set Working Directory
            myProcess.StartInfo.WorkingDirectory = Directory.GetCurrentDirectory();

            // Batch size: when fewer than three files remain from i, the division gives 0 and one
            // file is taken; otherwise five are taken, capped at the list end. For example, with
            // 10 files and i = 0, 10 / 3 = 3, so five are taken; with 2 files left, one is taken.
            int numItemsAtATime = (lstFiles.Count - i) / 3;

            //make sure next step has something to do
            if (numItemsAtATime == 0)
                numItemsAtATime = 1;
            else
                numItemsAtATime = 5;

            for (int iX = 0; iX < numItemsAtATime; iX++)
            {
                if (i < lstFiles.Count)
                {
                    myProcess.StartInfo.Arguments += lstFiles[i] + " ";
                    i++;
                }
            }

            // Leaves i on the index of the last file passed. For example, i goes from 0 to 5 while
            // taking five files, then back to 4.
            i--;

            // Runs the generator without a shell or console window; the started process is
            // returned to the caller.
            myProcess.StartInfo.UseShellExecute = false;
            myProcess.StartInfo.CreateNoWindow = true;
            myProcess.Start();
            //Set to max affinity
            SetMaxAffinity(myProcess);
            return myProcess;
        }

        private void SetMaxAffinity(Process p)
        {
        }

        private void ShowProgressThread(int count)
        {
            // The progress dialog runs on its own thread, so ShowDialog's modal loop does not
            // block the caller; m_Progress is assigned on that new thread.
            var gcThread = new Thread(GenCode);
            gcThread.Start(count);
        }

        private void GenCode(object count)
        {
            // count arrives boxed as the thread start argument and must be an int for the cast.
            m_Progress = new Progress();
            m_Progress.Max = (int)count;
            m_Progress.mThisHandel = mThisHandel;
            m_Progress.ShowDialog();
        }

        #endregion Local Code/Manifest Build

        #region Download

        /// <summary>
        /// Copies every data window XML file from the source to the destination, skipping
        /// DataWindow.dll, and marks each copy read-only. The name after the last backslash is
        /// appended to aStrDestDir directly, so the destination needs a trailing separator, and
        /// File.Copy throws if the target already exists.
        /// </summary>
        private void CopyDWs(string aStrSourceDir, string aStrDestDir)
        {
            var r = "aStrSourceDir: " + aStrSourceDir + "\r\n" +
                      "aStrDestDir: " + aStrDestDir;
            Logger.Log(101762, r);

            var colStrDWFiles = GetAllDataWindowFiles(aStrSourceDir);
            //collect associated dw files and store in files array list
            foreach (string aStrFilePath in colStrDWFiles)
            {
                if (!aStrFilePath.ToLower().EndsWith(".dll"))
                {
                    var fname = aStrFilePath.Substring(aStrFilePath.LastIndexOf('\\') + 1);
                    var strNewFile = aStrDestDir + fname;
                    File.Copy(aStrFilePath, strNewFile);
                    File.SetAttributes(strNewFile, FileAttributes.ReadOnly);
                }
            }
        }

        /// <summary>
        /// Returns the "*.dw*.xml" matches followed by any exact DataWindow.dll, so the count used
        /// by MakeSureDesignerFilesAreDown includes the dll.
        /// </summary>
        private ICollection GetAllDataWindowFiles(string aStrSourceDir)
        {
            Program.SetCorrectWorkingDir();
            var colStrDWFiles = new ArrayList();
            //collect dw, dw sp files and store in files ArrayList.
            var strDWFiles = Directory.GetFiles(aStrSourceDir, "*.dw*.xml");
            foreach (var s in strDWFiles)
            {
                colStrDWFiles.Add(s);
            }

            //collect designer dll from directory, store xml and dll in files ArrayList 
            var strDWDesignerDLLFiles = Directory.GetFiles(aStrSourceDir, "DataWindow.dll");
            foreach (var s in strDWDesignerDLLFiles)
            {
                colStrDWFiles.Add(s);
            }

            return colStrDWFiles;
        }

        /// <summary>
        /// Clears attributes before deleting, since copies are made read-only. A failed delete gets
        /// one retry after pumping messages and waiting 400 ms, and a second failure propagates.
        /// </summary>
        private void DeleteAllDWs(string aStrDir)
        {
            Logger.Log(101763, "aStrDir: " + aStrDir);
            //Delete all DW .xml AND .dll files
            var colStrDWFiles = GetAllDataWindowFiles(aStrDir);
            foreach (string s in colStrDWFiles)
            {
                try
                {
                    File.SetAttributes(s, FileAttributes.Normal);
                    File.Delete(s);
                }
                catch (Exception)
                {
                    Application.DoEvents();
                    Thread.Sleep(400);
                    File.SetAttributes(s, FileAttributes.Normal);
                    File.Delete(s);
                }
            }
        }

        /// <summary>
        /// Replaces one file in DBFileStore, relative to the working directory set just below, with
        /// the highest version the data store holds for it. File.Delete does not throw when the
        /// file is absent.
        /// </summary>
        public void InitDBFileStore(string singleFile)
        {
            Logger.Log(101764, "singleFile: " + singleFile);
            Program.SetCorrectWorkingDir();
            if (!Directory.Exists("./DBFileStore/"))
            {
                Directory.CreateDirectory("./DBFileStore/");
            }

            var rds = RISDataStore.getInstance();
            var maxVer = rds.getConfigurationFileMaxVersion(singleFile);
            var newData = rds.getConfigurationFile(singleFile, maxVer);
            File.Delete("./DBFileStore/" + singleFile);
            File.WriteAllBytes("./DBFileStore/" + singleFile, newData);
        }

        /// <summary>
        /// Rebuilds DBFileStore: existing data window files are removed first. Then every listed
        /// configuration file with SHOW_FLAG "Y" and TYPE "DATAWINDOW" is downloaded, using column
        /// 1 of the row as the file name and -1 as the version. Rows whose data comes back null are
        /// skipped.
        /// </summary>
        private void InitDBFileStore()
        {
            Logger.Log(101765);
            Program.SetCorrectWorkingDir();
            if (!Directory.Exists("./DBFileStore/"))
            {
                Directory.CreateDirectory("./DBFileStore/");
            }

            DeleteAllDWs("./DBFileStore/");

            var colFiles = RISDataStore.getInstance().getConfigurationFileList(SimpleCache.FileSchema);

            foreach (ConfigurationFileList.CONFIGURATION_FILERow file in colFiles.CONFIGURATION_FILE.Rows)
            {
                try
                {
                    if (file.SHOW_FLAG == "Y" && file.TYPE.Equals("DATAWINDOW"))
                    {
                        var srv = RISDataStore.getInstance();
                        var fileData = srv.getConfigurationFile(file[1].ToString(), -1);

                        if (fileData != null)
                        {
                            File.WriteAllBytes("./DBFileStore/" + file[1].ToString(), fileData);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        #endregion

        #region Temp methods

        private void tempBuildFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void cleanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Empties the build directory, deletes DataWindow.dll from the working directory and
            // clears the host control's mapping cache.
            Logger.Log(101767);
            Program.SetCorrectWorkingDir();
            ClearBuildDirectory();
            //After cleaning the build directory about to reload
            File.Delete("DataWindow.dll");
            HostControl.ClearMappingCache();
        }


        #endregion
    }
}
