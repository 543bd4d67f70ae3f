/*
 * Drives the build, clean, test-in-RIS, submit and revert commands of the main shell's Data
 * Windows menu on form files written into the working folder. Each test writes a minimal form with
 * NewForm and calls a private handler by name through TestSupport, or clicks the menu item itself.
 * It then checks the output window, the files on disk and their read-only flag, or the
 * configuration files held by the shared data store. Tests delete the form files they wrote,
 * because the build compiles every form in the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.Lib.util;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    /// <summary>
    /// The Data Windows menu's file commands on forms in the workstation folder, against the
    /// server stand-in's configuration files.
    /// </summary>
    public class DataWindowFileTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, but every instance gets the same main window.
        /// </summary>
        private readonly MainShell mShell = TestSupport.MainWindow;

        public DataWindowFileTests()
        {
            // The commands ask about every tab with changes; those other screens left are closed first.
            mShell.CloseAll(false);
        }

        [Fact]
        public void BuildCompilesTheFormsIntoDataWindowDllAndCleanRemovesIt()
        {
            // A form holding one Label. Its name reappears as the generated type
            // DataWindow.Forms.DataWindow_ plus the name.
            string name = NewForm(@"<Object type=""System.Windows.Forms.Label, System.Windows.Forms"" name=""lblName"" children=""Controls""><Property name=""Text"">Name:</Property><Property name=""Location"">10,10</Property></Object>");

            TestSupport.Invoke(mShell, "buildToolStripMenuItem_Click", null, EventArgs.Empty);

            // The output text is passed as the failure message, so a failed build shows its log.
            Assert.True(Output().Contains("Build succeeded"), Output());
            Assert.NotNull(Assembly.Load(File.ReadAllBytes("DataWindow.dll")).GetType("DataWindow.Forms.DataWindow_" + name));
            TestSupport.Invoke(mShell, "cleanToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.False(File.Exists("DataWindow.dll"));
            // Clean must also leave the build directory empty.
            Assert.Empty(Directory.GetFiles(MainShell.BUILD_DIR_RESOLVED));
            File.Delete(FileName(name));
        }

        [Fact]
        public void BuildErrorsGoToTheOutputWindow()
        {
            // The type named here does not exist, so the build must fail and name it.
            string name = NewForm(@"<Object type=""System.Windows.Forms.NoSuchControl, System.Windows.Forms"" name=""ctlLost"" children=""Controls"" />");

            TestSupport.Invoke(mShell, "buildToolStripMenuItem_Click", null, EventArgs.Empty);
            // The broken form is deleted before the asserts run, so a failing assertion can't
            // leave it behind to fail every later build.
            File.Delete(FileName(name));

            Assert.Contains("NoSuchControl", Output());
            Assert.Contains("Build failed.", Output());
        }

        [Fact]
        public void TestInRISCopiesTheBuildIntoTheClientsDataWindowFolderAndLoadsTheTestBuild()
        {
            string name = NewForm("");

            // Clicking the real menu item runs whatever handlers are wired to its Click event.
            TestSupport.Field<ToolStripMenuItem>(mShell, "testInRISToolStripMenuItem").PerformClick();
            // The static flag is read and then reset before the asserts, so later tests never keep
            // loading the test build even when an assertion fails.
            bool usingTestBuild = CachableDWContainer.UsingTestDLL;
            CachableDWContainer.UsingTestDLL = false;
            File.Delete(FileName(name));

            Assert.True(File.Exists(Path.Combine(FolderHelper.getRISDirectoryPath(FolderHelper.RISFolders.CLIENTSIDE), "r2-dw-data", "DataWindowNew.dll")));
            Assert.True(usingTestBuild);
        }

        [Fact]
        public void SubmitUploadsTheChosenFilesAndKeepsTheOthersLocal()
        {
            string submitted = NewForm("");
            string kept = NewForm("");

            // While the handler runs, every modal form is passed to the callback. In the
            // SubmitChanges dialog the kept file is unchecked, a comment is typed and OK is
            // clicked; any other form is answered with its No button.
            TestSupport.WhileDialogsOpen(() => TestSupport.Invoke(mShell, "submitChangesToolStripMenuItem_Click", null, EventArgs.Empty), form =>
            {
                SubmitChanges dialog = form as SubmitChanges;
                if (dialog != null)
                {
                    TreeView files = TestSupport.Field<TreeView>(dialog, "filesTreeView");
                    // File nodes sit one level under the top nodes and are labelled with the full
                    // file name, for example DataWindow.Test1a2b3c4d.dw.xml.
                    files.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == FileName(kept)).Checked = false;
                    TestSupport.Field<RichTextBox>(dialog, "commentRichTextBox").Text = "first version";
                    TestSupport.Field<Button>(dialog, "btnOK").PerformClick();
                }
                else
                {
                    TestSupport.Press(form, "No");
                }
                return true;
            });

            ConfigurationFileList history = RISDataStore.getInstance().getConfigurationFileHistory(FileName(submitted));
            // A file submitted for the first time becomes version 1 on the server.
            Assert.Equal(1m, history.CONFIGURATION_FILE.Cast<ConfigurationFileList.CONFIGURATION_FILERow>().Max(r => r.VERSION));
            // The submitted file is made read-only locally, while the unchecked one stays writable
            // and unknown to the server.
            Assert.True(IsReadOnly(submitted));
            Assert.False(IsReadOnly(kept));
            Assert.Empty(RISDataStore.getInstance().getConfigurationFileHistory(FileName(kept)).CONFIGURATION_FILE);
            File.Delete(FileName(kept));
        }

        [Fact]
        public void RevertingAFileBringsBackTheServersVersionAndReleasesTheLock()
        {
            string name = NewForm("");
            RISDataStore rds = RISDataStore.getInstance();
            // This sets up the state a revert must undo: the server holds a first version, the
            // current user holds its lock, and the local copy has an extra edit.
            rds.updateConfigurationFile(FileName(name), true, File.ReadAllBytes(FileName(name)), "DATAWINDOW", "from the server");
            Assert.True(rds.lockConfigurationFile(FileName(name)));
            File.AppendAllText(FileName(name), "<!-- a local edit -->");

            // RevertFile takes the form name with ".dw". AnswerMessages answers each message box
            // with OK and returns their texts, and exactly one is expected.
            var prompts = TestSupport.AnswerMessages(() => TestSupport.Invoke(mShell, "RevertFile", name + ".dw"), "OK");

            Assert.Single(prompts);
            Assert.DoesNotContain("a local edit", File.ReadAllText(FileName(name)));
            Assert.True(IsReadOnly(name), "read-only");
            // Locking succeeds again only because revert released the lock, and the test unlocks
            // afterwards to leave the server clean.
            Assert.True(rds.lockConfigurationFile(FileName(name)), "lock");
            rds.unlockConfigurationFile(FileName(name));
        }

        [Fact]
        public void RevertingAFileTheServerDoesNotHaveRemovesIt()
        {
            string name = NewForm("");

            TestSupport.AnswerMessages(() => TestSupport.Invoke(mShell, "RevertFile", name + ".dw"), "OK");

            // Without a server copy, revert deletes the local file.
            Assert.False(File.Exists(FileName(name)));
        }

        /// <summary>
        /// File names are relative, so the working folder is set first. The controls XML is
        /// inserted ahead of the Name and Size properties of a root DataWindow object named
        /// "DataWindow." plus the name.
        /// </summary>
        private static string NewForm(string controls)
        {
            Program.SetCorrectWorkingDir();
            string name = "Test" + Guid.NewGuid().ToString("N").Substring(0, 8);
            File.WriteAllText(FileName(name), @"<Object type=""Velneto.RISr2.DataWindow.DataWindowBase.DataWindow, DataWindowBase"" name=""DataWindow." + name + @""" children=""Controls"">"
                + controls + @"<Property name=""Name"">" + name + @"</Property><Property name=""Size"">300, 200</Property></Object>", Encoding.UTF8);
            return name;
        }

        private static string FileName(string name)
        {
            // For example, "Test1a2b3c4d" maps to "DataWindow.Test1a2b3c4d.dw.xml", while the
            // shell's commands take "Test1a2b3c4d.dw".
            return "DataWindow." + name + ".dw.xml";
        }

        private static bool IsReadOnly(string name)
        {
            return (File.GetAttributes(FileName(name)) & FileAttributes.ReadOnly) != 0;
        }

        private string Output()
        {
            return mShell.OutputWindow.RichTextBox.Text;
        }
    }
}
