using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win.UltraWinTabControl;
using System.Windows.Forms.Design;
using System.Resources;
using System.Reflection;
using System.Drawing;
using System.IO;
using Velneto.RISr2.ControlHandler;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.Host;
using Velneto.RISr2.DataWindow.FormDesigner.ExtendedUI;
using Velneto.RISr2.DataWindow.FormDesigner.PropertyEditors;
using Velneto.RISr2.DataWindow.FormDesigner.Toolbox;
using Velneto.RISr2.DataWindow.FormDesigner.TabOrderEditor;
using Velneto.RISr2.DataWindow.FormDesigner.SQLDesign;
using Velneto.RISr2.DataWindow.FormDesigner.DataLayer;
using Velneto.RISr2.DataWindow.FormDesigner.DesignUtils;
using Velneto.RISr2.DataWindow.FormDesigner.DataWindows;
using Velneto.RISr2.DataWindow.FormDesigner.InformationProcessor;
using Velneto.RISr2.DataWindow.FormDesigner.Menu;
using Velneto.RISr2.DataWindow.FormDesigner.RuleBuildPanel;
using Velneto.RISr2.DataWindow.FormDesigner.EngineLayer.Actions;
using Velneto.RISr2.DataWindow.FormDesigner.EngineLayer.Rules;
using Velneto.RISr2.DataWindow.FormDesigner.EngineLayer.Combatants;
using Velneto.RISr2.DataWindow.FormDesigner.EngineLayer.Conditions;
using Velneto.RISr2.DataWindow.FormDesigner.EngineLayer.Events;
using Velneto.RISr2.DataWindow.FormDesigner.EngineLayer.Managers;
using Velneto.RISr2.DataWindow.FormDesigner.EngineLayer.Resolvers;
using Velneto.RISr2.DataWindow.FormDesigner.EngineLayer.LookupTables;
using Velneto.RISr2.DataWindow.FormDesigner.EngineLayer.Parsing;
using Velneto.RISr2.DataWindow.FormDesigner.Helper.VisualEventHandling;
using CacheImplementation;
using System.Xml.Serialization;
using Velneto.RISr2.CSEngine;
using Velneto.RISr2.DynamicSearch.CSharp.Implementation;
using Infragistics.Shared;
using Owf.Controls;
using Infragistics.Win.AppStyling.Runtime;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.Configuration;
using Velneto.RISr2.Logging;
using Velneto.RISr2.UI.Utils;
using Font = System.Drawing.Font;
using Velneto.RISr2.Datastore.Velneto.RISr2.Datastore;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;


namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
    /// <summary>
    /// Summary description for MainShell.
    /// </summary>
    public partial class MainShell : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reverts the working directory to the database state while keeping local edits: data
        /// window files are copied to .\tmp first, reverted, then changed files are copied back
        /// unless listed in filesNotToSubmit (matched by file name only).
        /// </summary>
        private void SyncNotInList(List<String> filesNotToSubmit, bool preload = true)
        {
            // A backup is taken before anything is deleted, since the tmp directory and working
            // files are overwritten below.
            Backup("ActionSync");

            Program.SetCorrectWorkingDir();

            long suffix = DateTime.Now.Ticks;

            // clear out the existing tmp directory
            Directory.CreateDirectory(".\\tmp\\");
            // Files are set to Normal first because Directory.Delete fails on read-only files.
            foreach (String p in Directory.GetFiles(".\\tmp\\", "*"))
            {
                File.SetAttributes(p, FileAttributes.Normal);
            }
            Directory.Delete(".\\tmp\\", true);
            Directory.CreateDirectory(".\\tmp\\");

            // move any changed files into the temporary directory (they might get kept...)
            foreach (String p in GetAllDataWindowFiles("."))
            {
                // The original timestamps and attributes are carried over to the copy, because the
                // restore step below decides whether to keep a file from its attributes.
                DateTime dt = File.GetLastWriteTime(p);
                FileAttributes fa = File.GetAttributes(p);
                File.Copy(p, ".\\tmp\\" + p);
                // Attributes are cleared before setting times, since the times cannot be written
                // on a read-only file, then restored afterwards.
                File.SetAttributes(".\\tmp\\" + p, FileAttributes.Normal);
                File.SetLastWriteTime(".\\tmp\\" + p, dt);
                File.SetLastAccessTime(".\\tmp\\" + p, dt);
                File.SetCreationTime(".\\tmp\\" + p, dt);
                File.SetAttributes(".\\tmp\\" + p, fa);
            }

            // clear any changes in the working directory
            revertChangesToolStripMenuItem_Click(null, null);

            // add back exceptions
            foreach (String p in GetAllDataWindowFiles(".\\tmp\\"))
            {
                // The built assembly is never copied back; it is regenerated by the build at the
                // end.
                if(p.EndsWith("DataWindow.dll"))
                    continue;

                if (filesNotToSubmit != null && filesNotToSubmit.Contains(Path.GetFileName(p)))
                    continue;

                String workingPath = ".\\" + Path.GetFileName(p);
                DateTime dt = File.GetLastWriteTime(p);
                FileAttributes fa = File.GetAttributes(p);
                bool keepFileChanges = false;

                if (File.Exists(workingPath))
                {
                    // Identical content only gets its original timestamps and attributes back, so
                    // an unchanged file keeps looking unchanged.
                    if (File.ReadAllText(p).Equals(File.ReadAllText(workingPath)))
                    {
                        FileAttributes fa2 = File.GetAttributes(p);
                        File.SetAttributes(workingPath, FileAttributes.Normal);
                        File.SetLastWriteTime(workingPath, dt);
                        File.SetLastAccessTime(workingPath, dt);
                        File.SetAttributes(workingPath, fa2);
                    }
                    else
                    {
                        // Differing content is kept only if the saved copy was not read-only
                        // (Normal or Archive set); a read-only file is taken as not locally edited
                        // and the database version wins.
                        if ((fa & FileAttributes.Normal) == FileAttributes.Normal ||
                            (fa & FileAttributes.Archive) == FileAttributes.Archive)
                        {
                            keepFileChanges = true;
                        }
                    }
                }
                else // if the file does not exist in the working directory, keep it when it was changed
                {
                    // A file absent after the revert is kept only if its Archive flag shows it was
                    // written locally.
                    if ((fa & FileAttributes.Archive) == FileAttributes.Archive)
                    {
                        keepFileChanges = true;
                    }
                }

                if (keepFileChanges)
                {
                    // The reverted file may be read-only, so it is made writable and deleted
                    // before the copy.
                    if (File.Exists(workingPath))
                    {
                        File.SetAttributes(workingPath, FileAttributes.Normal);
                        File.Delete(workingPath);
                    }

                    File.Copy(p, workingPath, true);
                    Console.WriteLine("keeping file changes for: " + p);

                    // Attributes are put back before the times so the saved read-only state and
                    // timestamps both survive.
                    File.SetAttributes(workingPath, fa);
                    File.SetCreationTime(workingPath, dt);
                    File.SetLastAccessTime(workingPath, dt);
                    File.SetLastWriteTime(workingPath, dt);
                }
            }

            RefreshSolutionExplorer(curContext);

            // preload=false skips the rebuild so a caller can run further steps first.
            if (preload)
                buildToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Returns a detached copy of the first row whose NAME matches p, or null when none
        /// matches; constraints are cleared on the new table so LoadDataRow accepts the row alone.
        /// </summary>
        private Velneto.RISr2.Datastore.WebReference.ConfigurationFileList.CONFIGURATION_FILERow GetConfigurationFileListRow(String p, Velneto.RISr2.Datastore.WebReference.ConfigurationFileList cfgList)
        {
            DataRow[] rows = cfgList.CONFIGURATION_FILE.Select(cfgList.CONFIGURATION_FILE.NAMEColumn.ColumnName + " = '" + UtilsLib.EscapeChars(p) + "'");

            if (rows == null || rows.Length == 0)
            {
                return null;
            }

            Velneto.RISr2.Datastore.WebReference.ConfigurationFileList c = new Velneto.RISr2.Datastore.WebReference.ConfigurationFileList();
            c.CONFIGURATION_FILE.Constraints.Clear();
            c.CONFIGURATION_FILE.LoadDataRow(rows[0].ItemArray, true);
            return c.CONFIGURATION_FILE[0];
        }

        private void saveToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void closeToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            CloseTab();
        }

        /// <summary>
        /// Counterpart to SyncNotInList that copies the listed files back from .\tmp; unlike it,
        /// restored files are stamped with the current time.
        /// </summary>
        private void RestoreFromTmp(List<string> notSubmittedFiles)
        {
            Backup("ActionRestore");

            Program.SetCorrectWorkingDir();

            Datastore.WebReference.ConfigurationFileList cfgList = RISDataStore.getInstance().getConfigurationFileList(SimpleCache.FileSchema);

            // add back exceptions
            foreach (String p in notSubmittedFiles)
            {
                String tmpPath = ".\\tmp\\" + p;
                String workingPath = ".\\" + Path.GetFileName(p);

                DateTime dt = File.GetLastWriteTime(p);
                // Attributes come from the tmp copy, since that holds the state captured before
                // the revert.
                FileAttributes fa = File.GetAttributes(tmpPath);
                bool keepFileChanges = false;

                if (File.Exists(workingPath))
                {
                    if (File.ReadAllText(tmpPath).Equals(File.ReadAllText(workingPath)))
                    {
                        FileAttributes fa2 = File.GetAttributes(p);
                        File.SetAttributes(workingPath, FileAttributes.Normal);
                        File.SetLastWriteTime(workingPath, DateTime.Now);
                        File.SetLastAccessTime(workingPath, DateTime.Now);
                        File.SetAttributes(workingPath, fa2);
                    }
                    else
                    {
                        if ((fa & FileAttributes.Normal) == FileAttributes.Normal ||
                            (fa & FileAttributes.Archive) == FileAttributes.Archive)
                        {
                            keepFileChanges = true;
                        }
                    }
                }
                else // if the file does not exist in the working directory, keep it when it was changed
                {
                    if ((fa & FileAttributes.Archive) == FileAttributes.Archive)
                    {
                        keepFileChanges = true;
                    }
                }

                if (keepFileChanges)
                {
                    if (File.Exists(workingPath))
                    {
                        File.SetAttributes(workingPath, FileAttributes.Normal);
                        File.Delete(workingPath);
                    }

                    File.Copy(tmpPath, workingPath, true);
                    Console.WriteLine("keeping file changes for: " + tmpPath);

                    File.SetAttributes(workingPath, fa);
                    File.SetCreationTime(workingPath, dt);
                    File.SetLastWriteTime(workingPath, DateTime.Now);
                    File.SetLastAccessTime(workingPath, DateTime.Now);
                }
            }

            RefreshSolutionExplorer(curContext);
            buildToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Collects the content areas from this window and the other shell; when this is the second
        /// shell, the other is the main instance. Tab 0 is skipped in both.
        /// </summary>
        public List<ContentAreaBase> GetTabCabs()
        {
            MainShell ms = GetSecondShell();
            if (ms == this)
                ms = FindInstance(null);
            List<ContentAreaBase> tabList = new List<ContentAreaBase>();
            foreach (UltraTab curTab in ultraTabControl1.Tabs)
            {
                // the first tab is not a regular content area
                if (curTab == null || curTab.Index == 0)
                    continue;

                ContentAreaBase curHc = curTab.Tag as ContentAreaBase;
                if (curHc != null)
                    tabList.Add(curHc);
            }

            if (ms != null)
                foreach (UltraTab curTab in ms.ultraTabControl1.Tabs)
                {
                    // the first tab is not a regular content area
                    if (curTab == null || curTab.Index == 0)
                        continue;

                    ContentAreaBase curHc = curTab.Tag as ContentAreaBase;
                    if (curHc != null)
                        tabList.Add(curHc);
                }
            return tabList;
        }

        private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            ctxMenuDesignerSurface_Opening(null, null);
        }

        private void ctxMenuDesignerSurface_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(ultraTabControl1.SelectedTab == null)
                return;
            
            // Focus is moved to the tab control so menu commands act on the designer rather than
            // on another control.
            ActiveControl = ultraTabControl1;

            deleteToolStripMenuItem1.Visible = false;
            makeDynamicEnabledToolStripMenuItem.Visible = false;
            compairPropertiesToolStripMenuItem.Visible = false;
            resetTabOrdersToolStripMenuItem.Visible = false;
            copyMappingToolStripMenuItem.Visible = false;
            pasteMappingToolStripMenuItem.Visible = false;
            makeDynamicMenuItem.Visible = false;

            ContentAreaBase curHc = ultraTabControl1.SelectedTab.Tag as ContentAreaBase;

            if (curHc != null)
            {
                resetTabOrdersToolStripMenuItem.Visible = true;
                copyMappingToolStripMenuItem.Visible = true;
                pasteMappingToolStripMenuItem.Visible = true;

                tabEditorToolStripMenuItem.Visible = true;
                alignToolStripMenuItem.Visible = true;
                deleteToolStripMenuItem1.Visible = true;
                selectAllToolStripMenuItem.Visible = true;
                cutToolStripMenuItem.Visible = true;
                copyToolStripMenuItem.Visible = true;
                pasteToolStripMenuItem.Visible = true;
                copyToolStripMenuItem1.Visible = true;
                pasteToolStripMenuItem1.Visible = true;
                cutToolStripMenuItem1.Visible = true;

                // Non-designer content areas only offer save and close; every other item is
                // hidden.
                if (curHc is DWCHostControl || !(curHc is HostControl))
                {
                    foreach (ToolStripItem tsi in ctxMenuDesignerSurface.Items)
                    {
                        tsi.Visible = false;
                    }
                    saveToolStripMenuItem2.Visible = true;
                    closeToolStripMenuItem3.Visible = true;
                }
                else if (curHc is HostControl)
                {
                    if (propertyGrid1.SelectedObject != null)
                    {
                        resetTabOrdersToolStripMenuItem.Visible = true;
                        if (propertyGrid1.SelectedObjects.Length == 1)
                        {
                            if (!(propertyGrid1.SelectedObject is DataGrid))
                            {
                                copyMappingToolStripMenuItem.Visible = true;
                                pasteMappingToolStripMenuItem.Visible = true;
                            }
                        }
                    }

                    if (propertyGrid1.SelectedObject is CheckBox)
                    {
                        if (propertyGrid1.SelectedObjects.Length > 1)
                        {
                            makeDynamicEnabledToolStripMenuItem.Visible = true;
                            makeDynamicMenuItem.Visible = true;
                        }
                    }
                    else if (propertyGrid1.SelectedObjects.Length > 1)
                    {
                        // For a mixed selection the grouping items appear only when all items are
                        // controls and exactly one is a check box; a non-control or a second check
                        // box leaves them hidden.
                        bool firstCheckBox = false;
                        for (int i = 0; i < propertyGrid1.SelectedObjects.Length; i++)
                        {
                            if (!(propertyGrid1.SelectedObjects[i] is Control))
                                return;

                            if (propertyGrid1.SelectedObjects[i] is CheckBox)
                            {
                                if (firstCheckBox)
                                    return;
                                firstCheckBox = true;
                            }
                        }

                        if (firstCheckBox)
                        {
                            makeDynamicEnabledToolStripMenuItem.Visible = true;
                            makeDynamicMenuItem.Visible = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected controls into a new panel bound to the check box's mapping, so they
        /// are enabled by that check box.
        /// </summary>
        private void makeDynamicEnabledToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101795);
            bool savedIsPlusLabelSelected = ToolboxUIManagerVS.IsPlusLabelSelected;
            // Cleared for the duration so creating the panel is not treated as a toolbox
            // placement; restored in finally.
            ToolboxUIManagerVS.IsPlusLabelSelected = false;

            try
            {
                Control selectedControl = propertyGrid1.SelectedObject as Control;

                if (!(selectedControl is CheckBox))
                {
                    // check if one of the selected objects is a checkbox instead
                    foreach (Control c in propertyGrid1.SelectedObjects)
                    {
                        if (c is CheckBox)
                        {
                            selectedControl = c;
                            break;
                        }
                    }

                    if (selectedControl == null)
                        return;
                }

                List<Control> selectedCtrls = new List<Control>();

                foreach (object con in propertyGrid1.SelectedObjects)
                {
                    if (con == selectedControl)
                        continue;
                    if (con is Control)
                        selectedCtrls.Add(con as Control);
                }

                StringBuilder ctrlList = new StringBuilder();
                ctrlList.Append("Are you sure you want to make the following items 'Dynamicly Enabled', based on the '");
                ctrlList.Append(selectedControl.Name);
                ctrlList.Append("' check box?\r\n");
                foreach (Control c in selectedCtrls)
                {
                    ctrlList.Append("\t");
                    ctrlList.Append(c.Name);
                    ctrlList.Append("\r\n");
                }

                if (MessageBox.Show(ctrlList.ToString(), "Do you want to continue?", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;

                // Uses the first other selected control to find the data window; selectedCtrls
                // must be non-empty here.
                DataWindowBase.DataWindow dw = ControlHelper.FindParentDataWindow(selectedCtrls[0]);

                // The check box must have data set, table and field mapped, as the panel copies
                // that mapping.
                if (dw.fieldInfoProvider.GetDataSet(selectedControl) == null ||
                    dw.fieldInfoProvider.GetDataTable(selectedControl) == "" ||
                    dw.fieldInfoProvider.GetField(selectedControl) == "")
                {
                    string translatedMessageText =
                        GUIIntercept.ApplyTranslation("'{0}' must be completely mapped prior to making it 'Dynamically Enabled'");
                    MessageBoxCS.Show(string.Format(translatedMessageText, selectedControl.Name), false);
                    return;
                }

                IDesignerHost dh = CurrentDocumentsHostControl.DesignerHost;
                DesignerTransaction dt = dh.CreateTransaction();

                Panel dynamicEnablePanel = (Panel)dh.CreateComponent(typeof(Panel));
                int minX = int.MaxValue;
                int minY = int.MaxValue;
                int maxX = int.MinValue;
                int maxY = int.MinValue;

                foreach (Control c in selectedCtrls)
                {
                    if (c.Location.X < minX)
                        minX = c.Location.X;
                    if (c.Location.Y < minY)
                        minY = c.Location.Y;
                    if (c.Location.X + c.Width > maxX)
                        maxX = c.Location.X + c.Width;
                    if (c.Location.Y + c.Height > maxY)
                        maxY = c.Location.Y + c.Height;
                }

                // Panel bounds enclose all controls with a 1 px margin left and top; e.g. controls
                // spanning x 100..250 give a panel at x 99, width 154.
                dynamicEnablePanel.Location = new Point(minX - 1, minY - 1);
                dynamicEnablePanel.Size = new Size(maxX - minX + 4, maxY - minY + 2);
                selectedCtrls[0].Parent.Controls.Add(dynamicEnablePanel);

                // Actually create the checkbox panel
                foreach (Control c in selectedCtrls)
                {
                    c.Parent.Controls.Remove(c);
                    // Locations are rebased to the panel, keeping the 1 px offset used for the
                    // panel origin.
                    c.Location = new Point(c.Location.X - minX + 1, c.Location.Y - minY + 1);
                    if (!(c is Label))
                    {
                        // Clear out all default values
                        dw.fieldInfoProvider.SetDisabledDefaultValue(c, "{null}");
                    }
                    dynamicEnablePanel.Controls.Add(c);
                }

                // Add in the checkbox fieldinfo provider values
                String newDataSet = dw.fieldInfoProvider.GetDataSet(selectedControl);
                dw.fieldInfoProvider.SetDataSet(dynamicEnablePanel, newDataSet);
                dw.fieldInfoProvider.SetDataTable(dynamicEnablePanel, dw.fieldInfoProvider.GetDataTable(selectedControl));
                dw.fieldInfoProvider.SetField(dynamicEnablePanel, dw.fieldInfoProvider.GetField(selectedControl));
                dw.fieldInfoProvider.SetFilterField(dynamicEnablePanel, dw.fieldInfoProvider.GetFilterField(selectedControl));
                dw.fieldInfoProvider.SetFilterValue(dynamicEnablePanel, dw.fieldInfoProvider.GetFilterValue(selectedControl));
                // The panel itself saves no data; it only reflects the check box value.
                dw.fieldInfoProvider.SetDisableValuesPnl(dynamicEnablePanel, "N,,F");
                dw.fieldInfoProvider.SetDataSavingEnabled(dynamicEnablePanel, false);
                // The prefix is added after creation so the designer's generated name stays
                // unique.
                dynamicEnablePanel.Name = "pnlDynamicEnabled" + dynamicEnablePanel.Name;

                MarkChangeOnSelectedTab();
                dt.Commit();
            }
            finally
            {
                ToolboxUIManagerVS.IsPlusLabelSelected = savedIsPlusLabelSelected;
            }
        }

        internal void RefreshSolutionExplorer(ContentAreaBase hostControl)
        {
            object selectedItem = cbxShowLevel.SelectedValue;

            if (hostControl == null || solutionExplorer1 == null)
                return;

            Logger.Log(101797, "ContentAreaBase: " + hostControl.Name.ToString());
            if (!hostControl.ExplorerShowLevelsEnabled())
            {
                solutionExplorer1.Show(hostControl);
            }
            else
            {
                if (cbxShowLevel.SelectedValue != null)
                {
                    solutionExplorer1.Show(curContext, decimal.Parse(selectedItem.ToString()));
                }
                else
                {
                    solutionExplorer1.Show(curContext, FindFirstLookupLevel());
                }
            }
        }

        internal void RevertFile(String fileName)
        {
            Logger.Log(101801, "FileName: " + fileName);

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Screen set files ending in dws.xml are stored under their own name; all others
                // get DW_PREFIX.
                String path = fileName + DW_SUFFIX;
                Byte[] configfile = null;
                RISDataStore cacheAccess = RISDataStore.getInstance();
                if (path.EndsWith("dws.xml"))
                {
                    configfile = cacheAccess.getConfigurationFile(path, cacheAccess.getConfigurationFileMaxVersion(path));
                }
                else
                {
                    path = DW_PREFIX + path;
                    configfile = cacheAccess.getConfigurationFile(path, cacheAccess.getConfigurationFileMaxVersion(path));
                }

                DialogResult dr = DialogResult.OK;

                // A result shorter than 5 bytes is treated as the file not existing in the
                // database, and the local file is deleted instead.
                if (configfile.Length < 5)
                {
                    string translatedMessageText =
                        GUIIntercept.ApplyTranslation("This will delete '{0}' since it does not exist in the database.");
                    dr = MessageBoxCS.Show(string.Format(translatedMessageText, fileName),
                        "Revert File", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, false);
                    // Lets the dialog close and repaint before the long operation, then restores
                    // the wait cursor the dialog reset.
                    System.Windows.Forms.Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                    if (dr == DialogResult.OK)
                    {
                        // All editors must be closed so no open tab holds or rewrites the file
                        // being replaced.
                        if (!CloseAll())
                        {
                            MessageBoxCS.Show("Operation was canceled. All windows must be closed to guarantee a successful revert.");
                            return;
                        }
                        File.Delete(path);
                        return;
                    }
                }
                else
                {
                    string translatedMessageText =
                        GUIIntercept.ApplyTranslation("This will replace '{0}' with those stored in the database.");
                    dr = MessageBoxCS.Show(string.Format(translatedMessageText, fileName),
                        "Revert File", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, false);
                    System.Windows.Forms.Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                }

                if (dr == DialogResult.OK)
                {
                    if (!CloseAll())
                    {
                        MessageBoxCS.Show("Operation was canceled. All windows must be closed to guarantee a successful revert.");
                        return;
                    }

                    Backup("ActionRevertFile", path);
                    InitDBFileStore(path);
                    // The local file is made writable for the overwrite, then marked read-only
                    // again to show it has no local changes.
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Copy(".\\DBFileStore\\" + path, path, true);
                    File.SetAttributes(path, FileAttributes.ReadOnly);
                    RISDataStore.getInstance().unlockConfigurationFile(path);
                }
            }
            finally
            {
                if (curContext != null)
                {
                    RefreshSolutionExplorer(curContext);
                }

                Cursor.Current = Cursors.Default;
            }
        }

        private void unDockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101803);

            UltraTab selTab = ultraTabControl1.SelectedTab;
            if (selTab == null)
                return;

            // The change marker is read before the tab moves, then reapplied on the receiving
            // window.
            bool hasChange = HasChangeMarker();
            MainShell ms = GetSecondShell();

            ContentAreaBase curHc = selTab.Tag as ContentAreaBase;

            curHc.Parent.Controls.Remove(curHc);
            // Tab text is expected as "name - ..."; the name is the text before the dash minus the
            // trailing space. A tab text without a dash throws here.
            ms.AddTabForControl(selTab.Text.Substring(0, selTab.Text.IndexOf('-') - 1), curHc, false);

            ultraTabControl1.Tabs.Remove(selTab);

            if (hasChange)
                ms.MarkChangeOnSelectedTab();

            if (!ms.Visible)
                ms.Show();

            if (ultraTabControl1.Tabs.Count <= 1)
            {
                closeToolStripMenuItem2.Visible = false;
                unDockToolStripMenuItem.Visible = false;
            }

            ms.FormatScreenLayout(curHc);
            ms.BringToFront();
        }

        public MainShell GetSecondShell()
        {
            Logger.Log(101804);
            foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
            {
                // The second shell is the one whose dock manager is hidden; returns null if none
                // is open.
                if (f is MainShell && !((MainShell)f).ultraDockManager1.Visible)
                    return f as MainShell;
            }
            return null;
        }

        private void dockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101806);

            UltraTab selTab = ultraTabControl1.SelectedTab;
            if (selTab == null)
                return;

            bool hasChange = HasChangeMarker();
            MainShell ms = FindInstance(null);

            ContentAreaBase curHc = selTab.Tag as ContentAreaBase;

            curHc.Parent.Controls.Remove(curHc);
            ms.AddTabForControl(selTab.Text.Substring(0, selTab.Text.IndexOf('-') - 1), curHc, false);

            ultraTabControl1.Tabs.Remove(selTab);

            if (hasChange)
                ms.MarkChangeOnSelectedTab();

            // Only the first, fixed tab remains, so the secondary window hides itself.
            if (ultraTabControl1.Tabs.Count <= 1)
            {
                Hide();
            }
        }

        private void resetTabOrdersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101808);

            if (Toolbox.DesignerHost == null)
                return;

            DataWindowBase.DataWindow comp = Toolbox.DesignerHost.RootComponent as DataWindowBase.DataWindow;

            if (comp == null)
                return;
            IMenuCommandService imcs = CurrentDocumentsHostControl.HostSurface.GetService(typeof(IMenuCommandService)) as IMenuCommandService;
            // Indexes are assigned directly on the root data window's controls before the designer
            // view is refreshed.
            SetTabOrder(comp.Controls);
            // The tab order command is invoked twice so the designer's tab order view is toggled
            // on and off again, leaving it in its prior state while refreshing the shown indexes.
            imcs.GlobalInvoke(StandardCommands.TabOrder);
            imcs.GlobalInvoke(StandardCommands.TabOrder);
        }

        private void SetTabOrder(Control.ControlCollection controlCollection)
        {
            if (controlCollection.Count < 1)
                return;

            int startNum = 10;
            int stepNum = 10;

            //We need to handle labels and controls differently, they are assigned
            //synonymous tab indexes and their order is often dependent on the ordering
            //within the collection. For instance, if we do "card number" then
            //"card number value" label then "card number control" - the card number value
            //tab index ends up being 2 greater than the control itself.
            List<Control> primaryControls = new List<Control>();
            List<Control> labels = new List<Control>();

            foreach (Control curControl in controlCollection)
            {
                // Only the exact Label type goes to the label list; subclasses of Label are
                // treated as primary controls and their children are numbered recursively first.
                if (!curControl.GetType().Equals(typeof(System.Windows.Forms.Label)))
                {
                    SetTabOrder(curControl.Controls);
                    primaryControls.Add(curControl);
                    continue;
                }
                if (curControl is Label)
                {
                    labels.Add(curControl);
                }
            }

            Control startingCtrl = ControlClosestTo(this, this.Height, primaryControls);
            Control nextCtrl = startingCtrl;

            while (nextCtrl != null)
            {
                // The tab is flagged as changed only when an index actually differs, so rerunning
                // on an already ordered screen leaves the change marker alone.
                if (nextCtrl.TabIndex != startNum)
                {
                    MarkChangeOnSelectedTab();
                }
                nextCtrl.TabIndex = startNum;

                // These control kinds carry their own caption, so no separate label is paired with
                // them.
                if (nextCtrl is DataGrid ||
                    nextCtrl is Button ||
                    nextCtrl is RadioButton ||
                    nextCtrl is CheckBox)
                {
                    // No label is associated with any of these items
                }
                else
                {
                    Control c = ControlClosestTo(nextCtrl, nextCtrl.Location.Y + nextCtrl.Height, labels);
                    if (c != null)
                    {
                        if (c.TabIndex != nextCtrl.TabIndex - 1)
                        {
                            MarkChangeOnSelectedTab();
                        }
                        // The nearest label at or above the control's bottom edge gets the index
                        // just before the control, e.g. control 30 gets label 29; each label is
                        // claimed only once.
                        c.TabIndex = nextCtrl.TabIndex - 1;
                        labels.Remove(c);
                    }
                }

                // Tab indexes advance by 10 (10, 20, 30 ...), leaving the value one below each
                // control free for its label.
                startNum += stepNum;

                primaryControls.Remove(nextCtrl);

                // Continues along the row of the starting control: the next candidate must start
                // above the starting control's bottom minus one step (10 px), so controls barely
                // overlapping that row are left for a later row.
                nextCtrl = ControlClosestTo(nextCtrl, startingCtrl.Location.Y + startingCtrl.Height - stepNum, primaryControls);

                // once we have completed the loop, we need to switch to the next startingControl and go from there
                if (nextCtrl == null)
                {
                    // When the current row is exhausted, the next row starts again from the
                    // control nearest the form's top-left among those not yet numbered; the loop
                    // ends once every primary control has been removed.
                    startingCtrl = ControlClosestTo(this, this.Height, primaryControls);
                    nextCtrl = startingCtrl;
                }
            }
        }

        private Control ControlClosestTo(Control root, int maxY, List<Control> ctrs)
        {
            Logger.Log(101810);
            Control retCtrl = null;
            double minDist = double.MaxValue;
            foreach (Control c in ctrs)
            {
                // Only controls lying above maxY are candidates; with maxY = root bottom this
                // limits the search to the current row band and anything above it.
                if (c.Location.Y >= maxY)
                    continue;

                int x = root.Location.X - c.Location.X;
                // The vertical offset is doubled so that a control on the same row is preferred
                // over one that is closer but on another row; e.g. dx=30, dy=10 gives 36.1 while
                // dx=10, dy=30 gives 60.8.
                int y = (root.Location.Y - c.Location.Y) * 2;
                if (root is Form)
                {
                    // For the form root the position is taken relative to the screen's working
                    // area, so the distance is measured from the form's top-left corner in client
                    // terms rather than from its absolute screen position.
                    x = root.Location.X - Screen.GetWorkingArea(root).Left - c.Location.X;
                    y = (root.Location.Y - Screen.GetWorkingArea(root).Top - c.Location.Y) * 2;
                }

                double dist = Math.Sqrt(x * x + y * y);

                // Uses >= so that on equal distance the later control in the list wins.
                if (minDist >= dist)
                {
                    minDist = dist;
                    retCtrl = c;
                }
            }
            return retCtrl;
        }

        private void linkLabel1_LinkClicked(object sender, EventArgs e)
        {
            linkLabel1_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(null, MouseButtons.Right));
        }
    }
}
