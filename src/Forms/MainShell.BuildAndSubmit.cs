/*
 * Handles the Data Windows menu commands that act on the whole working folder. Build runs a lookup
 * check and then generates C# for every form file in batches through a generator process, with a
 * progress window that can cancel between batches. It saves the generated code and compiles it
 * with the CodeDOM C# provider. Submit and revert share one path: submit copies the writable forms
 * aside, uploads and unlocks the chosen ones, calls the revert handler to reload everything from
 * the server, then puts the other copies back. Backup zips the forms before submit or revert
 * changes them.
 */
namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using CacheImplementation;
    using ICSharpCode.SharpZipLib.Zip;
    using Microsoft.CSharp;
    using Velneto.RISr2.Datastore;
    using Velneto.RISr2.Datastore.WebReference;
    using Velneto.RISr2.DataWindow.FormDesigner.Host;
    using Velneto.RISr2.DataWindow.FormDesigner.Utils.Build;
    using Velneto.RISr2.r2Common.Controls;
    using Velneto.RISr2.r2Common.Utils;

    /// <summary>
    /// The Data Windows menu's file commands: build, submit, revert, mapping report and backups.
    /// </summary>
    public partial class MainShell
    {
        /// <summary>
        /// Checks the forms, generates their code with the code generator and compiles it into
        /// DataWindow.dll; checks and errors go to the output window.
        /// </summary>
        private void buildToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every relative path below resolves against the current directory, so the working
            // directory is set first.
            Program.SetCorrectWorkingDir();
            List<string> files = new List<string>();
            // The pattern takes both .dw and .dwc form files; sorting fixes the order in which
            // batches are generated and counted.
            foreach (string file in Directory.GetFiles(".", "*.dw*.xml"))
            {
                files.Add(Path.GetFileName(file));
            }
            files.Sort();

            OutputWindow.RichTextBox.Text = "";
            splitContainer4.Panel2Collapsed = false;
            // The check's error text is only reported; the build goes on whatever it finds.
            PrebuildResult check = new PrebuildProcess(files, null, null).Filter(new List<IPrebuildFilter> { new InconsistentLookupFilter() }, false);
            if (check.Error != null)
            {
                OutputWindow.RichTextBox.AppendText(check.Error);
            }

            ClearBuildDirectory();
            m_blnBuildCancelled = false;
            m_Progress = null;
            ShowProgressThread(files.Count);
            // Waits in 10 ms steps until the progress window exists and has a handle, so SetValue
            // and Done below have a window to act on.
            while (m_Progress == null || !m_Progress.IsHandleCreated)
            {
                System.Threading.Thread.Sleep(10);
            }
            try
            {
                for (int i = 0; i < files.Count && !m_blnBuildCancelled; i++)
                {
                    // GenerateCode takes i by ref and may advance it past several files, so first
                    // keeps where this batch began and the inner loop walks files[first..i].
                    int first = i;
                    using (Process generator = GenerateCode(files, ref i))
                    {
                        // The generator must exit before its .cs output is read.
                        generator.WaitForExit();
                    }
                    for (int j = first; j <= i; j++)
                    {
                        string generated = files[j] + ".cs";
                        if (File.Exists(generated))
                        {
                            // Each generated file is handed to SaveCode and then deleted, so a
                            // leftover .cs from an earlier run is not taken for new output.
                            SaveCode(files[j], File.ReadAllText(generated));
                            File.Delete(generated);
                        }
                        else
                        {
                            OutputWindow.RichTextBox.AppendText("No code was generated for " + files[j] + "\r\n");
                        }
                    }
                    if (m_Progress != null)
                    {
                        // i + 1 is the count of files done, since i now points at the last file of
                        // the batch.
                        m_Progress.SetValue(i + 1);
                        // Cancel is checked only between batches; a batch already running
                        // finishes.
                        m_blnBuildCancelled = m_Progress.Cancelled;
                    }
                }
            }
            finally
            {
                if (m_Progress != null)
                {
                    // Runs even if generation throws, so the progress window is always told it is
                    // done.
                    m_Progress.Done();
                }
            }

            // A cancelled build skips the compile, and the code saved so far stays in place.
            if (!m_blnBuildCancelled)
            {
                DoCodeCompile(false);
            }
        }

        /// <summary>
        /// Compiles the generated code of the build folder into DataWindow.dll, or, for a test in
        /// the RIS client, the renamed copy in its test folder. Errors go to the output window.
        /// </summary>
        private bool DoCodeCompile(bool forTesting)
        {
            // A test build reads the test subfolder of the build directory and writes
            // DataWindow.dll there; a normal build writes it to the working folder.
            string sourceDir = forTesting ? BUILD_DIR_RESOLVED + "test\\" : BUILD_DIR_RESOLVED;
            string[] sources = Directory.GetFiles(sourceDir, "*.cs");
            CompilerParameters parameters = new CompilerParameters();
            parameters.OutputAssembly = Path.GetFullPath(forTesting ? sourceDir + "DataWindow.dll" : "DataWindow.dll");
            parameters.ReferencedAssemblies.AddRange(new string[] { "System.dll", "System.Data.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Xml.dll" });
            // The DataWindowBase assembly, Infragistics.Win and this designer are referenced by
            // the locations of their loaded assemblies, so the generated code can use their types.
            parameters.ReferencedAssemblies.Add(typeof(DataWindowBase.DataWindow).Assembly.Location);
            parameters.ReferencedAssemblies.Add(typeof(Infragistics.Win.DefaultableBoolean).Assembly.Location);
            parameters.ReferencedAssemblies.Add(GetType().Assembly.Location);

            CompilerResults results;
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                results = provider.CompileAssemblyFromFile(parameters, sources);
            }
            // The collection holds warnings as well as errors, and all of them are written out.
            foreach (CompilerError error in results.Errors)
            {
                OutputWindow.RichTextBox.AppendText(error.ToString() + "\r\n");
            }
            // HasErrors ignores warnings, so a compile that has only warnings counts as built.
            bool built = !results.Errors.HasErrors;
            OutputWindow.RichTextBox.AppendText(built
                ? "Build succeeded: " + sources.Length + " forms compiled into " + parameters.OutputAssembly + "\r\n"
                : "Build failed.\r\n");
            return built;
        }

        /// <summary>
        /// Uploads the chosen changed files as new versions with the comment and unlocks them; the
        /// others stay local changes.
        /// </summary>
        private void submitChangesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CloseAll())
            {
                MessageBoxCS.Show("Operation was canceled. All windows must be closed in order to submit changes.");
                return;
            }
            Program.SetCorrectWorkingDir();
            List<string> changedFiles = new List<string>();
            foreach (string file in GetAllDataWindowFiles("."))
            {
                // Writable data window files other than dlls count as changed; read-only ones are
                // not offered.
                if (!file.EndsWith(".dll") && (File.GetAttributes(file) & FileAttributes.ReadOnly) == 0)
                {
                    changedFiles.Add(Path.GetFileName(file));
                }
            }
            SubmitChanges dialog = new SubmitChanges(changedFiles);
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            Backup("ActionSubmit");
            // Every changed file is copied to tmp before the revert below deletes the local forms,
            // so the files not submitted can be restored afterwards.
            Directory.CreateDirectory(".\\tmp\\");
            foreach (string file in changedFiles)
            {
                File.Copy(file, ".\\tmp\\" + file, true);
            }

            RISDataStore rds = RISDataStore.getInstance();
            foreach (string file in dialog.SelectedFiles)
            {
                // A chosen file that is no longer on disk is skipped without notice.
                if (File.Exists(file))
                {
                    rds.updateConfigurationFile(file, true, File.ReadAllBytes(file), "DATAWINDOW", dialog.ChangeComment);
                    rds.unlockConfigurationFile(file);
                }
            }

            // A null sender skips the revert's confirmation, window closing and second backup,
            // which submit has already done.
            revertChangesToolStripMenuItem_Click(null, null);
            // This must follow the revert, which replaces every local form with the server copy.
            RestoreFromTmp(dialog.NotSelectedFiles);
        }

        /// <summary>
        /// Replaces every local form with the server's latest version and releases the user's
        /// locks; local files the server does not have are removed.
        /// </summary>
        private void revertChangesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a menu click, which has a non-null sender, asks for confirmation, closes the
            // windows and makes a backup.
            if (sender != null)
            {
                if (MessageBoxCS.Show("This will replace all local changes with the files stored in the database.", "Revert Changes", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }
                if (!CloseAll())
                {
                    MessageBoxCS.Show("Operation was canceled. All windows must be closed to guarantee a successful revert.");
                    return;
                }
                Backup("ActionRevert");
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // DBFileStore is prepared first; then the local forms are deleted and replaced by
                // copies from it.
                InitDBFileStore();
                DeleteAllDWs(".");
                CopyDWs(".\\DBFileStore\\", ".\\");

                RISDataStore rds = RISDataStore.getInstance();
                decimal me = UserContext.getInstance().userPersonKey;
                ConfigurationFileList files = rds.getConfigurationFileList(SimpleCache.FileSchema);
                foreach (ConfigurationFileList.CONFIGURATION_FILERow file in files.CONFIGURATION_FILE.Rows)
                {
                    // The null check must come first because a typed DataSet row throws when a
                    // null column is read; only locks held by the current user are released.
                    if (!file.IsLOCKED_BY_PERSON_KEYNull() && file.LOCKED_BY_PERSON_KEY == me)
                    {
                        rds.unlockConfigurationFile(file.NAME);
                    }
                }
                RefreshSolutionExplorer(curContext);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the mapping report of the open form, or the mapping errors of every form.
        /// </summary>
        private void viewMappingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.SetCorrectWorkingDir();
            string report;
            if (CurrentDocumentsHostControl != null)
            {
                report = CurrentDocumentsHostControl.GetMappingReport();
            }
            else
            {
                // Only .dw.xml forms are passed through here, not .dwc ones.
                foreach (string file in Directory.GetFiles(".", "*.dw.xml"))
                {
                    // The form name is the file name without .xml and without DW_PREFIX at its
                    // start; the return value is discarded, and the text shown is what
                    // GetErrorReportAll returns after every form has been passed through.
                    HostControl.GetMappingReport(Path.GetFileNameWithoutExtension(file).Substring(DW_PREFIX.Length));
                }
                report = HostControl.GetErrorReportAll();
            }
            splitContainer4.Panel2Collapsed = false;
            OutputWindow.RichTextBox.Text = report;
        }

        /// <summary>
        /// Keeps a zip of the working forms (or of one file) before an action changes them.
        /// </summary>
        private void Backup(string action, string file = null)
        {
            Program.SetCorrectWorkingDir();
            Directory.CreateDirectory("Backup");
            // Milliseconds in the timestamp keep two backups made within the same second from
            // sharing a name.
            string zipName = Path.Combine("Backup", DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + "_" + action + ".zip");
            // The default regex takes names that contain .dw and end in .xml; with a file, the
            // escaped name is anchored at both ends, so only that file matches.
            string filter = file == null ? @"\.dw.*\.xml$" : "^" + System.Text.RegularExpressions.Regex.Escape(Path.GetFileName(file)) + "$";
            // recurse is false, so only files directly in the working folder are zipped and the
            // Backup folder's contents are left out.
            new FastZip().CreateZip(zipName, ".", false, filter);
        }
    }
}
