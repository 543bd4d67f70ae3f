/*
 * The main designer window: a Windows Forms shell that holds the designer's controls, a public
 * sync flag, a permission dictionary, and the name prefix and suffix shared by DataWindow files.
 * Importing an FRM file runs in four steps. It picks a file, derives an output file name that no
 * existing file uses, converts the file to XML, refreshes the solution explorer, and opens the
 * result as a document in a new HostControl. InitForBugFix prepares a per-workspace build
 * directory under BUILD_DIR, named from Program.GetWSStr(). It runs a report template
 * initialisation only on its first effective call. Both paths depend on shared static state: the
 * current working directory, BUILD_DIR_RESOLVED and mBlnInitRan.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Forms;

using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabControl;
using ICSharpCode.SharpZipLib.Zip;


using Velneto.RISr2.DataWindow.FormDesigner.Host;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.DataWindow.FormDesigner.ToolWindows;
using Velneto.RISr2.DataWindow.FormDesigner;
using System.Windows.Forms.Integration;
using Velneto.RISr2.DataWindow.FormDesigner.Host.DocumentOutlineTree;

namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
	public partial class MainShell : System.Windows.Forms.Form
	{
        /// <summary>
        /// Public string flag that starts as "F"; other code can read or change it directly because
        /// it is a field, not a property.
        /// </summary>
        public string FlagSync                                                                     = "F";
        /// <summary>
        /// Maps a string key to a bool; it starts empty and no member here reads or writes it.
        /// </summary>
        private Dictionary <string, bool> dicHavePermissionForItem                                 = new Dictionary<string, bool>();

        /// <summary>
        /// DataWindow file names are built as DW_PREFIX + name + DW_SUFFIX, and the import handler
        /// strips both parts again to get the short name it opens.
        /// </summary>
        internal const string DW_PREFIX = "DataWindow.";
        internal const string DW_SUFFIX = ".xml";

        #region Controls

        public System.Windows.Forms.StatusBar StatusBar;
        private System.Windows.Forms.SplitContainer splitContainer3;
        public Velneto.RISr2.DataWindow.FormDesigner.ToolWindows.SolutionExplorer solutionExplorer1;
        public System.Windows.Forms.PropertyGrid propertyGrid1;
        public Velneto.RISr2.DataWindow.FormDesigner.Toolbox.Toolbox toolbox1;
        private Velneto.RISr2.DataWindow.FormDesigner.Toolbox.Toolbox toolbox2;
        private System.Windows.Forms.SplitContainer splitContainer4;
        public Velneto.RISr2.DataWindow.FormDesigner.ToolWindows.OutputWindow OutputWindow;
        private Velneto.RISr2.DataWindow.FormDesigner.Toolbox.Toolbox Toolbox;
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox cbxFormItems;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip tabContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeAllToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveAllToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem closeAllToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataWindowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem cleanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buildToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMappingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dwSearchToolMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem submitChangesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem revertChangesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem alignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem leftsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomsToolStripMenuItem;
        private System.Windows.Forms.ImageList tabImagesList;
        private System.Windows.Forms.TabControl tabTopRight;
        private System.Windows.Forms.TabPage tabSol;
        private System.Windows.Forms.TabPage tabTools;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ultraExplorerBar2;
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private Infragistics.Win.UltraWinDock.AutoHideControl _MainShellAutoHideControl;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainShellUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainShellUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainShellUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainShellUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem1;
        private System.Windows.Forms.Panel pnlToolstuffPlaceHolder;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageBlank;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem syncToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
        public System.Windows.Forms.ContextMenuStrip ctxMenuDesignerSurface;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem makeDynamicEnabledToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem unDockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem makeDynamicMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem resetTabOrdersToolStripMenuItem;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.RadioButton rdbDisplayLevel;
        private System.Windows.Forms.ContextMenuStrip contextMenuShowRawProps;
        private System.Windows.Forms.ToolStripMenuItem showAllPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem copyMappingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteMappingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compairPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tabEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unitTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoExpandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem testInRISToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showNavigationMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem importFRMToolStripMenuItem;
        private System.Windows.Forms.Button btnShowLevel;
        private System.Windows.Forms.ToolStripMenuItem resaveAllDWFilesToolStripMenuItem;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.ComboBox cbxShowLevel;
        private System.Windows.Forms.Button btnNew2;
        private System.Windows.Forms.ToolStripMenuItem tsmiContextBringToFront;
        private System.Windows.Forms.ToolStripMenuItem tsmiContextSendToBack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem bothToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem heightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem widthToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem makeSameSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem horizontalSpacingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem makeEqualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem increaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem decreaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticalSpacingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem makeEqualToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem increaseToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem decreaseToolStripMenuItem1;
        private System.Windows.Forms.ToolStrip toolStripDesignerTools;
        private System.Windows.Forms.ToolStripButton tsbAlignLefts;
        private System.Windows.Forms.ToolStripButton tsbAlignRights;
        private System.Windows.Forms.ToolStripButton tsbAlignTops;
        private System.Windows.Forms.ToolStripButton tsbAlignBottoms;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripButton tsbMakeSameWidth;
        private System.Windows.Forms.ToolStripButton tsbMakeSameHeight;
        private System.Windows.Forms.ToolStripButton tsbMakeSameSize;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripButton tsbHorizontalSpacingEqual;
        private System.Windows.Forms.ToolStripButton tsbHorizontalSpacingIncrease;
        private System.Windows.Forms.ToolStripButton tsbHorizontalSpacingDecrease;
        private System.Windows.Forms.ToolStripButton tsbVerticalSpacingEqual;
        private System.Windows.Forms.ToolStripButton tsbVerticalSpacingIncrease;
        private System.Windows.Forms.ToolStripButton tsbVerticalSpacingDecrease;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripButton tsbBringToFront;
        private System.Windows.Forms.ToolStripButton tsbSendToBack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem orderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bringToFrontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendToBackToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteSearchBar;
        private System.Windows.Forms.Control documentOutLine;
        private object documentOutlineView1;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;

        #endregion

        public event EventHandler LogoutClicked;

		#region Properties

        /// <summary>
        /// Read-only access to splitter1, so outside code can reach the explorer splitter without
        /// the field itself being public.
        /// </summary>
        public Splitter ExplorerSpliter
        {
            get
            {
                return splitter1;
            }
        }

		#endregion

		/// <summary>
		/// Imports FRM files: each chosen file is converted to a DataWindow XML file in the working
		/// directory, then opened in the designer.
		/// </summary>
		private void importFRMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckFileExists makes the dialog reject names of missing files, and DefaultExt
            // supplies "frm" when the user types a name without an extension.
            System.Windows.Forms.FileDialog frmOpen = new OpenFileDialog();
            frmOpen.CheckFileExists = true;
            frmOpen.DefaultExt = "frm";

            // If the dialog is cancelled or closed, nothing is converted or opened.
            if (frmOpen.ShowDialog() == DialogResult.OK)
            {
                string strPreCurrentDir = System.IO.Directory.GetCurrentDirectory();
                // The output names built below are relative paths. File.Exists and the converter
                // therefore resolve them against the current working directory, which this call
                // sets first.
                Program.SetCorrectWorkingDir();

                try
                {
                    // FileNames holds every file the dialog returned, and each one goes through
                    // the same name, convert, refresh and open steps in turn.
                    foreach (var strFilename in frmOpen.FileNames)
                    {
                        // Example: importing Orders.frm first tries
                        // "DataWindow.dwImport.Orders.dw.xml".
                        string strOutput = DW_PREFIX + "dwImport." + Path.GetFileNameWithoutExtension(strFilename) + ".dw" + DW_SUFFIX;
                        // The counter starts at 2, so the first clash gives "_2", the next "_3",
                        // and so on. The original unnumbered name counts as the first copy.
                        int intCount = 2;
                        // Keeps bumping the number until no file has that name, so an import never
                        // overwrites an earlier one. Example: if Orders.dw.xml and Orders_2.dw.xml
                        // exist, the output is "DataWindow.dwImport.Orders_3.dw.xml".
                        while (File.Exists(strOutput))
                        {
                            strOutput = DW_PREFIX + "dwImport." + Path.GetFileNameWithoutExtension(strFilename) + "_" + intCount++ + ".dw" + DW_SUFFIX;
                        }
                        // Writes the converted XML to the chosen output name. The name must be
                        // settled first, because the refresh and open steps below look for this
                        // exact file.
                        DataWindow.FormDesigner.FRMConvert.FRMConverter.ConvertFRMToXML(strFilename, strOutput);
                        // Refreshes the solution explorer so the new file is listed before it is
                        // opened.
                        this.RefreshSolutionExplorer(CurrentDocumentsHostControl);

                        // Derives the name the document is opened by. Example:
                        // "DataWindow.dwImport.Orders_3.dw.xml" loses the 11-character prefix to
                        // give "dwImport.Orders_3.dw.xml".
                        string shortName = strOutput.Substring(DW_PREFIX.Length);
                        // Cuts from the first ".xml" onward, turning "dwImport.Orders_3.dw.xml"
                        // into "dwImport.Orders_3.dw".
                        shortName = shortName.Remove(shortName.IndexOf(DW_SUFFIX));

                        // Opens the imported form by its short name in a fresh HostControl. The
                        // call goes through the instance that FindInstance(null) returns, not
                        // through this.
                        MainShell.FindInstance(null).DoOpen(new HostControl(), shortName);
                    }
                    // After the loop, refreshes once more, but only when a current documents host
                    // exists.
                    if(CurrentDocumentsHostControl != null)
                    {
                        this.RefreshSolutionExplorer(CurrentDocumentsHostControl);
                    }
                }
                finally
                {
                }
            }
        }

		#region Init Routines

        /// <summary>
        /// Makes sure the build directory for the current workspace string exists, and records it
        /// in BUILD_DIR_RESOLVED. Calls with an unchanged workspace string do nothing.
        /// </summary>
        public static void InitForBugFix()
        {
            // The workspace directory is BUILD_DIR plus the value of Program.GetWSStr(), with a
            // trailing backslash. Example: BUILD_DIR "Build" and workspace string "abc" give
            // "Build\abc\".
            string strBUILD_DIR_RESOLVED_PREV = BUILD_DIR + @"\" + Program.GetWSStr() + @"\";
            // Compares the computed path with the stored one, so the setup only runs when the
            // workspace path has changed since the last successful assignment.
            if (BUILD_DIR_RESOLVED != strBUILD_DIR_RESOLVED_PREV)
            {
                // Guards the ReportTemplateEditor initialisation so that it runs only once for all
                // later calls. The flag is set before the call, so a call that throws is not
                // retried. That call sits outside the try, so its exceptions reach the caller.
                if (!mBlnInitRan)
                {
                    mBlnInitRan = true;
                    DataWindow.FormDesigner.ContentArea.Prototyping.ReportTemplateEditor.InitToFixBug();
                }

                try
                {
                    // Creates the parent build directory first. Directory.CreateDirectory also
                    // creates any missing parent folders and does nothing if the folder already
                    // exists.
                    System.IO.Directory.CreateDirectory(BUILD_DIR);

                    string strPreCurrentDir = System.IO.Directory.GetCurrentDirectory();
                    // The stored path is updated before the workspace folder is created. If the
                    // creation below fails, a later call with the same workspace string still sees
                    // the paths as equal and skips the setup.
                    BUILD_DIR_RESOLVED = strBUILD_DIR_RESOLVED_PREV;
                    System.IO.Directory.CreateDirectory(BUILD_DIR_RESOLVED);
                }
                catch (System.Exception x)
                {
                    // Directory errors are caught and shown in a message box with this title, not
                    // passed to the caller.
                    string strTitle = "Vue RIS";
                    // The message box is owned by the first entry in Application.OpenForms.
                    r2Common.Controls.MessageBoxCS.ShowException(System.Windows.Forms.Application.OpenForms[0], x, strTitle, "");
                }
            }
        }

		#endregion
    }
}
