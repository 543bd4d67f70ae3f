/*
 * Edits one DataWindow XML file on a design surface and handles that file's life cycle: opening
 * with a lock and deletion check, saving with a version and lock check, renaming or copying, and
 * deleting the file, its build artifacts and its database record. Toolbox drops go through
 * designer transactions and are placed by a simple left-to-right, top-to-bottom layout rule.
 * Component change events check control names and refresh the root DataWindow's control
 * collections. Mapping and error reports are kept in static hashtables that are written to a
 * binary file. That cache is keyed by file timestamps and emptied whenever the site table and
 * column signature changes. During Open, CheckAvailibility stores the current database version in
 * mIntCurFileVer and the new host inherits it, so Save can tell whether someone else has changed
 * the file since it was opened.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.IO;
using System.Data;
using System.Collections;
using System.Drawing;

using Velneto.RISr2.UI.Utils;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.r2Common.Login;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;


using Velneto.RISr2.DataWindow.FormDesigner.Toolbox;
using Velneto.RISr2.r2Lib.util;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.Loader;
using DrawingControlFinal;

#endregion

namespace Velneto.RISr2.DataWindow.FormDesigner.Host
{
    using DataWindow = Velneto.RISr2.DataWindow.DataWindowBase.DataWindow;

    /// <summary>
    /// One instance is either a document wrapping a HostSurface or, when built with the
    /// parameterless constructor, a surface-less factory whose Open, CreateNew, Delete and Rename
    /// act on files in the working directory.
    /// </summary>
    public class HostControl : ContentAreaBase
    {
        public bool TabOrderEditor = false;
        /// <summary>
        /// Database version of the file as seen by CheckAvailibility at open time; -1 means not
        /// known, and Save then skips the version comparison. Save resets it to -1 once its checks
        /// pass.
        /// </summary>
        private decimal mIntCurFileVer = -1;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip1;

        #region Members and Properties

        /// <summary>
        /// Null on instances built with the parameterless constructor, or when InitializeHost was
        /// given null.
        /// </summary>
        private HostSurface _hostSurface;
        #endregion

        #region Constructors

        /// <summary>
        /// Builds only the designer-generated settings with a fixed size and no auto scaling; no
        /// surface is attached, so Host returns null and DesignerHost or HostSurface-based members
        /// cannot be used on this instance.
        /// </summary>
        public HostControl()
        {
            InitializeComponent();
            this.Size = new System.Drawing.Size(692, 386);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }

        /// <summary>
        /// The surface must supply an IComponentChangeService, since the result of the 'as' cast is
        /// used without a null check. The change handlers are attached before InitializeHost adds
        /// the view, and the Load handler runs later, once the control is shown.
        /// </summary>
        public HostControl(HostSurface hostSurface)
        {
            InitializeComponent();
            IComponentChangeService loChangeService =
                hostSurface.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            loChangeService.ComponentChanged += new ComponentChangedEventHandler(cs_ComponentChanged);
            loChangeService.ComponentAdded += new ComponentEventHandler(cs_ComponentAdded);
            loChangeService.ComponentRemoved += new ComponentEventHandler(cs_ComponentRemoved);
            InitializeHost(hostSurface);
            Load += new EventHandler(HostControl_Load);
        }

        /// <summary>
        /// Assumes the view's child at index 1 is a Splitter and collapses the control at index 2
        /// to zero size. Disabling the splitter keeps the collapsed pane from being dragged open
        /// again. ResumeLayout sits in finally so layout is always resumed, even if one of the
        /// settings throws.
        /// </summary>
        private void HostControl_Load(object sender, EventArgs e)
        {
            Control loView = _hostSurface.View as Control;
            loView.Dock = DockStyle.Fill;
            Splitter loSplitter = loView.Controls[1] as Splitter;
            loSplitter.SuspendLayout();
            try
            {
                loView.Controls[2].MinimumSize = new Size(0, 0);
                loSplitter.MinExtra = 0;
                loSplitter.MinSize = 0;
                loSplitter.SplitPosition = 0;
                loSplitter.Enabled = false;
            }
            finally
            {
                loSplitter.ResumeLayout();
            }
        }

        #endregion

        #region Rename DW/File Delete

        #region Delete

        /// <summary>
        /// prevText and newText are names without the "DataWindow." prefix and ".xml" suffix; for
        /// example, "Orders.dw" stands for "DataWindow.Orders.dw.xml". A case-only change moves the
        /// file, and any other change copies it and then deletes the old one. The name attribute
        /// inside the XML is rewritten afterwards. Returns false, after removing the new copy, when
        /// the delete of the old file is refused.
        /// </summary>
        public bool RenameImp(string prevText, string newText, bool blnSetWorkingDir)
        {
            // Identical names need no file work, so this counts as success.
            if (prevText == newText)
                return true;
            if (blnSetWorkingDir)
                Program.SetCorrectWorkingDir();
            bool blnRenameOnly = false;
            // On a case-insensitive file system, copying "orders.dw" onto "Orders.dw" would hit an
            // existing file, so a case-only change is done with a move and nothing needs deleting.
            if (prevText.ToUpper().Equals(newText.ToUpper()))
                blnRenameOnly = true;
            bool blnDelete = true;
            if (blnRenameOnly)
                File.Move("DataWindow." + prevText + ".xml", "DataWindow." + newText + ".xml");
            else
            {
                // File.Copy throws if the target already exists. The old file stays on disk until
                // Delete succeeds, and Delete may ask the user for confirmation and return false.
                File.Copy("DataWindow." + prevText + ".xml", "DataWindow." + newText + ".xml");
                // When the working directory is not reset, the old file is kept and blnDelete
                // stays true, so the copy is always finished.
                if(blnSetWorkingDir)
                    blnDelete = Delete(prevText);
            }
            if (blnDelete)
            {
                string strFileText = File.ReadAllText("DataWindow." + newText + ".xml");
                // The logical name drops the last dot segment: "Orders.dw" becomes "Orders". A
                // name without a dot makes Substring throw, because LastIndexOf returns -1.
                string prevName = prevText.Substring(0, prevText.LastIndexOf('.'));
                string newName = newText.Substring(0, newText.LastIndexOf('.'));
                // Only the exact text ` name="Orders" `, with one space on each side, is replaced;
                // other spellings of the name in the XML are left as they are.
                strFileText = strFileText.Replace(" name=\"" + prevName + "\" ", " name=\"" + newName + "\" ");
                // Attributes are reset first so the write succeeds even if the file carries a
                // read-only attribute.
                File.SetAttributes("DataWindow." + newText + ".xml", FileAttributes.Normal);
                File.WriteAllText("DataWindow." + newText + ".xml", strFileText);
                // Setting a new write time also changes the key that GetMappingReport(string)
                // builds from it, so no stale cached report is found for the renamed file.
                File.SetLastWriteTime("DataWindow." + newText + ".xml", DateTime.Now);
                if (blnSetWorkingDir)
                {
                    // Loads the renamed file into a designer and saves it through the loader, so
                    // the file on disk is written out from the designer state. Open goes through
                    // CheckAvailibility first.
                    HostControl loHost = (HostControl)Open(newText);
                    loHost.QuickSave();
                }
                return true;
            }
            else 
            {
                try
                {
                    // The copy made above is removed so a refused delete leaves only the original
                    // file. A copy that is already gone is ignored.
                    File.SetAttributes("DataWindow." + newText + ".xml", FileAttributes.Normal);
                    File.Delete("DataWindow." + newText + ".xml");
                }
                catch (FileNotFoundException)
                {
                }
                return false;
            }
        }

        /// <summary>
        /// A rename from the UI always resets the working directory, so the copy path always tries
        /// to delete the old file.
        /// </summary>
        public override bool Rename(string prevText, string newText)
        {
            return RenameImp(prevText, newText, true);
        }

        /// <summary>
        /// Reads the first component of the surface's container. If that component is not a
        /// DataWindow, this control's own Name is returned instead.
        /// </summary>
        public string DWName
        {
            get
            {
                DataWindow loDw = _hostSurface.ComponentContainer.Components[0] as DataWindow;
                if (loDw == null)
                    return this.Name;
                return loDw.Name;
            }
        }

        /// <summary>
        /// Steps run in this order: warn about containers that use this DataWindow, delete the
        /// local XML and build outputs, settle the database lock, upload a one-byte payload as the
        /// database copy, remove DataWindow.dll, and refresh the explorer. Returns false only when
        /// the user cancels or someone else holds the lock. A FileNotFoundException raised in any
        /// step skips the remaining steps, yet the method still refreshes and returns true.
        /// </summary>
        public override bool Delete(string fileName)
        {
            string loStrFileName = "DataWindow." + fileName + ".xml";
            Program.SetCorrectWorkingDir();
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                #region Look for usage in containers
                // Each container entry is listed without its first 13 characters. Choosing Cancel
                // returns false before any file is touched.
                string[] lrgStrContainers = FormDesigner.Host.DWCHostControl.GetContainersWithDW(fileName);
                if (lrgStrContainers.Length > 0)
                {
                    StringBuilder loStrWarning = new StringBuilder();
                    loStrWarning.Append("This DW exists in the following containers: ");
                    foreach (string loStr in lrgStrContainers)
                        loStrWarning.Append(loStr.Substring(13) + ", ");
                    // Removes the ", " left after the last container name.
                    loStrWarning.Remove(loStrWarning.Length - 2, 2);
                    loStrWarning.Append(".\r\n\r\nChoosing OK will delete this datawindow, you will have to update the references in the above containers");
                    if (MessageBox.Show(loStrWarning.ToString(), "Do you want to continue with the delete?", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                        return false;
                }
                #endregion

                #region Remove .xml .cs and .resouces
                // If the local XML is missing, SetAttributes throws FileNotFoundException, which
                // the outer catch absorbs. The database record and the dll are then left
                // untouched.
                File.SetAttributes("DataWindow." + fileName + ".xml", FileAttributes.Normal);
                File.Delete("DataWindow." + fileName + ".xml");
                // Example: "Orders.dw" gives "Orders", which names the .resources file.
                string fileNameBase = fileName.Substring(0, fileName.LastIndexOf('.'));
                // File.Delete does not throw for a missing file but does throw for a missing
                // directory, so the build directory is created first.
                Directory.CreateDirectory(MainShell.BUILD_DIR_RESOLVED);
                File.Delete(MainShell.BUILD_DIR_RESOLVED + fileName + ".cs");
                // Containers, handled by the DWCHostControl subclass, use a "Datawindow.dwc."
                // resource prefix; plain DataWindows use "Datawindow.dw.".
                if (this is DWCHostControl)
                    File.Delete(MainShell.BUILD_DIR_RESOLVED + "Datawindow.dwc." + fileNameBase + ".resources");
                else
                    File.Delete(MainShell.BUILD_DIR_RESOLVED + "Datawindow.dw." + fileNameBase + ".resources");
                #endregion
                #region Remove from local DB and DB
                // The current user's file schema selects which configuration file list is
                // searched.
                decimal loDecFileSchema = UserContext.getInstance().userDetail.APPLICATION_USER[0].FILE_SCHEMA;
                ConfigurationFileList configFiles = RISDataStore.getInstance().getConfigurationFileList(loDecFileSchema);
                DataRow[] fileRows = configFiles.CONFIGURATION_FILE.Select("name='" + UtilsLib.EscapeChars(loStrFileName) + "'");
                if (fileRows != null && fileRows.Length > 0)
                {
                    // The matched rows are merged into a fresh list so that CONFIGURATION_FILE[0]
                    // is the row for this file.
                    configFiles = new ConfigurationFileList();
                    configFiles.Merge(fileRows);
                    ConfigurationFileList.CONFIGURATION_FILERow configFile = configFiles.CONFIGURATION_FILE[0];
                    if (!configFile.IsLOCKED_BY_PERSON_KEYNull())
                    {
                        // A lock held by the current user is released. Any other holder stops the
                        // delete.
                        if (configFile.LOCKED_BY_PERSON_KEY == UserContext.getInstance().userPersonKey)
                            RISDataStore.getInstance().unlockConfigurationFile(loStrFileName);
                        else
                        {
                            // The local XML was already deleted above. Here it is put back from
                            // the database store as a read-only copy before the lock message is
                            // shown and false is returned.
                            MainShell.FindInstance(null).InitDBFileStore(loStrFileName);
                            File.Copy(".\\DBFileStore\\" + loStrFileName, loStrFileName, true);
                            File.SetAttributes(loStrFileName, FileAttributes.ReadOnly);
                            UserList userList = RISDataStore.getInstance().getUserList();
                            UserList.USERLISTRow user = userList.USERLIST.FindByPERSON_KEY(configFile.LOCKED_BY_PERSON_KEY);
                            string lstrLocked = GUIIntercept.ApplyTranslation("File is locked by '{0}'.");
                            MessageBoxCS.Show(string.Format(lstrLocked, user.USER_NAME), "Unable to Delete", false);
                            return false;
                        }
                    }
                }
                // Uploads a single-byte payload for the file. CheckAvailibility treats any payload
                // of length 1 or less as this delete marker when it walks the file's history.
                if (fileRows.Length > 0)
                    RISDataStore.getInstance().updateConfigurationFile("DataWindow." + fileName + ".xml", false, new byte[1], "DATAWINDOW");
                #endregion



                #region Remove DataWindow.dll File (cause help is dumb)
                // Blocks the calling thread for two seconds before DataWindow.dll is removed.
                System.Threading.Thread.Sleep(2000);
                try
                {
                    // Attributes are reset so a read-only dll can be deleted. If the dll is
                    // missing, the FileNotFoundException is ignored.
                    File.SetAttributes("DataWindow.dll", FileAttributes.Normal);
                    File.Delete("DataWindow.dll");
                }
                catch (FileNotFoundException )
                {
                }
                #endregion
            }
            catch (FileNotFoundException)
            { }
            finally
            {
            }
            // Reached after a successful delete or after an absorbed FileNotFoundException.
            MainShell.FindInstance(null).RefreshSolutionExplorer(this);
            return true;
        }

        #endregion

        /// <summary>
        /// A name ending in "_ViewerDataWindow", such as "Orders_ViewerDataWindow", gets a
        /// ViewerDataWindow root; any other name gets a DataWindow root. Returns null when the host
        /// manager cannot create a host.
        /// </summary>
        public override ContentAreaBase CreateNew(string fileName)
        {
            ContentAreaBase host = null;
            if (fileName.EndsWith("_ViewerDataWindow"))
            {
                host = MainShell.FindInstance(this)._hostSurfaceManager.GetNewHost(typeof(DataWindowBase.Viewer.ViewerDataWindow), fileName);
            }
            else
                host = MainShell.FindInstance(this)._hostSurfaceManager.GetNewHost(typeof(DataWindow), fileName);

            if (host == null)
                return null;

            // Inside one designer transaction, a UserControl root has AutoScrollMinSize cleared,
            // so a new document starts with no minimum scroll area.
            IDesignerHost designerHost = ((HostControl)host).HostSurface.GetHost();
            DesignerTransaction transaction = designerHost.CreateTransaction();
            object o = designerHost.RootComponent;
            if (o is UserControl)
            {
                ((UserControl)o).AutoScrollMinSize = new Size(0, 0);
            }
            transaction.Commit();
            return host;
        }

        /// <summary>
        /// A normal open always runs the availability, deletion and lock check.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            return Open(fileName, false);
        }

        /// <summary>
        /// mIntCurFileVer is reset on this factory instance, CheckAvailibility may then set it, and
        /// the value is copied to the new host. With quick set to true the check is skipped, so
        /// that host keeps -1 and Save will not compare versions.
        /// </summary>
        internal ContentAreaBase Open(string fileName, bool quick)
        {
            mIntCurFileVer = -1;
            Program.SetCorrectWorkingDir();
            if (!quick)
                if (!CheckAvailibility(fileName))
                    return null;
            // The surface manager builds the design surface for the file, and a new HostControl
            // wraps it.
            HostControl host = new HostControl(FormDesigner.Forms.MainShell.FindInstance(this)._hostSurfaceManager.GetNewHost(fileName));
            host.mIntCurFileVer = mIntCurFileVer;

            return host;
        }

        /// <summary>
        /// A local file whose attributes are exactly Normal or Archive is treated as editable and
        /// returns true without any database access. Any other value, such as ReadOnly, causes the
        /// local copy to be refreshed from the database store. The file's current record is then
        /// looked up; if it is missing, the user may recover the file from history. Returns false
        /// only when the user declines that recovery.
        /// </summary>
        public bool CheckAvailibility(string fileName)
        {
            string lstrDWFileName = "DataWindow." + fileName + ".xml";
            // GetAttributes throws FileNotFoundException when the local file does not exist.
            FileAttributes loAtt = File.GetAttributes(lstrDWFileName);
            if (!(loAtt == FileAttributes.Normal || loAtt == FileAttributes.Archive))
            {
                ConfigurationFileList loConfigFiles = RISDataStore.getInstance().getConfigurationFileList(CacheImplementation
                    .SimpleCache.FileSchema);
                MainShell.FindInstance(null).InitDBFileStore(lstrDWFileName);
                // The target is made writable first, because an overwriting copy onto a read-only
                // file fails. The fresh copy is then marked read-only again.
                File.SetAttributes(lstrDWFileName, FileAttributes.Normal);
                File.Copy(".\\DBFileStore\\" + lstrDWFileName, lstrDWFileName, true);
                File.SetAttributes(lstrDWFileName, FileAttributes.ReadOnly);
                DataRow[] loDr =
                    loConfigFiles.CONFIGURATION_FILE.Select(loConfigFiles.CONFIGURATION_FILE.NAMEColumn.ColumnName + " = '" +
                                                            UtilsLib.EscapeChars(lstrDWFileName) + "'");
                // No current record means the file was deleted. Its history is fetched sorted by
                // VERSION ascending, so the last row is the newest version.
                if (loDr == null || loDr.Length == 0)
                {
                    loConfigFiles = RISDataStore.getInstance().getConfigurationFileHistory(lstrDWFileName);
                    loDr =
                        loConfigFiles.CONFIGURATION_FILE.Select("", loConfigFiles.CONFIGURATION_FILE.VERSIONColumn.ColumnName);
                    UserList loUser = RISDataStore.getInstance().getUserList();
                    Velneto.RISr2.Datastore.WebReference.UserList.USERLISTRow loUserR =
                        loUser.USERLIST.FindByPERSON_KEY(
                        (decimal)loDr[loDr.Length - 1][
                            loConfigFiles.CONFIGURATION_FILE.LAST_UPDATED_BY_PERSON_KEYColumn.ColumnName]);

                    DialogResult loRes =
                        MessageBoxCS.Show(
                            "The file you requested has been deleted. Do you want to recover it?",
                            "File was Deleted",
                            MessageBoxButtons.YesNo);

                    // Declining removes the local copy and refreshes the explorer, so the file is
                    // no longer listed.
                    if (loRes == DialogResult.No)
                    {
                        File.SetAttributes(lstrDWFileName, FileAttributes.Normal);
                        File.Delete(lstrDWFileName);
                        MainShell.FindInstance(null).RefreshSolutionExplorer(this);
                        return false;
                    }

                    byte[] lrgB = null;
                    int i = loDr.Length - 1;
                    // The search walks back from the highest version until a payload longer than
                    // the one-byte delete marker is found. If none is, the oldest version's payload
                    // is written; the method still returns true.
                    while ((lrgB == null || lrgB.Length <= 1) && i >= 0)
                    {
                        lrgB = RISDataStore.getInstance().getConfigurationFile(lstrDWFileName,
                            (decimal)loDr[i][loConfigFiles.CONFIGURATION_FILE.VERSIONColumn.ColumnName]);
                        i--;
                    }


                    // Example: history versions 1, 2 and 3, where version 3 is the one-byte
                    // marker. The loop fetches version 3 and then version 2, and stops because
                    // version 2's payload is longer. The recovered bytes are written and the file
                    // is left writable. If every fetch returned null, nothing is written and the
                    // read-only copy stays.
                    if (lrgB != null)
                    {
                        File.SetAttributes(lstrDWFileName, FileAttributes.Normal);
                        File.WriteAllBytes(lstrDWFileName, lrgB);
                        File.SetAttributes(lstrDWFileName, FileAttributes.Normal);
                    }

                    MainShell.FindInstance(null).RefreshSolutionExplorer(this);
                }

                // If the list was replaced by the history above, every history row with this name
                // is visited, and mIntCurFileVer ends with the last one visited.
                foreach (
                    ConfigurationFileList.CONFIGURATION_FILERow r in
                        loConfigFiles.CONFIGURATION_FILE.Select(loConfigFiles.CONFIGURATION_FILE.NAMEColumn.ColumnName + " = '" +
                                                                UtilsLib.EscapeChars(lstrDWFileName) + "'"))
                {
                    mIntCurFileVer = r.VERSION;

                    // A lock counts only when the column is not null and its text is not empty.
                    if (!r.IsNull(loConfigFiles.CONFIGURATION_FILE.LOCKED_BY_PERSON_KEYColumn.ColumnName)
                        &&
                        r[loConfigFiles.CONFIGURATION_FILE.LOCKED_BY_PERSON_KEYColumn.ColumnName].ToString().Length > 0)
                    {
                        decimal ldecKey = (decimal)r[loConfigFiles.CONFIGURATION_FILE.LOCKED_BY_PERSON_KEYColumn.ColumnName];
                        // A lock held by another user only produces a warning. The method still
                        // returns true, and Save later refuses to write.
                        if (ldecKey != UserContext.getInstance().userPersonKey)
                        {
                            UserList userList = RISDataStore.getInstance().getUserList();
                            Velneto.RISr2.Datastore.WebReference.UserList.USERLISTRow user = userList.USERLIST.FindByPERSON_KEY(ldecKey);

                            string lstrLocked =
                            GUIIntercept.ApplyTranslation(
                                    "This file is locked by username: {0}\r\nYou may open it but your changes can not be saved.");
                            MessageBoxCS.Show(string.Format(lstrLocked, user.USER_NAME), "File is Locked!", false);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Flushes the designer into the loader and writes the file with no version, lock or
        /// attribute checks. RenameImp relies on this.
        /// </summary>
        public void QuickSave()
        {
            ((BasicHostLoader)HostSurface.Loader).PerformFlushWorker();
            ((BasicHostLoader)HostSurface.Loader).Save();
        }


        /// <summary>
        /// Stamps a version string, checks that the database copy has not moved on and that this
        /// user can lock it, then saves through the loader and restores the file attribute. Returns
        /// false, after a message, when the file is locked by another user or out of date.
        /// </summary>
        public override bool Save()
        {
            // The loader's file name serves both as the local path and as the NAME searched in the
            // configuration list.
            string lstrFileName = ((BasicHostLoader)HostSurface.Loader).fileName;

            // Viewer roots get no version stamp. A DataWindow or DWContainer root writes its
            // version string before saving.
            if (HostSurface.ComponentContainer.Components[0] is DataWindowBase.Viewer.ViewerDataWindow)
            {

            }
            else
            {
                DataWindow loDw = HostSurface.ComponentContainer.Components[0] as DataWindow;
                if (loDw != null)
                    loDw.SetVersionString();
                else
                {
                    DWContainer loDWC = HostSurface.ComponentContainer.Components[0] as DWContainer;
                    if (loDWC != null)
                        loDWC.SetVersionString();
                }
            }

            ConfigurationFileList configFiles =
                RISDataStore.getInstance().getConfigurationFileList(CacheImplementation.SimpleCache.FileSchema);
            bool blnCheckedOut = false;
            bool blnExists = false;
            // blnCheckedOut is set when a record exists and its VERSION differs from the version
            // seen at open. For example, opened at version 4 while the database now holds version
            // 5.
            foreach (ConfigurationFileList.CONFIGURATION_FILERow r in
                configFiles.CONFIGURATION_FILE.Select("Name = '" + UtilsLib.EscapeChars(lstrFileName) + "'"))
            {
                blnExists = true;
                if (mIntCurFileVer != r.VERSION &&
                    mIntCurFileVer != -1)
                {
                    blnCheckedOut = true;
                }
            }

            // A local file with exactly Normal attributes, or no local file at all, clears that
            // flag, so the version difference no longer blocks the save.
            if (File.Exists(lstrFileName))
            {
                if (File.GetAttributes(lstrFileName) == FileAttributes.Normal)
                {
                    blnCheckedOut = false;
                }
            }
            else
            {
                blnCheckedOut = false;
            }

            if (blnExists)
            {
                // Because of short-circuiting, the lock is only requested when the versions agree.
                // If the versions differ or the lock fails, the list is reloaded to find the
                // holder. A holder with this user's name falls through and saves; another user's
                // name, or no holder at all, stops the save with a message.
                if (blnCheckedOut || !RISDataStore.getInstance().lockConfigurationFile(lstrFileName))
                {
                    RISDataStore.getInstance().loadLookupTable(configFiles);
                    DataRow[] loDr = configFiles.CONFIGURATION_FILE.Select(configFiles.CONFIGURATION_FILE.NAMEColumn.ColumnName + " = '" + UtilsLib.EscapeChars(lstrFileName) + "'");
                    if (!loDr[0].IsNull(configFiles.CONFIGURATION_FILE.LOCKED_BY_PERSON_KEYColumn.ColumnName))
                    {
                        decimal ldecKey = (decimal)loDr[0][configFiles.CONFIGURATION_FILE.LOCKED_BY_PERSON_KEYColumn.ColumnName];
                        UserList userList = RISDataStore.getInstance().getUserList();
                        Velneto.RISr2.Datastore.WebReference.UserList.USERLISTRow user = userList.USERLIST.FindByPERSON_KEY(ldecKey);
                        if (user.USER_NAME != RISDataStore.getInstance().UserName)
                        {
                            string lstrLocked =
                            GUIIntercept.ApplyTranslation("Unable to save changes. File is locked by username: {0}", true);
                            MessageBoxCS.Show(string.Format(lstrLocked, user.USER_NAME), "File is Locked!", false);
                            return false;
                        }
                    }
                    else
                    {
                        MessageBoxCS.Show("Unable to save because the file was updated by someone else. Please reopen this file.", "File out of date!");
                        return false;
                    }
                }
            }
            // Resetting the version makes later saves in this session skip the version comparison.
            mIntCurFileVer = -1;
            Program.SetCorrectWorkingDir();
            // blnReadOnly is true when the file is missing or its attributes are exactly Archive.
            // After the save the file gets Archive in that case and Normal otherwise, so an
            // Archive file stays Archive.
            bool blnReadOnly = false;
            if (!File.Exists(lstrFileName))
            {
                blnReadOnly = true;
            }
            else
            {
                if (File.GetAttributes(lstrFileName) == FileAttributes.Archive)
                    blnReadOnly = true;
            }

            ((BasicHostLoader)HostSurface.Loader).PerformFlushWorker();
            ((BasicHostLoader)HostSurface.Loader).Save();
            this.Tag = null;
            MainShell.FindInstance(this).RefreshSolutionExplorer(this);


            if (blnReadOnly)
                File.SetAttributes(lstrFileName, FileAttributes.Archive);
            else
                File.SetAttributes(lstrFileName, FileAttributes.Normal);
            return true;
        }

        /// <summary>
        /// Lists every "*.dw.xml" file in the working directory. Directory.GetFiles returns
        /// ".\DataWindow.Orders.dw.xml". The search for a dot starts at index 3, so it skips the
        /// leading "." and finds the dot after "DataWindow". Cutting there gives "Orders.dw.xml",
        /// and dropping the last four characters gives "Orders.dw".
        /// </summary>
        public override List<TreeNode> GetExplorerItems()
        {
            List<TreeNode> lrgLoNode = new List<TreeNode>();
            string[] lrgLoStrFiles = Directory.GetFiles(".", "*.dw.xml");
            foreach (string loStrFile in lrgLoStrFiles)
            {
                string loStrNodeName = loStrFile.Substring(loStrFile.IndexOf('.', 3) + 1);
                loStrNodeName = loStrNodeName.Substring(0, loStrNodeName.Length - 4);
                TreeNode loNode = new TreeNode(loStrNodeName);

                FileAttributes loAtt = File.GetAttributes(loStrFile);
                FileAttributes loAtt2 = File.GetAttributes(loStrFile) | FileAttributes.ReadOnly;

                // Adding ReadOnly changes the value only when the file is not already read-only,
                // so writable files are shown in dark red.
                if (loAtt != loAtt2)
                    loNode.ForeColor = System.Drawing.Color.DarkRed;

                lrgLoNode.Add(loNode);
            }
            return lrgLoNode;
        }

        /// <summary>
        /// Returns null on factory instances that have no surface.
        /// </summary>
        public IDesignerHost Host
        {
            get
            {
                if (_hostSurface != null)
                {
                    return _hostSurface.GetHost();
                }

                return null;
            }
        }
        #endregion

        #region Components and DataSets

        /// <summary>
        /// Per-instance map from "TABLE.FIELD" to a column comment, filled one table at a time by
        /// GetComment.
        /// </summary>
        private Hashtable mCommentCache = new Hashtable();

        #region Date Caching 02/27/2005
        /// <summary>
        /// Site signature recorded at the last cache reset. It is persisted in the mapping cache
        /// file and compared by SiteChangesExists.
        /// </summary>
        private static string mStrSiteTablesAndColumns = "";
        /// <summary>
        /// Site dataset nodes are read once per process. Later column changes in those tables still
        /// alter the signature, but tables added later are not picked up.
        /// </summary>
        private static List<TreeNode> mSiteDataSetsNodes = null;

        private static void MarkNoSiteChanges()
        {
            mStrSiteTablesAndColumns = GetSiteChangesString();
        }
        /// <summary>
        /// After ReadCacheFromDisk the stored signature is the persisted one. With no cache file it
        /// is "", so any non-empty signature counts as a change.
        /// </summary>
        private static bool SiteChangesExists()
        {
            string lstrCurCols = GetSiteChangesString();
            if (lstrCurCols.Equals(mStrSiteTablesAndColumns))
                return false;
            return true;
        }

        private static string GetSiteChangesString()
        {
            StringBuilder loSB = new StringBuilder();
            DataSet[] loDataSets = CacheTrigger.GetCachedLookups();
            foreach (DataSet loDataSet in loDataSets)
            {
                if (loDataSet.DataSetName.StartsWith("SITE_"))
                    loSB.Append(loDataSet.DataSetName);
            }


            if (mSiteDataSetsNodes == null)
            {
                ContentArea.SiteDatasets.CustomFields cf = new ContentArea.SiteDatasets.CustomFields();
                mSiteDataSetsNodes = cf.GetExplorerItems();
            }
            foreach (TreeNode loNode in mSiteDataSetsNodes)
            {
                Velneto.RISr2.Datastore.WebReference.SiteTableDetails loSite =
                    RISDataStore.getInstance().getSiteTableDetailsObj(loNode.Text);
                foreach (
                    Velneto.RISr2.Datastore.WebReference.SiteTableDetails.MetaDataRow r in loSite.MetaData.Rows)
                    loSB.Append(r.ColumnName);
            }


            loSB.Append(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            return loSB.ToString();
        }
        #endregion
        #region Cache Data
        /// <summary>
        /// The provider whose launch events this host is currently subscribed to. It is tracked so
        /// the handlers can be moved when the selection lands in a different DataWindow.
        /// </summary>
        private Velneto.RISr2.DataWindow.DataWindowBase.FieldInfoProvider mFi = null;
        /// <summary>
        /// Static map from DataWindow name to an ArrayList of four-element rows: label, control
        /// type name, field text and design comment. GetMappingReport fills it, all instances share
        /// it, and it is saved to the cache file.
        /// </summary>
        private static System.Collections.Hashtable mHashErrorsByForm = new System.Collections.Hashtable();
        /// <summary>
        /// Holds the exception caught by InitializeHost; it stays null when setup succeeds.
        /// </summary>
        public System.Exception InitalizeHostException = null;
        #endregion
        #region Membername Review Fieldname Popup
        /// <summary>
        /// A removed control changes the root DataWindow's control collections, so they are
        /// rebuilt.
        /// </summary>
        void cs_ComponentRemoved(object sender, ComponentEventArgs e)
        {
            UpdateControlCollections(sender, e.Component);
        }

        void cs_ComponentAdded(object sender, ComponentEventArgs e)
        {
            // New NumericUpDown controls get the full int range as their limits. Errors while
            // refreshing the collections on add are discarded.
            if (e.Component is NumericUpDown)
            {
                ((NumericUpDown)e.Component).Minimum = int.MinValue;
                ((NumericUpDown)e.Component).Maximum = int.MaxValue;
            }
            try
            {
                UpdateControlCollections(sender, e.Component);
            }
            catch { }
        }

        /// <summary>
        /// Shows the selected control's mapping as "Set.Table.Field - comment" in the main status
        /// bar, or clears it when the control has no field. cs_ComponentChanged also calls this
        /// directly, passing the selection service as sender.
        /// </summary>
        protected void SelectionService_SelectionChanged(object sender, EventArgs e)
        {
            ISelectionService loSelectionService = (ISelectionService)sender;
            Control loControl = loSelectionService.PrimarySelection as Control;
            if (loControl != null)
            {
                DataWindow loDW = null;
                // When several DataWindows are found, the last one in traversal order is used.
                foreach (Control ctr in ControlHelper.GetControls(this))
                {
                    if (ctr is DataWindow)
                    {
                        loDW = (DataWindow)ctr;
                    }
                }
                if (loDW == null)
                {
                    return;
                }
                string lstrSet = loDW.fieldInfoProvider.GetDataSet(loControl);
                string lstrTable = loDW.fieldInfoProvider.GetDataTable(loControl);
                string lstrField = loDW.fieldInfoProvider.GetField(loControl);
                // The handlers move from the old provider to the new one, so each provider
                // receives only one subscription from this host.
                if (mFi != loDW.fieldInfoProvider)
                {
                    if (mFi != null)
                    {
                        mFi.LaunchEditCustomFields -= new EventHandler(fieldInfoProvider_LaunchEditCustomFields);
                        mFi.LaunchLookups -= new EventHandler(fieldInfoProvider_LaunchLookups);
                    }
                    loDW.fieldInfoProvider.LaunchEditCustomFields += new EventHandler(fieldInfoProvider_LaunchEditCustomFields);
                    loDW.fieldInfoProvider.LaunchLookups += new EventHandler(fieldInfoProvider_LaunchLookups);

                    mFi = loDW.fieldInfoProvider;

                }

                if (lstrField == null || lstrField.Length == 0)
                {
                    MainShell.FindInstance(this).StatusBar.Text = "";
                }
                else
                {
                    string lstrComment = GetComment(lstrSet, lstrTable, lstrField);
                    MainShell.FindInstance(this).StatusBar.Text = lstrSet + "." + lstrTable + "." + lstrField + " - " + GetComment(lstrSet, lstrTable, lstrField);
                }
            }
        }

        void fieldInfoProvider_LaunchLookups(object sender, EventArgs e)
        {
            MainShell.FindInstance(null).DoOpen(new ContentArea.SiteDatasets.LookupDatasets(), null);
        }

        /// <summary>
        /// Opens the custom fields editor, passing the sender's string form minus its first five
        /// characters as the item to open.
        /// </summary>
        void fieldInfoProvider_LaunchEditCustomFields(object sender, EventArgs e)
        {
            ContentArea.SiteDatasets.CustomFields loCF = new FormDesigner.ContentArea.SiteDatasets.CustomFields();
            MainShell.FindInstance(null).DoOpen(loCF, sender.ToString().Substring(5));
        }

        /// <summary>
        /// getComments(table) returns a flat array whose element 0 is skipped, followed by field
        /// and comment pairs. For length 5 the loop runs (5-1)/2 = 2 times, mapping [1] to [2] and
        /// [3] to [4]. For length 4 it runs once, and [3] is left out. A field with no comment is
        /// fetched again on every call and yields null; the set argument plays no part in the key.
        /// </summary>
        private string GetComment(string set, string table, string field)
        {
            if (!mCommentCache.Contains(table + "." + field))
            {
                string[] lrgStrComments = RISDataStore.getInstance().getComments(table);
                for (int i = 0; i < (lrgStrComments.Length - 1) / 2; i++)
                {
                    string lstrField = lrgStrComments[(i * 2) + 1];
                    mCommentCache[table + "." + lstrField] = lrgStrComments[(i * 2) + 2];
                }
            }
            return mCommentCache[table + "." + field] as string;
        }
        #endregion
        #region Component Changed

        /// <summary>
        /// A Name change is checked against every character from U+0000 to U+FFFE that is neither a
        /// letter, a digit nor '_'. If the new name contains one of them, the site name goes back
        /// to the old value and a message is shown. A change to a member whose display name
        /// contains "Field on" refreshes the status bar through the selection handler.
        /// </summary>
        void cs_ComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            if (e.Member != null)
            {
                if (e.Member.DisplayName.Equals("Name"))
                {
                    List<char> charList = new List<char>();
                    char ch;
                    for (ch = (char)0; ch < ((char)65535); ch++)
                    {
                        if (!Char.IsLetterOrDigit(ch))
                        {
                            if (ch != '_')
                            {
                                charList.Add(ch);
                            }
                        }
                    }
                    if (e.NewValue.ToString().IndexOfAny(charList.ToArray()) != -1)
                    {
                        MessageBoxCS.Show("Name can not contain any special charactors or spaces. It has been reset to its previous value.", "Vue RIS");
                        System.ComponentModel.Component loComp = (System.ComponentModel.Component)e.Component;
                        // The name is reset through the component's Site, which is where designer
                        // components keep their name.
                        loComp.Site.Name = e.OldValue.ToString();
                    }
                    UpdateControlCollections(sender, e.Component);
                }
                else if (e.Member.DisplayName.Contains("Field on"))
                {
                    SelectionService_SelectionChanged(this.HostSurface.SelectionService, null);
                }
            }

        }

        /// <summary>
        /// sender is cast to IDesignerHost to reach the root component. Only Control components
        /// cause a refresh, and only when the root is a DataWindow.
        /// </summary>
        private void UpdateControlCollections(object sender, object p)
        {
            if (p is Control)
            {
                Control loRootControl = (Control)((IDesignerHost)sender).RootComponent;
                if (loRootControl is DataWindow)
                {
                    DataWindow loDW = (DataWindow)loRootControl;
                    loDW.RefreshControlCollections();
                }
            }
        }
        #endregion
        #region Dispose and Init
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Runs before the disposing check, so the provider subscription is removed on both
            // disposal paths.
            if (mFi != null)
            {
                mFi.LaunchEditCustomFields -= new EventHandler(fieldInfoProvider_LaunchEditCustomFields);
            }
            if (disposing)
            {
                if (this._hostSurface != null)
                {
                    // Change handlers are detached only when the surface reports itself loaded. A
                    // failing surface Dispose is logged and does not stop the rest of the cleanup.
                    if (_hostSurface.IsLoaded)
                    {
                        IComponentChangeService loMyChangeService =
                            _hostSurface.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                        loMyChangeService.ComponentChanged -=
                            new ComponentChangedEventHandler(cs_ComponentChanged);
                        loMyChangeService.ComponentAdded -= new ComponentEventHandler(cs_ComponentAdded);
                        loMyChangeService.ComponentRemoved -= new ComponentEventHandler(cs_ComponentRemoved);
                    }
                    try
                    {
                        _hostSurface.Dispose();
                    }
                    catch
                    {
                        VSDebug.WriteLine("Problem freeing resources for _hostService.Dispose()");
                    }
                }

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // HostControl
            // 
            this.AccessibleName = "Studio.DataWindows.DataWindows";
            this.BackColor = System.Drawing.Color.Transparent;
            this.DisplayIndex = 101;
            this.DisplayName = "Data Windows";
            this.DisplayNameSingular = "Data Windows";
            this.GroupName = "Data Windows";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.UI_WebUserControl;
            this.Name = "HostControl";
            this.ShowDesignerItems = true;
            this.ShowInSolutionExplorer = true;
            this.Size = new System.Drawing.Size(298, 224);
            this.Suffix = "DW";
            this.ResumeLayout(false);

        }

        #endregion

        #region Methods

        /// <summary>
        /// Stores the view's parent in the view's Tag before detaching it, so
        /// AddSurfaceToControlArray can put it back; call the two methods in that order.
        /// </summary>
        public void RemoveSurfaceFromControlArray()
        {
            ((Control)this.HostSurface.View).Tag = ((Control)this.HostSurface.View).Parent;
            ((Control)this.HostSurface.View).Parent.Controls.Remove(((Control)this.HostSurface.View));
        }
        /// <summary>
        /// For DWCHostControl, a detached view goes back to the parent saved in Tag. For other
        /// hosts the view is added to this control if it is not already there.
        /// </summary>
        public void AddSurfaceToControlArray()
        {
            if (this is DWCHostControl)
            {
                if (((Control)this.HostSurface.View).Parent == null)
                {
                    if (((Control)this.HostSurface.View).Tag != null)
                    {
                        ((Control)((Control)this.HostSurface.View).Tag).Controls.Add(((Control)this.HostSurface.View));
                    }
                }
            }
            else
            {
                if (!this.Controls.Contains(((Control)this.HostSurface.View)))
                {
                    this.Controls.Add(((Control)this.HostSurface.View));
                }
            }
        }

        /// <summary>
        /// Attaches the surface, hooks selection changes and sizes the view. Example: a 600x400
        /// root plus 70 by 150 gives 670x550, which is raised to the 800x600 floor; a 900x700 root
        /// gives 970x850, which is kept. A null surface leaves the previous one in place.
        /// Exceptions are stored in InitalizeHostException and traced, not thrown.
        /// </summary>
        internal void InitializeHost(HostSurface hostSurface)
        {
            InitalizeHostException = null;
            try
            {
                if (hostSurface == null) return;
                _hostSurface = hostSurface;
                HostSurface.SelectionService.SelectionChanged += new EventHandler(SelectionService_SelectionChanged);
                Control viewDesigner = _hostSurface.View as Control;
                viewDesigner.BackColor = System.Drawing.Color.FromArgb(210, 210, 255);
                viewDesigner.Location = new System.Drawing.Point(0, 0);
                viewDesigner.Size = ((Control)hostSurface.ComponentContainer.Components[0]).Size;
                viewDesigner.Size = new System.Drawing.Size(viewDesigner.Size.Width + 70, viewDesigner.Size.Height + 150);

                Controls.Add(viewDesigner);
                // AutoSize is set through reflection. If the view type has no such property,
                // GetProperty returns null, and the exception that follows is captured like any
                // other.
                System.Reflection.PropertyInfo pi = (viewDesigner).GetType().GetProperty("AutoSize");
                pi.SetValue(viewDesigner, true, null);
                if (viewDesigner.Size.Width < 800 || viewDesigner.Size.Height < 600)
                {
                    viewDesigner.Size = new Size(800, 600);
                }
                viewDesigner.MinimumSize = new Size(800, 600);

                viewDesigner.Visible = true;
            }
            catch (Exception ex)
            {
                InitalizeHostException = ex;
                Trace.WriteLine(ex.ToString());
            }
        }

        public HostSurface HostSurface
        {
            get
            {
                return _hostSurface;
            }
        }

        #endregion
        #region DesignerHost Accessor
        /// <summary>
        /// Returns the DesignService for the current document
        /// </summary>
        public IDesignerHost DesignerHost
        {
            // Throws when no surface is attached, because _hostSurface is used without a null
            // check.
            get
            {
                return (IDesignerHost)_hostSurface.GetService(typeof(IDesignerHost));
            }
        }
        #endregion
        #region Drag From Designer
        /// <summary>
        /// Called when some control is added to the DataWindow
        /// </summary>
        /// <param name="ctrTargetControl">Target container for the new Control</param>
        /// <param name="controlType">Type of Control</param>
        /// <param name="properties">Collection of string representation of properties for control. 
        /// All control types will have Width, Height, X, and Y</param>
        public void AddControl(Control ctrTargetControl, ControlType controlType, Dictionary<string, string> properties)
        {
            // critical for controls that have something open while inserting (like grid)
            bool _bkpIsPlus = ToolboxUIManagerVS.IsPlusLabelSelected;
            // The static toolbox flag is cleared while the control is inserted and restored in
            // finally, even if the insert fails.
            ToolboxUIManagerVS.IsPlusLabelSelected = false;

            Control newControl = null;
            // The transaction is committed in finally, so changes made before a failure are kept
            // as one undo unit.
            DesignerTransaction transaction = DesignerHost.CreateTransaction();
            bool blnComplete = false;
            try
            {
                // Returns null for a ControlType with no case in GetTypeFromEnum.
                Type type = GetTypeFromEnum(controlType);
                // Create Control, add to target control, reposition it and add controls to collection
                newControl = (Control)DesignerHost.CreateComponent(type);
                ctrTargetControl.Controls.Add(newControl);
                newControl.BringToFront();
                newControl.Location = GetNextControlPos(ctrTargetControl, false);
                PropertyDescriptorCollection dpcoll = TypeDescriptor.GetProperties(newControl);
                // Each value is converted from its string form with Convert.ChangeType, which
                // suits IConvertible types such as int, bool or string. Names with no matching
                // property are ignored. Name is applied last, after the first data change notice.
                foreach (KeyValuePair<string, string> pair in properties)
                {
                    if (pair.Key == "Name")
                        continue;
                    PropertyDescriptor pd = dpcoll[pair.Key];
                    if (pd != null)
                    {
                        object val = Convert.ChangeType(pair.Value, pd.PropertyType);
                        pd.SetValue(newControl, val);
                    }
                }
                // Set before the rename, so a failed rename still leaves the inserted control in
                // place.
                blnComplete = true;
                FireDataChange();
                if (properties.ContainsKey("Name"))
                {
                    PropertyDescriptor pd = dpcoll["Name"];
                    pd.SetValue(newControl, properties["Name"]);
                }
                newControl.BringToFront();
                FireDataChange();
            }
            catch (Exception exc)
            {
                // Only an insert that failed before completion has its control removed again.
                if (!blnComplete)
                    ctrTargetControl.Controls.Remove(newControl);
                throw exc;
            }
            finally
            {
                transaction.Commit();
                ToolboxUIManagerVS.IsPlusLabelSelected = _bkpIsPlus;
            }
        }

        /// <summary>
        /// Called when some control is added to the DataWindow
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="dataTable"></param>
        /// <param name="column"></param>
        /// <param name="ctrTargetControl">The parent of the new control</param>
        /// <param name="controlType">Type of Control</param>
        /// <param name="blnLableAbove">Label the new control</param>
        public void AddControl(string dataSet, string dataTable, string column, Control ctrTargetControl, ControlType controlType, bool blnLableAbove, bool blnLableBeside)
        {

            // critical for controls that have something open while inserting (like grid)
            bool _bkpIsPlus = ToolboxUIManagerVS.IsPlusLabelSelected;
            ToolboxUIManagerVS.IsPlusLabelSelected = false;

            try
            {
                // Creates the control, sets a default for its type, optionally adds a label above
                // or beside it, maps it to dataSet.dataTable.column, and commits. The transaction
                // is committed only when every step succeeds.
                Type type = GetTypeFromEnum(controlType);
                DesignerTransaction transaction = DesignerHost.CreateTransaction();
                Control newControl = (Control)DesignerHost.CreateComponent(type);
                ctrTargetControl.Controls.Add(newControl);
                newControl.BringToFront();
                FieldInfoProvider loFieldInfo = GetFieldInfoProvider();
                // Every new control starts 150 pixels wide; the multi-line text box also doubles
                // its height.
                newControl.Width = 150;
                switch (controlType)
                {
                    case ControlType.CheckBox:
                        ((CheckBox)newControl).Text = column.Replace('_', ' ');
                        break;
                    case ControlType.RadioButton:
                        ((RadioButton)newControl).Text = "text here";
                        break;
                    case ControlType.ComboBox:
                        ((ComboBox)newControl).DropDownStyle = ComboBoxStyle.DropDownList;
                        break;
                    case ControlType.Date:
                        DateTimeSlicker loDtsToken = (DateTimeSlicker)newControl;
                        loFieldInfo.SetDateFormat(loDtsToken, "{DATE}");
                        break;
                    case ControlType.DateTime:
                        DateTimeSlicker loDatetToken = (DateTimeSlicker)newControl;
                        loFieldInfo.SetDateFormat(loDatetToken, "{DATE} {TIME}");
                        break;
                    case ControlType.Time:
                        DateTimeSlicker loTimetToken = (DateTimeSlicker)newControl;
                        loFieldInfo.SetDateFormat(loTimetToken, "{TIME}");
                        break;
                    case ControlType.MultiLineTextBox:
                        TextBox textBox = (TextBox)newControl;
                        textBox.Multiline = true;
                        textBox.Height *= 2;
                        break;
                    case ControlType.DataMappedLabel:
                        ((DataMappedLabel)newControl).Text = "{0}";
                        break;
                }

                Label label = null;
                if (blnLableAbove | blnLableBeside)
                {
					label = (Label)DesignerHost.CreateComponent(typeof(Label));
					label.Text = "The Label";
					label.AutoSize = true;
					label.Font = StyleManager.DefaultFont;
					label.Location = GetNextControlPos(ctrTargetControl, false);
                    ctrTargetControl.Controls.Add(label);
                    label.BringToFront();
                    // Links the data control to the label through the field info provider, using
                    // the label's designer name.
                    loFieldInfo.SetLinkedTo(newControl, label.Name);

                    // Arrange label and new control
                    if (blnLableAbove)
                    {
                        // Example with label height 13 placed at (10,10): X is 10, so the label
                        // moves down to (10,23). Then it moves up by 15 to (10,8), the control
                        // goes to (10,23), and the label shifts 3 pixels left to (7,8).
                        if (label.Location.X == 10)
                        {
                            // If this is the first control 
                            label.Location = new Point(label.Location.X, label.Location.Y + label.Height);
                        }

                        label.Location = new Point(label.Location.X, label.Location.Y - (label.Height + 2));
                        newControl.Location = new Point(label.Location.X, label.Location.Y + label.Height + 2);
                        label.Location = new Point(label.Location.X - 3, label.Location.Y);
                    }
                    else
                    {
                        // Beside layout: the control sits 100 pixels right of the label on the
                        // same row, and the label drops 2 pixels.
                        newControl.Location = new Point(label.Location.X + 100, label.Location.Y);
                        label.Location = new Point(label.Location.X, label.Location.Y + 2);
                    }
                }
                else
                {
                    newControl.Location = GetNextControlPos(ctrTargetControl, false);
                }
                loFieldInfo.SetDataSet(newControl, dataSet);
                loFieldInfo.SetDataTable(newControl, dataTable);
                loFieldInfo.SetField(newControl, column);
                // A trailing " KEY" is removed, matched case-insensitively; for example, "ORDER
                // KEY" becomes "ORDER".
                if (label != null)
                {
                    // Adjust the text for keys
                    if (label.Text.ToUpper().EndsWith(" KEY"))
                        label.Text = label.Text.Substring(0, label.Text.Length - 4);

                    // Set the tabindex for label and data control appropriately
                    int liIndex = label.TabIndex;
                    // The label and the data control exchange their TabIndex values.
                    label.TabIndex = newControl.TabIndex;
                    newControl.TabIndex = liIndex;

                }
                newControl.BringToFront();
                FireDataChange();
                transaction.Commit();

            }
            finally
            {
                ToolboxUIManagerVS.IsPlusLabelSelected = _bkpIsPlus;
            }
        }

        /// <summary>
        /// The sort key Y*10000+X picks the lowest, then rightmost, child whose exact type is not
        /// Label. Example: controls 150 pixels wide at (10,10) and (170,10) in a 500-pixel-wide
        /// parent give (330,10), and 330+170 is not greater than 500. A 480-pixel-wide parent would
        /// wrap to (10, lowest bottom + 8). A position within 30 pixels of the bottom edge goes
        /// back to (10,10).
        /// </summary>
        private Point GetNextControlPos(Control parentControl, bool LeftLable)
        {
            Control maxCtr = new Label();
            int maxLoc = 0;
            Point pointNext = new Point(10, 10);
            int liMaxBottom = 0;
            foreach (Control ctr in parentControl.Controls)
            {
                if (ctr.GetType().Equals(typeof(Label)))
                {
                    continue;
                }
                int loc = ctr.Location.Y * 10000 + ctr.Location.X;
                if (maxLoc < loc)
                {
                    maxLoc = loc;
                    maxCtr = ctr;
                }
                if (ctr.Location.Y + ctr.Height > liMaxBottom)
                {
                    liMaxBottom = ctr.Location.Y + ctr.Height;
                }
            }
            // A maxLoc of 0 means no qualifying control was found, or the only one sits at (0,0);
            // the default (10,10) is then kept.
            if (maxLoc != 0)
            {
                pointNext = new Point(maxCtr.Width + maxCtr.Location.X + 10, maxCtr.Location.Y);
            }
            if (pointNext.X + 170 > parentControl.Width)
            {
                pointNext.Y = liMaxBottom + 8;
                pointNext.X = 10;
            }
            if (pointNext.Y + 30 > parentControl.Height)
            {
                pointNext.X = 10;
                pointNext.Y = 10;
            }
            return pointNext;
        }

        private FieldInfoProvider GetFieldInfoProvider()
        {
            // Returns the first FieldInfoProvider among the root's container components, or null
            // if there is none.
            foreach (Component ctr in DesignerHost.RootComponent.Site.Container.Components)
            {
                if (ctr is FieldInfoProvider)
                {
                    return (FieldInfoProvider)ctr;
                }
            }
            return null;
        }

        /// <summary>
        /// Maps a ControlType to a type defiend in the Toolbox
        /// </summary>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static Type GetTypeFromEnum(ControlType ct)
        {
            // Date, DateTime and Time all map to DateTimeSlicker, and TextBox and MultiLineTextBox
            // both map to TextBox. The formats and multiline setting are applied later by
            // AddControl. Any other value returns null.
            switch (ct)
            {
                case ControlType.CheckBox:
                    return typeof(System.Windows.Forms.CheckBox);
                case ControlType.TextBoxBrowser:
                    return typeof(Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.TextBoxSearch);
                case ControlType.ComboBox:
                    return typeof(Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox);
                case ControlType.DataMappedLabel:
                    return typeof(Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.DataMappedLabel);
                case ControlType.MaskedTextBox:
                    return typeof(System.Windows.Forms.MaskedTextBox);
                case ControlType.DateTime:
                case ControlType.Time:
                case ControlType.Date:
                    return typeof(Velneto.RISr2.r2Common.Controls.DateTimeSlicker);
                case ControlType.TextBox:
                case ControlType.MultiLineTextBox:
                    return typeof(System.Windows.Forms.TextBox);
                case ControlType.Numeric:
                    return typeof(System.Windows.Forms.NumericUpDown);
                case ControlType.RadioButton:
                    return typeof(System.Windows.Forms.RadioButton);
            }
            return null;
        }
        #endregion

        #region Miscelanious Support routines
        /// <summary>
        /// Returns a collection of all controls in the Host
        /// </summary>
        /// <returns>IList</returns>
        public IList GetAllControls()
        {
            // Includes every control under the surface view, plus this HostControl itself.
            ArrayList al = Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers.ControlHelper.GetControls((Control)this.HostSurface.View);
            al.Add(this);
            return al;
        }

        /// <summary>
        /// Resave all datawindows and close.
        /// </summary>
        internal void ResaveAll()
        {
            // Each listed DataWindow is opened through the shell and taken back as the current
            // document. It is marked changed, saved, cleared and closed. DoEvents lets the UI
            // process pending messages between files. Nodes from GetExplorerItems carry a null
            // Tag.
            foreach (TreeNode node in GetExplorerItems())
            {
                // open the dw
                MainShell.FindInstance(null).DoOpen(new HostControl(), node.Text, node.Tag);
                // find the form that is open
                HostControl host = MainShell.FindInstance(null).CurrentDocumentsHostControl;
                if (host != null)
                {
                    host.FireDataChange();
                    host.Save();
                    host.ClearChanges();

                    // close it
                    MainShell.FindInstance(null).CloseTab();
                }
                Application.DoEvents();
            }
        }
        #endregion

        #region Mapping Report
        /// <summary>
        /// Lists the stored errors for this DataWindow; it returns "" when none are recorded,
        /// dropping the header built so far. Columns are the type padded to 18, the label padded to
        /// 28, the field text at least 20 wide and never cut, then the design comment.
        /// </summary>
        public string GetErrorReport()
        {
            Velneto.RISr2.Logging.Logger.Log(101869);

            System.Text.StringBuilder loStrB = new System.Text.StringBuilder();

            DataWindow loHost = _hostSurface.ComponentContainer.Components[0] as DataWindow;
            string lstrHostName = loHost.Name;
            loStrB.Append("DataWindow: " + lstrHostName);
            loStrB.Append("\r\n");
            if (mHashErrorsByForm[lstrHostName] == null)
                return "";
            foreach (object[] loObj in (ArrayList)mHashErrorsByForm[lstrHostName])
            {
                loStrB.Append("   ");
                loStrB.Append(MakeLen(loObj[1].ToString(), 18));
                loStrB.Append(MakeLen(loObj[0].ToString(), 28));
                loStrB.Append(MakeLenNoTrim(loObj[2].ToString(), 20));
                loStrB.Append(loObj[3] as string);
                loStrB.Append("\r\n");
            }

            loStrB.Append("\r\n");

            return loStrB.ToString();
        }

        /// <summary>
        /// First drops entries whose "DataWindow.&lt;name&gt;.dw.xml" no longer exists, then sorts
        /// the remaining names. A count summary, three names per line, is printed only when more
        /// than two DataWindows have errors. The per-window detail follows in the same layout as
        /// GetErrorReport.
        /// </summary>
        public static string GetErrorReportAll()
        {
            Velneto.RISr2.Logging.Logger.Log(101870);

            System.Text.StringBuilder loStrB = new System.Text.StringBuilder();
            ArrayList lrgLoStrKeys = new ArrayList(mHashErrorsByForm.Keys);
            lrgLoStrKeys.Sort();
            foreach (string lstrHostName in lrgLoStrKeys)
            {
                if (!File.Exists("DataWindow." + lstrHostName + ".dw.xml"))
                {
                    mHashErrorsByForm.Remove(lstrHostName);
                }
            }
            // Entries were removed, so the sorted key list is rebuilt from what remains.
            if (mHashErrorsByForm.Keys.Count != lrgLoStrKeys.Count)
            {
                lrgLoStrKeys = new ArrayList(mHashErrorsByForm.Keys);
                lrgLoStrKeys.Sort();
            }
            if (lrgLoStrKeys.Count > 2)
            {
                loStrB.Append("# of datawindows with errors: ");
                loStrB.Append(lrgLoStrKeys.Count);
                loStrB.Append("\r\n");
                loStrB.Append("\r\n");
                int i = 0;
                foreach (string lstrHostName in lrgLoStrKeys)
                {
                    if (i % 3 == 0 && i != 0)
                        loStrB.Append("\r\n");
                    i++;

                    loStrB.Append(MakeLen(((ArrayList)mHashErrorsByForm[lstrHostName]).Count.ToString(), 4));
                    loStrB.Append(MakeLen(lstrHostName, 31));
                }
                loStrB.Append("\r\n\r\n");
                loStrB.Append("\r\n\r\n");
            }
            foreach (string lstrHostName in lrgLoStrKeys)
            {
                loStrB.Append("DataWindow: " + lstrHostName);
                loStrB.Append("\r\n");
                foreach (object[] loObj in (ArrayList)mHashErrorsByForm[lstrHostName])
                {
                    loStrB.Append("   ");
                    loStrB.Append(MakeLen(loObj[1].ToString(), 18));
                    loStrB.Append(MakeLen(loObj[0].ToString(), 28));
                    loStrB.Append(MakeLenNoTrim(loObj[2].ToString(), 20));
                    loStrB.Append(loObj[3] as string);
                    loStrB.Append("\r\n");
                }

                loStrB.Append("\r\n");
            }
            return loStrB.ToString();
        }

        /// <summary>
        /// Groups controls first by filter text ("Field == value", or "" when there is none) and
        /// then by "Set.Table", and checks each mapping. Rows that fail a check go to this
        /// DataWindow's entry in mHashErrorsByForm instead of the report. That can leave a group
        /// empty, and an empty group prints nothing.
        /// </summary>
        public string GetMappingReport()
        {
            Velneto.RISr2.Logging.Logger.Log(101871);

            System.Text.StringBuilder loStrB = new System.Text.StringBuilder();

            Hashtable loConMapping = new Hashtable();
            InitDataSetCache();
            DataSetStore loDataSetStore = new DataSetStore();
            List<DataSet> lrgDataSets = new List<DataSet>();
            lrgDataSets.AddRange(CacheTrigger.GetCachedLookups());
            lrgDataSets.AddRange(mDataSetsCore.ToArray());
            foreach (DataSet loDs in lrgDataSets)
            {

                if (loDs == null || loDs.DataSetName == null)
                    continue;
                string lstrDataSetName = loDs.DataSetName.Trim();
                // Datasets are keyed by their trimmed name. A core dataset with the same name as a
                // cached lookup replaces it, because core datasets are added later.
                loDataSetStore[lstrDataSetName] = loDs;
            }


            if (_hostSurface.ComponentContainer.Components[0] is DataWindow)
            {
                DataWindow loDW = _hostSurface.ComponentContainer.Components[0] as DataWindow;

                if (loDW != null)
                {
                    ArrayList lstCtrlList = ControlHelper.GetControls(loDW);
                    foreach (Control loControl in lstCtrlList)
                    {

                        // Skip labels and menus and any control which is a child of the 
                        // drawing tool control. It has no value. It is just there to host a 3rd party tool..
                        if (loControl is Label || loControl is MenuStrip || IsChildOfDrawingTool(loControl))
                            continue;
                        string lstrConFilter = loDW.fieldInfoProvider.GetFilterField(loControl);
                        if (lstrConFilter == null || lstrConFilter.Length == 0)
                            lstrConFilter = "";
                        else
                            lstrConFilter = lstrConFilter + " == " + loDW.fieldInfoProvider.GetFilterValue(loControl);

                        // Get a hashtable of Hashtables based on the filter applied
                        if (!loConMapping.Contains(lstrConFilter))
                        {
                            loConMapping[lstrConFilter] = new Hashtable();
                        }
                        Hashtable loTableDataForFilter = loConMapping[lstrConFilter] as Hashtable;


                        // Key it off of the DataSet and Table.. 
                        string strDataSetName = loDW.fieldInfoProvider.GetDataSet(loControl) + "." + loDW.fieldInfoProvider.GetDataTable(loControl);

                        if (!loTableDataForFilter.Contains(strDataSetName))
                        {
                            loTableDataForFilter[strDataSetName] = new ArrayList();
                        }

                        ArrayList loRowsInTable = loTableDataForFilter[strDataSetName] as ArrayList;





                        string strFieldName = loDW.fieldInfoProvider.GetField(loControl);
                        bool blnMapped = true;

                        // Controls with both data loading and data saving disabled are left out of
                        // both the report and the error list.
                        if (!loDW.fieldInfoProvider.GetDataLoadingEnabled(loControl) &&
                            !loDW.fieldInfoProvider.GetDataSavingEnabled(loControl))
                        {
                            continue;
                        }


                        // A non-grid control with no field is listed as "<Not Mapped>", except
                        // buttons, group boxes, scroll bars, DataGridTextBox controls and controls
                        // with a null name, which are skipped.
                        if ((strFieldName == null || strFieldName.Length == 0) &
                            (!(loControl is DataGrid) & !(loControl is GridButtonBase)))
                        {
                            if ((loControl is Button) ||
                                (loControl is GroupBox) ||
                                (loControl is HScrollBar) ||
                                (loControl is VScrollBar) ||
                                (loControl is DataGridTextBox) ||
                                loControl.Name == null)
                                continue;
                            strFieldName = "<Not Mapped>";
                            blnMapped = false;
                        }
                        else
                        {

                            string strTableName = loDW.fieldInfoProvider.GetDataTable(loControl);
                            string strSetName = loDW.fieldInfoProvider.GetDataSet(loControl);

                            // A TextBoxSearch needs a SearchPanel value, and a matching
                            // "<panel>.dws.xml" file must exist in the working directory.
                            if (loControl is TextBoxSearch)
                            {
                                // This is a textboxsearch control.  Validate it.
                                if (((TextBoxSearch)loControl).SearchPanel != null &&
                                    ((TextBoxSearch)loControl).SearchPanel.Length > 0)
                                {
                                    if (!(System.IO.File.Exists(((TextBoxSearch)loControl).SearchPanel + ".dws.xml")))
                                    {
                                        strFieldName = "Search panel file '" + ((TextBoxSearch)loControl).SearchPanel + ".dws' no longer exists";
                                        blnMapped = false;
                                    }
                                }
                                else
                                {
                                    strFieldName = "Missing SearchPanel Property";
                                    blnMapped = false;
                                }
                            }

                            if (strSetName == null && !(loControl is GridButtonBase))
                            {
                                strFieldName = "<Not Mapped>";
                                blnMapped = false;
                            }
                            else if ((loControl is DataGrid) && ((strTableName == null || strTableName.Length == 0) && !(loControl is GridButtonBase)))
                            {
                                strFieldName = "<Not Mapped>";
                                blnMapped = false;
                            }
                            else if (!(loControl is GridButtonBase) && DataTableHelper.GetDataSet(strSetName, strTableName, loDataSetStore) == null)
                            {
                                blnMapped = false;
                                if (strTableName.StartsWith("SITE_"))
                                {
                                    // Hack for filter tables on the Worklist screen
                                    if (DataTableHelper.GetDataSet(strSetName, strTableName.Substring(5), loDataSetStore) != null)
                                        blnMapped = true;
                                    if (!blnMapped)
                                    {
                                        if (strTableName.Equals("SITE_PERFORMED_PROCEDURE_STEP") && strSetName.Equals("PPSDetail"))
                                            blnMapped = true;
                                        if (strTableName.Equals("SITE_SCHEDULED_PROCEDURE_STEP") && strSetName.Equals("SPSDetail"))
                                            blnMapped = true;
                                    }

                                    Velneto.RISr2.Datastore.WebReference.SiteTableDetails loSite =
                                        RISDataStore.getInstance().getSiteTableDetailsObj(strTableName.Substring(5));


                                    blnMapped = false;
                                    foreach (
                                        Velneto.RISr2.Datastore.WebReference.SiteTableDetails.MetaDataRow r in loSite.MetaData.Rows)
                                    {
                                        if (r.ColumnName.Equals(strFieldName))
                                        {
                                            blnMapped = true;
                                            break;
                                        }
                                    }
                                }
                                if (strSetName.Equals("SiteOrderList") || strSetName.Equals("SiteWorklist"))
                                    blnMapped = true; // user could type anything in
                                if (!blnMapped)
                                    strFieldName = strSetName + "." + strTableName + "." + strFieldName + " (is invalid)";
                            }
                            // Console output is redirected to a memory stream while the value is
                            // loaded. Any text written there counts as a failure, and its first
                            // line becomes the row's field text. The original Console.Out is
                            // restored in the outer finally.
                            if (blnMapped && !(loControl is GridButtonBase))
                            {
                                // If blnMapped then Validate that it can be loaded    
                                TextWriter tempOut = System.Console.Out;
                                try
                                {
                                    MemoryStream mstr = new MemoryStream();
                                    StreamWriter sr = new StreamWriter(mstr);
                                    try
                                    {
                                        Console.SetOut(sr);

                                        int liStart;
                                        DataTableHelper.GetValueFromDataSet(loControl, loDW, loDataSetStore, 0, out liStart, true);
                                        sr.Flush();
                                        if (mstr.Length > 0)
                                        {
                                            mstr.Position = 0;
                                            StreamReader sr2 = new StreamReader(mstr);
                                            string strLine = sr2.ReadLine();
                                            strFieldName = strLine;
                                            blnMapped = false;
                                        }
                                    }
                                    finally
                                    {
                                        sr.Close();
                                        sr.Dispose();
                                        mstr.Close();
                                        mstr.Dispose();
                                    }
                                }
                                finally
                                {
                                    Console.SetOut(tempOut);
                                }
                            }
                            // A combo box that passed so far is filled as a test. An exception's
                            // message becomes the field text.
                            if (loControl is ComboBox)
                            {
                                if (blnMapped)
                                {
                                    try
                                    {
                                        ControlHelper.DoPopulateCombo((ComboBox)loControl, loDataSetStore, false);
                                    }
                                    catch (Exception exc)
                                    {
                                        blnMapped = false;
                                        strFieldName = exc.Message;
                                    }
                                }
                            }
                            // The linked grid name must equal the Name of some control in the
                            // DataWindow. A valid link is shown as "{c:GridName}".
                            if (loControl is GridButtonBase)
                            {
                                string lstrName = ((GridButtonBase)loControl).LinkedDataGrid;
                                if (lstrName == null || lstrName.Length == 0)
                                {
                                    blnMapped = false;
                                    strFieldName = "Not Linked to a Grid";
                                }
                                else
                                {
                                    bool gridFound = false;
                                    foreach (Control c in ControlHelper.GetControls(loDW))
                                    {
                                        if (c.Name.Equals(lstrName))
                                        {
                                            gridFound = true;
                                            break;
                                        }
                                    }
                                    if (!gridFound)
                                    {
                                        blnMapped = false;
                                        strFieldName = "Linked Grid '" + lstrName + "' does not exist";
                                    }
                                }
                                if (blnMapped)
                                {
                                    strFieldName = "{c:" + lstrName + "}";
                                }
                            }

                            // A grid needs a table, a first table style with at least one column,
                            // and a MappingName on every column. If several columns lack it, the
                            // message names the last one.
                            if (loControl is DataGrid)
                            {
                                string strGridTableName = loDW.fieldInfoProvider.GetDataTable(loControl);
                                if (strGridTableName == null || strGridTableName.Length == 0)
                                {
                                    strFieldName = "<Grid Not Mapped>";
                                    blnMapped = false;
                                }
                                else
                                {
                                    // validate the filters that are mapped

                                    DataGrid dg = (DataGrid)loControl;
                                    if (dg.TableStyles.Count == 0 ||
                                        dg.TableStyles[0].GridColumnStyles.Count == 0)
                                    {
                                        strFieldName = "<No Columns - you need to add some>";
                                        blnMapped = false;
                                    }
                                    else
                                    {
                                        // Validate all of the column mappings
                                        foreach (DataGridColumnStyle cs in dg.TableStyles[0].GridColumnStyles)
                                        {
                                            if (cs.MappingName == null || cs.MappingName.Length == 0)
                                            {
                                                strFieldName = String.Format( // 0,1
                                                    "<Column '{0}' in data grid '{1}', MappingName propery is required.>",
                                                    cs.HeaderText, dg.Name);
                                                blnMapped = false;
                                            }

                                        }

                                    }

                                }

                            }

                        }

                        // Failing rows go to the static error list under this DataWindow's name
                        // instead of the report group.
                        if (!blnMapped)
                        {
                            if (!(mHashErrorsByForm.Contains(loDW.Name)))
                                mHashErrorsByForm[loDW.Name] = new ArrayList();
                            loRowsInTable = mHashErrorsByForm[loDW.Name] as ArrayList;
                        }


                        string strDesignComment = loDW.fieldInfoProvider.GetDesignComment(loControl);
                        // Design comments are marked with a leading "*" in both reports.
                        if (strDesignComment != null && strDesignComment.Length > 0)
                            strDesignComment = "*" + strDesignComment;

                        // Row layout: label, control type name, field text, design comment. The
                        // report and error writers index rows in this order.
                        loRowsInTable.Add(new object[]{GetLabel(loControl, loDW),
														  loControl.GetType().Name,
														  strFieldName,strDesignComment});
                    }
                }
            }
            loStrB.Append("Type              \tLabel                         \tField Mapping                 \tSet.Table, Filter");
            loStrB.Append("\r\n");
            loStrB.Append("-----             \t-----                         \t-------------                 \t---------------------");
            loStrB.Append("\r\n");
            foreach (string lstrLoadKeyFilter in loConMapping.Keys)
            {
                foreach (string lstrLoadKeyTable in (loConMapping[lstrLoadKeyFilter] as Hashtable).Keys)
                {
                    // Only the first row of each group shows "Set.Table, filter". Later rows get
                    // 30 spaces and a tab in that column, because the string is emptied after each
                    // row.
                    string strDataSetTable = lstrLoadKeyTable + ", " + lstrLoadKeyFilter;

                    foreach (object[] loN in (ArrayList)(loConMapping[lstrLoadKeyFilter] as Hashtable)[lstrLoadKeyTable])
                    {

                        if (loN[2] == null)
                            loN[2] = "";
                        loStrB.Append(" ");
                        // Control
                        loStrB.Append(MakeLen(loN[1].ToString(), 15));
                        // Label
                        loStrB.Append(MakeLen(loN[0].ToString(), 29));
                        // Field
                        loStrB.Append(MakeLen(loN[2].ToString(), 28));

                        // Set.Table,Filter
                        if (strDataSetTable.Length == 0)
                            loStrB.Append(MakeLen("", 30));
                        else
                            loStrB.Append(strDataSetTable);

                        // Comments
                        loStrB.Append(loN[3] as string);
                        strDataSetTable = "";

                        loStrB.Append("\r\n");
                    }
                }
            }
            return loStrB.ToString();
        }

        /// <summary>
        /// Walks up the parents, stopping before the first DataWindow, and returns true if any of
        /// them is a DrawingToolControl.
        /// </summary>
        private bool IsChildOfDrawingTool(Control ctr)
        {
            for (Control c = ctr.Parent; c != null && !(c is DataWindow); c = c.Parent)
            {
                if (c is DrawingToolControl)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Group boxes, check boxes and radio buttons with text use their own text, panels use
        /// their name, and a DataMappedLabel with a display format uses its text. Any other control
        /// is labelled from nearby sibling labels and falls back to its own name. The control must
        /// have a parent.
        /// </summary>
        private string GetLabel(Control ctr, DataWindow dw)
        {
            if ((ctr is GroupBox | ctr is CheckBox | ctr is RadioButton) && ctr.Text.Trim().Length > 0)
            {
                return ctr.Text;
            }
            else if (ctr is Panel)
                return ctr.Name;
            else if (ctr is DataMappedLabel && dw.fieldInfoProvider.GetDisplayFormat((DataMappedLabel)ctr) != null
                && dw.fieldInfoProvider.GetDisplayFormat((DataMappedLabel)ctr).Length > 0)
                return ctr.Text;

            int liNearestDistance = 200;
            Label toRet = null;
            foreach (Control c in ctr.Parent.Controls)
            {
                if (c is Label)
                {
                    int ctrMdl = c.Location.Y + c.Height / 2;

                    // stop looking above, if a label starts just 10 pixels above and is
                    // within 20 pixels of the left alignment of the control
                    if (((c.Location.X > ctr.Location.X - 10) && (c.Location.X < ctr.Location.X + 30)) &&
                        ((ctrMdl < ctr.Location.Y) && (ctrMdl > ctr.Location.Y - 20)))
                        return c.Text;

                    // Label to left is within 10 pixels of Control location and not OVER 200 pixels away
                    // We get the nearest Label that has a center to the right of our control
                    if ((ctrMdl > ctr.Location.Y) && (ctrMdl < ctr.Location.Y + ctr.Height))
                    {
                        // Example: a control at (120,50) with height 20, and a label at (20,52) of
                        // size 80x14 whose middle is 59. The label's right edge, 100, is left of
                        // 130 and 20 pixels away, which is under the running nearest distance, so
                        // this label is kept unless a closer one turns up.
                        int liLocX = c.Location.X + c.Width;
                        if ((liLocX < ctr.Location.X + 10) && (liLocX > ctr.Location.X - liNearestDistance))
                        {
                            if (liNearestDistance > ctr.Location.X - liLocX)
                            {
                                liNearestDistance = ctr.Location.X - liLocX;
                                toRet = c as Label;
                            }
                        }
                    }
                }
            }
            if (toRet != null)
                return toRet.Text;
            return ctr.Name;
        }

        /// <summary>
        /// Pads with spaces or cuts to exactly len characters, then adds a tab. For example,
        /// ("Label", 8) gives "Label   \t".
        /// </summary>
        private static string MakeLen(string a, int len)
        {
            while (a.Length < len)
            {
                a += " ";
            }
            if (a.Length > len)
            {
                a = a.Substring(0, len);
            }
            a += "\t";
            return a;
        }

        /// <summary>
        /// Longer text is kept whole instead of cut; only shorter text is padded to len.
        /// </summary>
        private static string MakeLenNoTrim(string a, int len)
        {
            if (a.Length > len)
                return MakeLen(a, a.Length);
            return MakeLen(a, len);
        }

        /// <summary>
        /// The disk cache is loaded on first use. A changed site signature empties both caches and
        /// records the new signature. The key joins the name, "~", the last-write ticks and the
        /// creation ticks, so touching the file forces a rebuild. On a miss the file is opened
        /// quickly, without lock checks, its old error entry is cleared, and the report is built
        /// and cached. The whole cache is then written to disk before the host is disposed.
        /// </summary>
        internal static string GetMappingReport(string file)
        {
            try
            {
                Velneto.RISr2.Logging.Logger.Log(101871, "File: " + file);

                if (mHashCachedMappingReportsByForm == null)
                {
                    ReadCacheFromDisk();
                }

                if (SiteChangesExists())
                {
                    mHashCachedMappingReportsByForm = new Hashtable();
                    mHashErrorsByForm = new Hashtable();
                    MarkNoSiteChanges();
                }


                Program.SetCorrectWorkingDir();
                string strNameVersion = "DataWindow." + file + ".xml";
                DateTime mod = File.GetLastWriteTime(strNameVersion);
                DateTime modDel = File.GetCreationTime(strNameVersion);
                string key = file + "~" + mod.Ticks.ToString() + modDel.Ticks.ToString();
                if (mHashCachedMappingReportsByForm.Contains(key))
                    return (string)mHashCachedMappingReportsByForm[key];

                HostControl hc = new HostControl();

                HostControl host = (HostControl)hc.Open(file, true);
                if (mHashErrorsByForm.Contains(host.DWName))
                    mHashErrorsByForm.Remove(host.DWName);

                try
                {
                    mHashCachedMappingReportsByForm[key] = host.GetMappingReport();
                    WriteCacheToDisk();

                    return (string)mHashCachedMappingReportsByForm[key];
                }
                finally
                {
                    host.Dispose();
                }
            }
            catch (FileLoadException exc)
            {
                // A FileLoadException is reported in a message box and gives an empty report.
                MessageBox.Show(exc.Message);
                return "";
            }
        }

        /// <summary>
        /// Clears only the in-memory tables; the cache file on disk is replaced at the next write.
        /// </summary>
        public static void ClearMappingCache()
        {
            Velneto.RISr2.Logging.Logger.Log(101872);

            if (mHashCachedMappingReportsByForm != null)
                mHashCachedMappingReportsByForm.Clear();
            if (mHashErrorsByForm != null)
                mHashErrorsByForm.Clear();
        }

        /// <summary>
        /// Layout: report count, then key and value pairs. Next comes the error count, then for
        /// each entry its key, row count, and per row a cell count and the cells. The site
        /// signature comes last. Each string is written with a presence flag, and cells that are
        /// not strings are written as null. FileMode.Create replaces any earlier file.
        /// </summary>
        private static void WriteCacheToDisk()
        {
            Velneto.RISr2.Logging.Logger.Log(101873);

            System.IO.FileStream fs = new FileStream("MappingCache.cshdat", FileMode.Create, FileAccess.Write);
            BinaryWriter bw = new BinaryWriter(fs);
            try
            {
                bw.Write(mHashCachedMappingReportsByForm.Count);
                foreach (DictionaryEntry loEntry in mHashCachedMappingReportsByForm)
                {
                    WriteCacheString(bw, loEntry.Key as string);
                    WriteCacheString(bw, loEntry.Value as string);
                }
                bw.Write(mHashErrorsByForm.Count);
                foreach (DictionaryEntry loEntry in mHashErrorsByForm)
                {
                    WriteCacheString(bw, loEntry.Key as string);
                    ArrayList loRows = loEntry.Value as ArrayList ?? new ArrayList();
                    bw.Write(loRows.Count);
                    foreach (object[] loRow in loRows)
                    {
                        bw.Write(loRow.Length);
                        foreach (object loCell in loRow)
                            WriteCacheString(bw, loCell as string);
                    }
                }
                WriteCacheString(bw, mStrSiteTablesAndColumns);
            }
            finally
            {
                bw.Close();
            }
        }

        /// <summary>
        /// Reads in the same order WriteCacheToDisk writes. The fields are assigned only after the
        /// whole file is read, so a failed read leaves empty tables instead of half-loaded ones;
        /// the stored signature is then left as it was. With no cache file both tables start empty.
        /// </summary>
        private static void ReadCacheFromDisk()
        {
            Velneto.RISr2.Logging.Logger.Log(101874);

            if (System.IO.File.Exists("MappingCache.cshdat"))
            {
                System.IO.FileStream fs = new FileStream("MappingCache.cshdat", FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                try
                {
                    Hashtable loReports = new Hashtable();
                    int liCount = br.ReadInt32();
                    for (int i = 0; i < liCount; i++)
                    {
                        string lstrKey = ReadCacheString(br);
                        loReports[lstrKey] = ReadCacheString(br);
                    }
                    Hashtable loErrors = new Hashtable();
                    liCount = br.ReadInt32();
                    for (int i = 0; i < liCount; i++)
                    {
                        string lstrKey = ReadCacheString(br);
                        int liRows = br.ReadInt32();
                        ArrayList loRows = new ArrayList();
                        for (int j = 0; j < liRows; j++)
                        {
                            object[] loRow = new object[br.ReadInt32()];
                            for (int k = 0; k < loRow.Length; k++)
                                loRow[k] = ReadCacheString(br);
                            loRows.Add(loRow);
                        }
                        loErrors[lstrKey] = loRows;
                    }
                    string lstrSiteTablesAndColumns = ReadCacheString(br);
                    mHashCachedMappingReportsByForm = loReports;
                    mHashErrorsByForm = loErrors;
                    mStrSiteTablesAndColumns = lstrSiteTablesAndColumns;
                }
                catch (Exception)
                {
                    mHashCachedMappingReportsByForm = new Hashtable();
                    mHashErrorsByForm = new Hashtable();
                }
                finally
                {
                    br.Close();
                }
            }
            else
            {
                mHashCachedMappingReportsByForm = new Hashtable();
                mHashErrorsByForm = new Hashtable();
            }
        }

        /// <summary>
        /// A boolean presence flag comes before the value, so null and non-null strings can be told
        /// apart when read back.
        /// </summary>
        private static void WriteCacheString(BinaryWriter writer, string value)
        {
            writer.Write(value != null);
            if (value != null)
                writer.Write(value);
        }

        private static string ReadCacheString(BinaryReader reader)
        {
            if (!reader.ReadBoolean())
                return null;
            return reader.ReadString();
        }

        /// <summary>
        /// Null until GetMappingReport(string) first loads the disk cache; ClearMappingCache allows
        /// for that null.
        /// </summary>
        private static Hashtable mHashCachedMappingReportsByForm = null;

        private static List<DataSet> mDataSetsCore = null;
        /// <summary>
        /// Runs once per process. It loads the "r2ds" assembly by name and creates one instance of
        /// every class in a namespace containing ".WebReference." whose direct base type is
        /// DataSet. Deeper subclasses of DataSet are not included.
        /// </summary>
        private void InitDataSetCache()
        {


            if (mDataSetsCore == null)
            {
                mDataSetsCore = new List<DataSet>();
                System.Reflection.Assembly a = System.Reflection.Assembly.Load("r2ds");
                System.Type[] loColTypes = a.GetTypes();
                foreach (System.Type lo in loColTypes)
                {
                    if (lo.FullName.Contains(".WebReference.") && lo.IsClass && lo.BaseType.Equals(typeof(DataSet)))
                    {
                        object o = System.Activator.CreateInstance(lo);
                        if (o is DataSet)
                            mDataSetsCore.Add((DataSet)o);
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
