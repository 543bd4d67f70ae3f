/*
 * Handles menu, toolbar and search-box events of the designer's main window. These toggle how many
 * properties the grid shows, copy one control's field mapping and paste it onto another, revert a
 * configuration file to a chosen history entry, and filter explorer-bar items by typed text. The
 * copy and paste handlers share the keyValues field, so paste does nothing until a copy has run.
 * Testing in RIS rebuilds DataWindow.dll, copies it to the client-side folder, then recompiles a
 * copy of the build directory with versioned namespaces through LoadCodeForTesting. Switching tabs
 * detaches the old tab's design surface from the shared control array before attaching the new
 * one.
 */
#region Using

using System;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.DialogForms;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.Host;
using Velneto.RISr2.DataWindow.FormDesigner.ToolWindows;
using Velneto.RISr2.DataWindow.FormDesigner.Toolbox;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.r2Common;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.UI.Utils;
using Velneto.RISr2.Logging;
using Microsoft.CSharp;
using log4net;
using Velneto.RISr2.Datastore.WebReference;
using System.CodeDom.Compiler;
using CustomTypDescriptor = Velneto.RISr2.r2Common.Controls.CustomTypDescriptor;

#endregion


namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
    public partial class MainShell : System.Windows.Forms.Form
    {
        #region PrivateEvents
        private void rdbDisplayLevel_CheckedChanged(object sender, EventArgs e)
        {
            Logger.Log(101812);

            // Setting Checked to false further down raises this event again; the Text is blanked
            // first, so that nested call returns here instead of toggling the level twice.
            if (this.rdbDisplayLevel.Text.Length == 0) return;
            this.rdbDisplayLevel.Text = "";

            String nextDisplat = "More";

            // An empty or "basic" level switches to the minimum view and labels the button "More";
            // any other level switches to basic and labels it "Less".
            if (CustomTypDescriptor.PropertyGridDisplayLevel.GetLevel().Length == 0 ||
                CustomTypDescriptor.PropertyGridDisplayLevel.GetLevel().Equals("basic"))
            {
                CustomTypDescriptor.PropertyGridDisplayLevel.ShowMin();
            }
            else
            {
                nextDisplat = "Less";
                CustomTypDescriptor.PropertyGridDisplayLevel.ShowBasic();
            }

            rdbDisplayLevel.Checked = false;
            // Tag holds a format string whose {0} receives "More" or "Less"; the result is passed
            // through translation before being shown.
            rdbDisplayLevel.Text = GUIIntercept.ApplyTranslation(String.Format(rdbDisplayLevel.Tag.ToString(), nextDisplat)); 
        }

        private void showAllPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101814);
            CustomTypDescriptor.PropertyGridDisplayLevel.ShowRaw();
            // After the raw level is set, the next toggle click finds a level that is neither
            // empty nor "basic", so it goes to ShowBasic.
            rdbDisplayLevel.Text = string.Format(this.rdbDisplayLevel.Tag.ToString(),"Less");
        }

        private void copyMappingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101815);
            Velneto.RISr2.DataWindow.DataWindowBase.DataWindow dw = this.Toolbox.DesignerHost.RootComponent as Velneto.RISr2.DataWindow.DataWindowBase.DataWindow;
            System.Windows.Forms.Control c = propertyGrid1.SelectedObject as System.Windows.Forms.Control;
            // The selected control's mapping keys and values are kept in keyValues until a paste
            // uses them; the designer root is cast to DataWindow.
            keyValues = dw.fieldInfoProvider.GetKeysValuesByControl(c);
        }

        private void pasteMappingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101816);
            if (keyValues == null)
                return;
            Velneto.RISr2.DataWindow.DataWindowBase.DataWindow dw = this.Toolbox.DesignerHost.RootComponent as Velneto.RISr2.DataWindow.DataWindowBase.DataWindow;
            System.Windows.Forms.Control c = propertyGrid1.SelectedObject as System.Windows.Forms.Control;
            // The stored mapping is written onto the currently selected control, with a
            // single-entry array naming "LinkedTo" passed as the third argument.
            dw.fieldInfoProvider.SetKeysValuesByControl(keyValues, c, new string[] { "LinkedTo" });
            MarkChangeOnSelectedTab();
            // Assigning the same control again makes the grid reload its properties, so the pasted
            // values show at once.
            propertyGrid1.SelectedObject = c;
        }
        #endregion

        #region public event
        /// <summary>
        /// p is the bare DW name; DW_SUFFIX is appended, and DW_PREFIX is added in front when the
        /// result does not end with "dws.xml". The dialog title keeps the bare name.
        /// </summary>
        internal void RevertFileHistory(String p)
        {
            Logger.Log(101817, "String: " + p);
            string name = p;
            p += DW_SUFFIX;
            if (!p.EndsWith("dws.xml")) //it is a root, it must have a prefix, if it doesn't then it should
            {
                p = DW_PREFIX + p;
            }
            FileHistory myFileHistory = new FileHistory();
            myFileHistory.filename = p;
            myFileHistory.filetitle = name;

            if(myFileHistory.ShowDialog() == DialogResult.OK)
            {
                // The server-side lock must be granted before the file is touched; otherwise only
                // the "locked" message is shown.
                if(((ServiceWse)RISDataStore.getInstance()).lockConfigurationFile(myFileHistory.filename))
                {
                    // Every open window must close first; if one refuses, the revert stops before
                    // anything is written.
                    if (!CloseAll())
                    {
                        MessageBoxCS.Show("Operation was canceled. All windows must be closed to guarantee a successful revert.");
                        return;
                    }

                    // Attributes are reset to Normal so WriteAllBytes can overwrite a read-only
                    // file.
                    File.SetAttributes(myFileHistory.filename, FileAttributes.Normal);

                    // When the dialog returns no data, the file stays as it was, but the solution
                    // explorer is still refreshed.
                    if (myFileHistory.data != null)
                    {
                        File.WriteAllBytes(myFileHistory.filename, myFileHistory.data);
                    }

                    File.SetAttributes(myFileHistory.filename, FileAttributes.Normal);
                    RefreshSolutionExplorer(curContext);
                }
                else
                {
                    MessageBoxCS.Show("File is already locked by another user.", "File Locked!");
                }
            }
        }
        #endregion

        #region Private Events
        private void unitTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101818);
            for (int i = 0; i < 1; i++)
            {
                foreach (ContentAreaBase cab in ContentAreaBase.GetAllContentAreas())
                {
                    // Each content area returned by GetAllContentAreas runs its own UnitTest in
                    // turn.
                    cab.UnitTest();
                }
            }
            MessageBoxCS.Show("Unit Test Finished");
        }

        private void aboutToolStripMenuItem_DoubleClick(object sender, MouseEventArgs e)
        {
            Logger.Log(101819);
            // A right click on About flips the visibility of the unit-test and auto-expand menu
            // items.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                unitTestToolStripMenuItem.Visible = !unitTestToolStripMenuItem.Visible;
                autoExpandToolStripMenuItem.Visible = !autoExpandToolStripMenuItem.Visible;
            }
        }

        /// <summary>
        /// The order matters: the outgoing tab's HostControl removes its surface from the shared
        /// array before the incoming one adds its own. Both steps only act when the tab's first
        /// child control is a HostControl.
        /// </summary>
        private void ContentAreaChangingBadInfigisticsBugFix(object sender, SelectedTabChangingEventArgs e)
        {
            //clean up old contentarea, it needs to un-setup it's static lists
            if (ultraTabControl1.SelectedTab != null)
            {
                if (ultraTabControl1.SelectedTab.TabPage.Controls.Count > 0)
                {
                    if (ultraTabControl1.SelectedTab.TabPage.Controls[0] is HostControl)
                    {
                        HostControl oldHC = ultraTabControl1.SelectedTab.TabPage.Controls[0] as HostControl;
                        oldHC.RemoveSurfaceFromControlArray();
                    }
                }
            }
            //We need to setup the new host
            if (e.Tab != null && e.Tab.TabPage.Controls.Count > 0)
            {
                if (e.Tab.TabPage.Controls[0] is HostControl)
                {
                    HostControl newHC = e.Tab.TabPage.Controls[0] as HostControl;
                    newHC.AddSurfaceToControlArray();
                }
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void dwSearchToolMenuItem_Click(object sender, EventArgs e)
        {
            // The working directory is set before the search dialog opens.
            Program.SetCorrectWorkingDir();
            DWSearchToolDialog d = new DWSearchToolDialog();
            d.ShowDialog();
        }

        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101820);
            // LogoutClicked is raised with null sender and args, and only when something is
            // subscribed.
            if (this.LogoutClicked != null)
            {
                LogoutClicked(null, null);
            }
        }

        private void testInRISToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101821);
            // Relative names such as "DataWindow.dll" below resolve against the working directory
            // set here.
            Program.SetCorrectWorkingDir();

            // The current DLL timestamp is recorded, or stays 0 if no DLL exists yet; in that case
            // a build is triggered at once.
            long lastWriteCstnew = 0;
            if(File.Exists("DataWindow.dll"))
            {
                lastWriteCstnew = File.GetLastWriteTime("DataWindow.dll").Ticks;
            }
            else
            {
                buildToolStripMenuItem.PerformClick();
            }

            // If no DLL exists even after building, nothing is tested.
            if (!File.Exists("DataWindow.dll"))
                return;
            // The DLL is copied to a temp name, the original is removed, and the copy is moved
            // back. If Delete throws, the original is renamed to "delme.dll" plus the current
            // ticks, so the name is free either way.
            File.Copy("DataWindow.dll", "tmpCopyForTestInRisStep1.dll", true);

            try
            {
                File.Delete("DataWindow.dll");
            }
            catch
            {
                File.Move("DataWindow.dll", "delme.dll" + DateTime.Now.Ticks.ToString());
            }

            File.Move("tmpCopyForTestInRisStep1.dll", "DataWindow.dll");

            
            // This second build writes into the freshly placed DataWindow.dll.
            buildToolStripMenuItem.PerformClick();


            try
            {
                if (File.GetLastWriteTime("DataWindow.dll").Ticks == lastWriteCstnew && CachableDWContainer.UsingTestDLL)
                {
                }

                if (File.Exists("DataWindow.dll"))
                {
                    string lIRISRoot = FolderHelper.getRISDirectoryPath(FolderHelper.RISFolders.CLIENTSIDE);
                    // The built DLL replaces any existing DataWindowNew.dll under the client-side
                    // r2-dw-data folder.
                    string lIRISRmbuildDir = lIRISRoot + "\\r2-dw-data\\DataWindowNew.dll";
                    if (File.Exists(lIRISRmbuildDir))
                    {
                        File.Delete(lIRISRmbuildDir);
                    }
                    File.Copy("DataWindow.dll", lIRISRmbuildDir);
                }

                try
                {
                    // The next version number is used for the namespaces. The finally block bumps
                    // TestVer even if loading throws, so a retry gets a fresh number: TestVer 3
                    // compiles namespaces as v4 and leaves TestVer at 4.
                    this.LoadCodeForTesting(TestingDWVersion.TestVer + 1);
                    CachableDWContainer.UsingTestDLL = true;
                    CachableDWContainer.ClearDWCache();
                }
                finally
                {
                    TestingDWVersion.TestVer += 1;
                }

            }
            finally
            {
                // A null sender marks a programmatic call; otherwise the first open form whose
                // type name contains "RISShellView" is brought to the front.
                if (sender != null)//check for not a call coming from another program (like unit test) 
                    foreach (Form frmg in System.Windows.Forms.Application.OpenForms)
                    {
                        if (frmg.GetType().Name.Contains("RISShellView"))
                        {
                            frmg.BringToFront();
                            break;
                        }
                    }
            }

        }

        /// <summary>
        /// p is the version number written into every DataWindow namespace of the test copy.
        /// </summary>
        private void LoadCodeForTesting(int p)
        {
            try
            {
                // The sibling "test" folder is cleared; if deletion fails, it is renamed aside to
                // "failedToDelete" plus ticks.
                if (Directory.Exists(MainShell.BUILD_DIR_RESOLVED + "\\..\\test\\"))
                {
                    Directory.Delete(MainShell.BUILD_DIR_RESOLVED + "\\..\\test\\", true);
                }
            }
            catch
            {
                if (Directory.Exists(MainShell.BUILD_DIR_RESOLVED + "\\..\\test\\"))
                {
                    Directory.Move(MainShell.BUILD_DIR_RESOLVED + "\\..\\test\\", MainShell.BUILD_DIR_RESOLVED + "\\..\\failedToDelete" + DateTime.Now.Ticks.ToString());
                }
            }

            try
            {
                // The nested "test" folder is cleared the same way; if both deleting and renaming
                // fail, the method returns without compiling.
                if (Directory.Exists(MainShell.BUILD_DIR_RESOLVED + "\\test\\"))
                {
                    Directory.Delete(MainShell.BUILD_DIR_RESOLVED + "\\test\\", true);
                }
            }
            catch
            {
                try
                {
                    if (Directory.Exists(MainShell.BUILD_DIR_RESOLVED + "\\test\\"))
                    {
                        Directory.Move(MainShell.BUILD_DIR_RESOLVED + "\\test\\", MainShell.BUILD_DIR_RESOLVED + "\\..\\failedToDeleteB" + DateTime.Now.Ticks.ToString());
                    }
                }
                catch
                {
                    return;
                }
            }

            //now we copy the .cs to here, we need to change the namespace and compile
            UtilsLib.copyDirectory(MainShell.BUILD_DIR_RESOLVED, MainShell.BUILD_DIR_RESOLVED + "\\..\\test\\");
            // The copy goes to a folder outside the build directory and is only then moved inside
            // it as "test".
            Directory.Move(MainShell.BUILD_DIR_RESOLVED + "\\..\\test\\", MainShell.BUILD_DIR_RESOLVED + "\\test\\");

            foreach (String fl in Directory.GetFiles(MainShell.BUILD_DIR_RESOLVED + "\\test\\", "*.cs"))
            {
                String content = File.ReadAllText(fl);
                // Only namespaces starting "DataWindow." change: with p = 4, "namespace
                // DataWindow.Forms" becomes "namespace DataWindow.v4.Forms".
                content = content.Replace("namespace DataWindow.", "namespace DataWindow.v" + p.ToString() + ".");
                File.WriteAllText(fl, content);
            }

            this.DoCodeCompile(true);
        }

        private void viewToolStripMenuItem1_DropDownOpening(object sender, EventArgs e)
        {
                       
        }

        private void showNavigationMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101822);
            // The menu text picks the action: text starting with "Show" pins the navigation dock
            // area, moves focus backward, and starts a 200 ms timer that tabs into the pane.
            if (showNavigationMenuToolStripMenuItem.Text.StartsWith("Show"))
            {
                ultraDockManager1.DockAreas[0].Pin();
                this.SelectNextControl(this, false, true, true, true);
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                t.Enabled = true;
                t.Interval = 200;
                t.Tick += new EventHandler(tmr_tabIntoNav);
            }
            else
            {
                // Otherwise the area is unpinned, and any pane that is flown out is flown back in.
                ultraDockManager1.DockAreas[0].Unpin();
                if (ultraDockManager1.FlyoutPane != null)
                {
                    ultraDockManager1.FlyIn(true);
                }
            }
        }

        void tmr_tabIntoNav(object sender, EventArgs e)
        {
            // While Ctrl is held, the timer is left running and retries every 200 ms; once Ctrl is
            // released it disposes itself and sends a single Tab.
            if (Keyboard.IsKeyPressed(Keyboard.VirtualKeyStates.VK_CONTROL))
                return;

            System.Windows.Forms.Timer t = (System.Windows.Forms.Timer)sender;
            t.Dispose();
            System.Windows.Forms.SendKeys.Send("{TAB}");
        }

        private void editToolStripMenuItem_DropDownOpening_1(object sender, EventArgs e)
        {
            // The first non-null image is kept in Tag, so it can be restored after being cleared.
            if (tabEditorToolStripMenuItem.Image != null)
                tabEditorToolStripMenuItem.Tag = tabEditorToolStripMenuItem.Image;

            // The item shows its stored image only while TabOrderEitor is true.
            if (TabOrderEitor)
            {
                tabEditorToolStripMenuItem.Image = (System.Drawing.Image)tabEditorToolStripMenuItem.Tag;
            }
            else
            {
                tabEditorToolStripMenuItem.Image = null;
            }
        }
        #endregion

        #region Solution Explorer

        private void btnShowLevel_Click(object sender, EventArgs e)
        {
            if (curContext == null || solutionExplorer1 == null)
                return;
            // The level cycles 1→2→1, or 1→2→3→1 when all details are enabled; for example, 3 with
            // details enabled becomes 4 and wraps to 1.
            mLevelOfDetails++;
            if (!this.mShowAllDetailsEnabled && mLevelOfDetails > 2)
            {
                mLevelOfDetails = 1;
            }
            else if (mShowAllDetailsEnabled && mLevelOfDetails > 3)
            {
                mLevelOfDetails = 1;
            }
            // The label depends on the new level: 1 shows "Advanced", 2 shows "Basic" or "All"
            // when details are enabled, and 3 shows "Basic".
            if (mLevelOfDetails == 1)
            {
                btnShowLevel.Text = GUIIntercept.ApplyTranslation("Advanced", true);
            }
            else if (mLevelOfDetails == 2)
            {
                if (mShowAllDetailsEnabled == false)
                {
                    btnShowLevel.Text = GUIIntercept.ApplyTranslation("Basic", true);
                }
                else
                {
                    btnShowLevel.Text = GUIIntercept.ApplyTranslation("All", true);
                }
            }
            else if (mLevelOfDetails == 3)
            {
                btnShowLevel.Text = GUIIntercept.ApplyTranslation("Basic", true);
            }
            solutionExplorer1.Show(curContext, mLevelOfDetails);
        }

        private void ultraExplorerBar2_ItemClick_1(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {

        }

        private void resaveAllDWFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(MessageBoxCS.Show("This will open and save every DW. Do you want to proceed?", "Vue RIS", MessageBoxButtons.YesNo)==DialogResult.No)
            {
                return;
            }

            // Only after a Yes answer does a new HostControl open and resave every DW.
            HostControl hc = new HostControl();
            hc.ResaveAll();
        }

        private void cbxShowLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (curContext == null || solutionExplorer1 == null)
                return;
            decimal level;
            level = 0;
            // A null selection does nothing; a value that does not parse as a decimal throws,
            // because it points to bad DISPLAYLEVELS lookup data.
            if (((System.Windows.Forms.ComboBox)sender).SelectedValue != null)
            {
                if (decimal.TryParse(((System.Windows.Forms.ComboBox)sender).SelectedValue.ToString(), out level))
                {
                    solutionExplorer1.Show(curContext, level);
                }
                else
                {
                    throw new Exception("Bad DISPLAYLEVELS Lookup Config!");
                }
            }
        }

        private void uteSearchBar_Enter(object sender, EventArgs e)
        {
            // The grey placeholder is cleared on entry so typing starts from empty text in black.
            if (uteSearchBar.Text == "Search...  (Ctrl+F)")
            {
                uteSearchBar.Text = string.Empty;
                uteSearchBar.Appearance.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void uteSearchBar_Leave(object sender, EventArgs e)
        {
            // Leaving with empty text puts the placeholder back in dim grey.
            if (uteSearchBar.Text == string.Empty)
            {
                uteSearchBar.Text = "Search...  (Ctrl+F)";
                uteSearchBar.Appearance.ForeColor = System.Drawing.Color.DimGray;
            }
        }

        private void btnX_MouseClick(object sender, EventArgs e)
        {
            this.uteSearchBar.Text = string.Empty;
            this.uteSearchBar.Focus();
            // The filter is rerun with null key args after clearing, so every permitted item
            // becomes visible again.
            this.uteSearchBar_KeyUp_1(this, null);
        }

        private void uteSearchBar_KeyUp_1(object sender, KeyEventArgs e)
        {
            this.ultraExplorerBar2.SuspendLayout();
            foreach (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup group in ultraExplorerBar2.Groups)
            {
                int items = 0;

                foreach (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem item in group.Items)
                {   
    
                    // Matching is a case-insensitive substring test, and the item must also be
                    // permitted. Each item's text must be a key in dicHavePermissionForItem, or
                    // the indexer throws KeyNotFoundException.
                    if (item.Text.ToLower().Contains(this.uteSearchBar.Text.ToLower()) && dicHavePermissionForItem[item.Text])
                    {
                        item.Visible = true;
                        items++;
                    }
                    else
                    {
                        item.Visible = false;
                    }
                }

                // A group stays visible only if at least one of its items matched.
                group.Visible = items > 0;
            }


            // The clear button in the box shows only while some text is typed.
            if (this.uteSearchBar.Text.Length > 0)
            {
                this.uteSearchBar.ButtonsRight["btnX"].Visible = true;
            }
            else
            {
                this.uteSearchBar.ButtonsRight["btnX"].Visible = false;
            }
            this.ultraExplorerBar2.ResumeLayout();
        }

        private void MainShell_KeyDown_1(object sender, KeyEventArgs e)
        {
            // Ctrl+F moves focus to the search box, where the Enter handler clears the
            // placeholder.
            if (e.Control && e.KeyCode == Keys.F)
            {
                this.uteSearchBar.Focus();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            Logger.Log(101823);
            // Any exception from unhooking the global key interception is swallowed, so components
            // and the base form are still disposed.
            try
            {
                InterceptKeys.GlobalKeyPress -= new KeyEventHandler(InterceptKeys_GlobalKeyPress);
                InterceptKeys.DisposeHook();
            }
            catch (Exception) { }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
