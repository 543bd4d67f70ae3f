/*
 * Drives navigation in the main designer shell. At load it builds the explorer bar groups and the
 * View menu from every content area. A bar or menu click opens that content area as a tab or as a
 * popup list of its children, and a tab change swaps output text, layout, toolbox host and
 * property grid selection. Menu clicks and popup clicks all funnel into
 * ultraExplorerBar2_ItemClick with a null sender. mPrevTab and mPrevOutputByTab keep output text
 * per tab page name, prevSelection keeps the property grid object per design surface, and
 * mCurContext backs curContext.
 */
namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
    using Infragistics.Win.UltraWinExplorerBar;
    using Velneto.RISr2.DataWindow.DataWindowBase;
    using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
    using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers;
    using Velneto.RISr2.DataWindow.FormDesigner.Host;
    using Velneto.RISr2.DataWindow.FormDesigner.ToolWindows;
    using Velneto.RISr2.r2Common.Controls;
    using Velneto.RISr2.r2Common.ControlIntercept;
    using Velneto.RISr2.r2Common.Login;
    using Velneto.RISr2.r2Common.Utils;
    using Velneto.RISr2.Datastore.WebReference;
    using Velneto.RISr2.Lib.util;
    using Velneto.RISr2.Logging;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Management;
    using System.Web;
    using System.Windows.Forms;

    public partial class MainShell : Form
    {
        /// <summary>
        /// Runs on every tab change. It deactivates the tab being left, saves and restores output
        /// text per tab page, lays out the screen, points the toolbox and property grid at the new
        /// tab's design surface, then activates the new content area.
        /// </summary>
        private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            Logger.Log(101750);

            if (this.ultraTabControl1.SelectedTab == null)
            {
                return;
            }

            // A tab's Tag must be null or a ContentAreaBase, otherwise the cast throws.
            // TabDeActivated runs only on a real change between two distinct tabs.
            if (e.PreviousSelectedTab != null && e.Tab != null)
            {
                if (e.PreviousSelectedTab != e.Tab)
                {
                    ContentAreaBase prevArea = (ContentAreaBase)e.PreviousSelectedTab.Tag;

                    if (prevArea != null)
                    {
                        prevArea.TabDeActivated();
                    }
                }
            } 
            
            // mPrevTab holds the page name stored at the end of the previous change, so the
            // current output belongs to that tab. On the first change it is empty, and the text
            // goes to the second tab's page when there are more than two tabs. For example, with
            // tabs [start, A, B] it is saved under A's page name.
            if(mPrevTab.Length > 0)
            {
                mPrevOutputByTab[mPrevTab] = OutputWindow.RichTextBox.Text;
            }
            else if(ultraTabControl1.Tabs.Count > 2)
            {
                mPrevOutputByTab[ultraTabControl1.Tabs[1].TabPage.Name] = OutputWindow.RichTextBox.Text;
            }

            OutputWindow.RichTextBox.Text = "";

            // Tab 0 is hidden whenever another tab is chosen. ultraExplorerBar2_ItemClick shows it
            // again while opening a screen.
            if (e.Tab.Index != 0)
            {
                ultraTabControl1.Tabs[0].Visible = false;
            }
            closeToolStripMenuItem2.Visible = true;
            
            if(this.ultraTabControl1.SelectedTab == null)
            {
                mPrevTab = "";
            }
            else
            {
                // Remembers the new page name so the next change knows where to save output, then
                // brings back any text saved earlier for this page.
                mPrevTab = this.ultraTabControl1.SelectedTab.TabPage.Name;


                if (mPrevOutputByTab.Contains(this.ultraTabControl1.SelectedTab.TabPage.Name))
                {
                    OutputWindow.RichTextBox.Text = (string)mPrevOutputByTab[this.ultraTabControl1.SelectedTab.TabPage.Name];
                }
            }


            

            if (ultraTabControl1.Tabs.Count < 1)
            {
                this.propertyGrid1.SelectedObject = null;
                return;
            }

            Infragistics.Win.UltraWinTabControl.UltraTab SelectedTab = e.Tab;



            if (SelectedTab == null) 
            {
                return;
            }

            // ab may be null when the Tag is empty. FormatScreenLayout accepts null, as
            // MainShell_Load also passes null.
            ContentAreaBase ab = (ContentAreaBase)e.Tab.Tag;

            FormatScreenLayout(ab);

            

            // Only HostControl tabs change the toolbox host and active surface. Other tabs leave
            // the previous surface active, so the selection block below still runs against it.
            if (SelectedTab.Tag is HostControl)
            {
                this.Toolbox.DesignerHost = ((HostControl)SelectedTab.Tag).DesignerHost;
                _hostSurfaceManager.ActiveDesignSurface = (DesignSurface)((HostControl)SelectedTab.Tag).HostSurface;
            }
            // The property grid shows, in order of preference, the object remembered for this
            // surface, the dwTabs1 of a DWContainer root, or the root component itself.
            if (_hostSurfaceManager.ActiveDesignSurface != null)
            {
                if (prevSelection.Contains(_hostSurfaceManager.ActiveDesignSurface))
                {
                    this.propertyGrid1.SelectedObject = prevSelection[_hostSurfaceManager.ActiveDesignSurface];
                }
                else if (this.Toolbox.DesignerHost.RootComponent is Velneto.RISr2.DataWindow.DataWindowBase.DWContainer)
                {
                    this.propertyGrid1.SelectedObject = ((DWContainer)this.Toolbox.DesignerHost.RootComponent).dwTabs1;
                }
                else
                {
                    this.propertyGrid1.SelectedObject = this.Toolbox.DesignerHost.RootComponent;
                }


            }

            // TabActivated runs only after layout and grid selection are settled, followed by a
            // layout resume and a repaint.
            if (ab != null)
            {
                ab.TabActivated();
                this.ultraTabControl1.ResumeLayout();
                Refresh();
            }

        }

        private void ultraDockManager1_AfterPaneButtonClick(object sender, Infragistics.Win.UltraWinDock.PaneButtonEventArgs e)
        {
            Logger.Log(101751);

            // Any pane left flown out is flown back in after a pane button click.
            if (ultraDockManager1.FlyoutPane != null)
            {
                ultraDockManager1.FlyIn(true);
            }
        }

        private void MainShell_Load(object sender, System.EventArgs e)
        {
            // Load can fire while the form is already being torn down, so nothing is built in that
            // case.
            if ((this.Disposing || this.IsDisposed))
            {
                return;
            }

            // MinimizeBox is off while content areas are built and turned back on after the handle
            // is read.
            MinimizeBox = false;

            InitContentAreaData();

            FormatScreenLayout(null);

            Logger.Log(101743, "Load End: " + DateTime.Now.TimeOfDay);
            // Reading Handle forces the window handle to exist and keeps it in mThisHandel.
            this.mThisHandel = this.Handle;
            MinimizeBox = true;
        }
        /// <summary>
        /// Always answers yes; nothing is asked.
        /// </summary>
        public bool AskIfConnectedToTestYesNo()
        {
            return true;
        }

        /// <summary>
        /// Builds one explorer bar group and one View menu entry per distinct GroupName, with an
        /// item per content area, and wires every click to ultraExplorerBar2_ItemClick. The content
        /// area instances are disposed at the end, but bar items and menu tags keep them as
        /// templates for Open.
        /// </summary>
        private void InitContentAreaData()
        {
            List<string> CompressedMenuGroups = new List<string>();
            // The file is read from the working directory, one group name per CRLF line with blank
            // lines dropped. Groups named there start collapsed.
            if (File.Exists("CompressedMenuGroups.txt"))
            {
                CompressedMenuGroups.AddRange(File.ReadAllText("CompressedMenuGroups.txt").Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
            }
            ultraExplorerBar2.SuspendLayout();
            // ItemClick is wired once here; later clicks depend on it.
            EventHelper.RegisterEvent(ultraExplorerBar2, "ItemClick", new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(ultraExplorerBar2_ItemClick));

            List<ContentAreaBase> contentAreas = ContentAreaBase.GetAllContentAreas();

            try
            {
                foreach (ContentAreaBase cab in contentAreas)
                {
                    
                    if (cab.IconImage != null)
                    {
                        if (this.tabImagesList != null)
                        {
                            // Icons are keyed by Suffix in tabImagesList.
                            this.tabImagesList.Images.Add(cab.Suffix, cab.IconImage);
                        }
                    }

                    // The "<AccessibleName>.Open" key becomes the permission key that
                    // ultraExplorerBar2_ItemClick reads back from Settings.Tag.
                    string TabKeyName = cab.AccessibleName + ".Open";
                    // A group and its same-named View menu entry are created only the first time a
                    // GroupName appears.
                    if (ultraExplorerBar2.Groups.IndexOf(cab.GroupName) == -1)
                    {
                        UltraExplorerBarGroup tebg = new UltraExplorerBarGroup(cab.GroupName);
                        tebg.Text = cab.GroupName;
                        this.ultraExplorerBar2.Groups.Add(tebg);

                        if (CompressedMenuGroups.Contains(cab.GroupName))
                        {
                            ultraExplorerBar2.Groups[cab.GroupName].Expanded = false;
                        }


                        this.viewToolStripMenuItem1.DropDownItems.Add(cab.GroupName);
                    }
                    ToolStripDropDownItem tddi = null;
                    // Finds the View entry by text; the last match wins. Every drop-down item must
                    // be a ToolStripDropDownItem for the foreach cast.
                    foreach (ToolStripDropDownItem obj in viewToolStripMenuItem1.DropDownItems)
                    {
                        if (obj.Text.Equals(cab.GroupName))
                        {
                            tddi = obj;
                        }
                    }

                    string tddiName = cab.DisplayName;
                    // A content area with ParentItem gets a submenu named after ParentItem, filled
                    // with every content area returned for that parent. Its bar item is also named
                    // after the parent, so clicking it opens the popup list.
                    if (cab.ParentItem != null && (cab.ParentItem.Length > 0))
                    {
                        tddiName = cab.ParentItem;

                        ToolStripDropDownItem parentItemTddi = (ToolStripDropDownItem)tddi.DropDownItems.Add(tddiName, cab.IconImage);
                        foreach (ContentAreaBase cabChild in ContentAreaBase.GetAllContentAreas(cab.ParentItem))
                        {
                            
                            parentItemTddi.DropDownItems.Add(cabChild.DisplayName, cabChild.IconImage);
                            // The child content area rides in the menu item's Tag, where
                            // groupTddi_Click picks it up.
                            parentItemTddi.DropDownItems[parentItemTddi.DropDownItems.Count - 1].Tag = cabChild;    
                            EventHelper.RegisterEvent(parentItemTddi.DropDownItems[parentItemTddi.DropDownItems.Count - 1], "Click", new EventHandler(groupTddi_Click));
                        }
                    }
                    else
                    {
                        tddi.DropDownItems.Add(tddiName, cab.IconImage);
                        
                        EventHelper.RegisterEvent(tddi.DropDownItems[tddi.DropDownItems.Count - 1], "Click", new EventHandler(groupTddi_Click));
                        tddi.DropDownItems[tddi.DropDownItems.Count - 1].Tag = cab;
                    }

                    UltraExplorerBarGroup ParentItem = this.ultraExplorerBar2.Groups[cab.GroupName];
                    ParentItem.Settings.Style = GroupStyle.LargeImagesWithText;
                    UltraExplorerBarItem child = new UltraExplorerBarItem(tddiName);

                    child.Settings.Tag = TabKeyName;
                    // The key goes onto the last entry of the group menu, which is the submenu in
                    // the parent case or the new plain entry otherwise.
                    tddi.DropDownItems[tddi.DropDownItems.Count - 1].AccessibleName = TabKeyName;
                    child.Text = tddiName;
                    if (cab.IconImage != null)
                    {
                        child.Settings.AppearancesLarge.Appearance.Image = cab.IconImage;
                        child.Settings.AppearancesSmall.Appearance.Image = cab.IconImage;
                    }
                    // Items whose text contains this phrase get no bar item and no permission
                    // record. Their menu entry above is still added.
                    if (child.Text.Contains("Study to Resource Duration Modifier"))
                    {
                    }
                    else
                    {
                        child.Tag = cab;

                        ParentItem.Items.Add(child);

                        

                        // Records the item's Visible value under its text.
                        this.dicHavePermissionForItem.Add(child.Text, child.Visible);

                    }
                }
            }
            finally
            {
                // Layout is resumed and the screen repainted and pumped even if building failed.
                // The listed content areas are then disposed.
                ultraExplorerBar2.ResumeLayout();

                Invalidate();
                Refresh();
                Application.DoEvents();

                foreach (ContentAreaBase cab in contentAreas)
                {
                    cab.Dispose();
                }
                
            }

        }

        private void groupTddi_ParentItem_Click(Object sender, EventArgs e)
        {
            Logger.Log(101752);

        }

        /// <summary>
        /// Wraps the menu item's content area in a bar item so menu and bar share one path.
        /// That item carries the same "<AccessibleName>.Open" key in Settings.Tag as a bar item,
        /// so the permission check in the click handler runs for it.
        /// </summary>
        private void groupTddi_Click(Object sender, EventArgs e)
        {
            Logger.Log(101753);

            UltraExplorerBarItem ueb = new UltraExplorerBarItem();
            ueb.Tag = ((ToolStripMenuItem)sender).Tag;
            ueb.Settings.Tag = ((ContentAreaBase)ueb.Tag).AccessibleName + ".Open";

            this.ultraExplorerBar2_ItemClick(null, new ItemEventArgs(ueb));
        }

        /// <summary>
        /// Shared entry point for bar, menu and popup clicks. A ContentAreaBase sender is used
        /// directly; otherwise the content area comes from e.Item.Tag. Callers inside this class
        /// pass a null sender so the normal tab path is taken.
        /// </summary>
        private void ultraExplorerBar2_ItemClick(object sender, ItemEventArgs e)
        {
            Logger.Log(101754);

            UltraExplorerBarItem ueb = null;
            ContentAreaBase cab = null;
            if (sender is ContentAreaBase)
            {
                cab = (ContentAreaBase)sender;
            }
            else
            {
                ueb = e.Item;
                cab = (ContentAreaBase)ueb.Tag;
            }
            // Content area types declaring a DSOHelper field are refused unless
            // WordProxyFactory.IsWordInstalled is true.
            if (HasFieldType(cab.GetType(), typeof(DSOHelper)))
            {
                if (!WordProxyInf.WordProxyFactory.IsWordInstalled)
                {
                    MessageBoxCS.Show("Word is required to use this functionality.\r\nWord is not installed on this machine or modal dialog is opened in Word. Please close it before you can continue.");
                    return;
                }
            }


            // Any level below ReadWrite for the item's "<AccessibleName>.Open" key stops here.
            // With a null e the check is skipped.
            if (e != null && e.Item.Settings.Tag != null)
            {
                string menuGroupName = e.Item.Settings.Tag.ToString();
                if (AuthorizationManager.GetAuthLevelCurrentUser(menuGroupName) != AuthorizationManager.AuthorizationLevel.ReadWrite)
                {
                    MessageBoxCS.Show("You do not have permissions to view this screen.", "Vue RIS");
                    return;

                }
            }
            // Ctrl plus right Shift shows the content area's type name.
            if (Keyboard.IsKeyPressed(Keyboard.VirtualKeyStates.VK_CONTROL) && Keyboard.IsKeyPressed(Keyboard.VirtualKeyStates.VK_RSHIFT))
            {
                MessageBoxCS.Show(string.Format(GUIIntercept.ApplyTranslation("Debug Message - Content area is: {0}"), cab.GetType().FullName), false);
            }

            // The quote doubling keeps the translated description valid inside the
            // DataTable.Select filter.
            LookupLevels.LOOKUP_LEVELRow[] rows = mDisplayLevelsDS.LOOKUP_LEVEL.Select(
                mDisplayLevelsDS.LOOKUP_LEVEL.DESCRIPTIONColumn.ColumnName + " = '" + GUIIntercept.ApplyTranslation("R&D Only").Replace("'", "''") + "'") as LookupLevels.LOOKUP_LEVELRow[];

            // Ctrl plus left Shift turns on privileged mode and level 0, adding an "R&D Only" row
            // with key 0 if none exists. Any other click removes that row and turns privileged
            // mode off.
            if (Keyboard.IsKeyPressed(Keyboard.VirtualKeyStates.VK_CONTROL) && Keyboard.IsKeyPressed(Keyboard.VirtualKeyStates.VK_LSHIFT))
            {
                cab.EnablePrivlidgedMode(true);
                mShowAllDetailsEnabled = true;
                mLevelOfDetails = 0;

                if (rows.Length < 1)
                {
                    LookupLevels.LOOKUP_LEVELRow nr = mDisplayLevelsDS.LOOKUP_LEVEL.NewLOOKUP_LEVELRow();
                    nr.LOOKUP_LEVEL_KEY = 0;
                    nr.DESCRIPTION = GUIIntercept.ApplyTranslation("R&D Only");
                    nr.ACTIVE = "Y";
                    nr.LAST_UPDATED = DateTime.Now;
                    mDisplayLevelsDS.LOOKUP_LEVEL.Rows.Add(nr);
                }
            }
            else
            {
                if (rows.Length != 0)
                {
                    rows[0].Delete();
                }

                cab.EnablePrivlidgedMode(false);
            }

            // The popup path needs a Control sender, so only real bar clicks on a parent item
            // reach it. It shows a borderless form at the item listing the parent's children.
            if (sender is Control && cab.ParentItem != null && (cab.ParentItem.Length > 0) && e != null)
            {
                Control obj = (Control) sender;
                
                Form frm = new Form();
                frm.Text = "";
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.WindowState = FormWindowState.Normal;
                frm.StartPosition = FormStartPosition.Manual;

                if (e == null)
                {
                    return;
                }

                // The popup is placed 12 pixels right and 23 down from the item's top-left,
                // converted to screen coordinates.
                frm.Location = obj.PointToScreen(new Point(e.Item.UIElement.Rect.Left + 12, e.Item.UIElement.Rect.Top + 23));

                UltraExplorerBar ueb4 = new UltraExplorerBar();
                frm.Controls.Add(ueb4);

                ueb4.Groups.Add("");

                EventHelper.RegisterEvent(ueb4, "ItemClick", new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(ueb_ItemClick));

                
                ueb4.GroupSettings.HeaderVisible = Infragistics.Win.DefaultableBoolean.False;
                ueb4.Groups[0].ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
                ueb4.Groups[0].ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.Disabled;
                ueb4.Groups[0].ItemSettings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.Disabled;

                // Each child item carries its content area and its own "<AccessibleName>.Open"
                // key, so ueb_ItemClick still runs the permission check.
                foreach (ContentAreaBase cabChild in ContentAreaBase.GetAllContentAreas(cab.ParentItem))
                {
                    UltraExplorerBarItem child = ueb4.Groups[0].Items.Add(cabChild.DisplayName, cabChild.DisplayName);
                    child.Tag = cabChild;
                    child.Settings.Tag = cabChild.AccessibleName + ".Open";
                    child.Settings.AppearancesSmall.Appearance.Image = cabChild.IconImage;
                }


                ueb4.Groups[0].Text = "";
                ueb4.ShowDefaultContextMenu = false;


                // Height is 25 per item less 4; for example, 3 children give 71. The form is 34
                // narrower than the bar and the bar sits at (-17, -17), so 17 pixels are cut from
                // each side and from the top.
                frm.Size = new Size(ueb4.Width -34, (ueb4.Groups[0].Items.Count * 25) - 4);
                ueb4.Location = new Point(-17, -17);
                frm.AutoScroll = false;

                frm.Show();
                frm.BringToFront();

                // The popup closes itself on Deactivate via frm_Deactivate.
                EventHelper.RegisterEvent(frm, "Deactivate", new EventHandler(frm_Deactivate));
                ueb4.ActiveItem = ueb4.Groups[0].Items[0];

            }
            else
            {

                // Tab path: the grid is cleared and tab 0 is shown with the content area's icon
                // while the screen is laid out.
                propertyGrid1.SelectedObject = null;

                ultraTabControl1.SuspendLayout();


                try
                {
                    this.ultraTabControl1.Tabs[0].Visible = true;
                    this.ultraTabControl1.Tabs[0].Appearance.Image = cab.IconImage;

                    FormatScreenLayout(cab);

                    // Content areas not hosted in the solution explorer open a new instance. An
                    // existing tab keyed "DisplayName - translated Suffix" is reused if
                    // SwitchToTab finds one; otherwise a tab is added, and tab 0 is hidden again.
                    if (!cab.ShowInSolutionExplorer)
                    {


                        ContentAreaBase nCab = cab.Open(cab.DisplayName);

                        string TabKeyName = cab.DisplayName + " - " + GUIIntercept.ApplyTranslation(nCab.Suffix, true);
                        if (!SwitchToTab(TabKeyName))
                        {
                            AddTabForControl(cab.DisplayName, nCab, false);
                        }
                        this.ultraTabControl1.Tabs[0].Visible = false;

                    }
                    else
                    {
                        // Solution-explorer content areas stay on tab 0 and hide the close menu
                        // item.
                        closeToolStripMenuItem2.Visible = false;
                    }


                    // Panes fly in unless the first dock area is a fill pane.
                    if (this.ultraDockManager1.DockAreas.Count > 0)
                    {
                        if (!this.ultraDockManager1.DockAreas[0].IsFillPane)
                        {
                            ultraDockManager1.FlyIn(false);
                        }
                    }

                }
                finally
                {
                    this.ultraTabControl1.ResumeLayout();
                   
                    if (e != null)
                    {
                        if (e.Item != null) 
                        {
                            if (e.Item.Key != null) 
                            {
                                // Opening the "Lookups" item resets the level box to 0 and then to
                                // FindFirstLookupLevel's result.
                                if (e.Item.Key == "Lookups") 
                                {
                                    this.cbxShowLevel.SelectedValue = 0;
                                    this.cbxShowLevel.SelectedValue = FindFirstLookupLevel();
                                }
                            }
                        }
                    }

                    // Security is reapplied to the current context whenever this handler finishes,
                    // even after an exception.
                    if (curContext != null)
                    {
                        if (!curContext.IsDisposed)
                        {
                            AuthorizationManager.ApplySecurity(curContext);//make sure that the screen currently open follows security as well
                        }
                    }
                }
            }
        }

        private void frm_Deactivate(object sender, EventArgs e)
        {
            Form f = (Form)sender;
            f.Close();
        }

        /// <summary>
        /// Closes the popup holding the clicked bar, then reruns the main handler with a null
        /// sender. That way the tab path is taken instead of another popup.
        /// </summary>
        private void ueb_ItemClick(object sender, ItemEventArgs e)
        {
            Control obj = (Control)sender;
            obj.FindForm().Close();

            ultraExplorerBar2_ItemClick(null, new ItemEventArgs(e.Item));
        }
        /// <summary>
        /// When the stored context is shown in the solution explorer, returns the solution
        /// explorer's current content area instead. Otherwise returns the stored value, which may
        /// be null.
        /// </summary>
        public ContentAreaBase curContext
        {
            get
            {
                if (this.mCurContext != null)
                    if (this.mCurContext.ShowInSolutionExplorer)
                        return this.solutionExplorer1.GetCurrentCab();

                return this.mCurContext;

            }
            set { this.mCurContext = value; }

        }

    }
}
