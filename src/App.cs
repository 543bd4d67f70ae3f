/*
 * Starts the designer as a single-instance Windows Forms application that shows a login dialog
 * before any main window and again after each logout. OnCreateMainForm loops on the login until it
 * is either confirmed or cancelled. Confirming creates the MainShell. Cancelling leaves no main
 * form. Any other dialog result shows the login anew. Logout closes the shell with a one-shot
 * FormClosed handler that re-enters the same login loop, so a new shell can replace the old one as
 * main form. Program also holds helpers that find and prepare the working folder for DataWindow
 * files under the RIS data-window root.
 */
using System;
using System.IO;
using System.Security.Principal;




using System.Windows.Forms;
using System.Management;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using log4net;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.DataWindow;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.Utils.Build;
using Velneto.RISr2.DataWindow.FormDesigner;

using Velneto.RISr2.r2Common;
using Velneto.RISr2.r2Common.Login;
using Velneto.RISr2.r2Common.Utils;

using Velneto.RISr2.DataWindow.FormDesigner.Utils.Audit;



namespace Velneto.RISr2.DataWindow.FormDesigner
{
    class App : WindowsFormsApplicationBase
    {
        public App()
        {
		    // A second launch is redirected to this running instance instead of starting another
		    // process.
		    this.IsSingleInstance = true;   
			this.EnableVisualStyles = true;
			ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        protected override void OnCreateMainForm()
        {
            // The loop repeats only when the dialog returns neither OK nor Cancel, and it shows a
            // fresh LoginView each time.
            while (true)
            {
                LoginView loginDialog = new LoginView();

                loginDialog.setText("Vue RIS", "V " + Application.ProductVersion.Substring(0, Application.ProductVersion.IndexOf(".", 3)), AboutController.GetVersionBuildDescription());

                Screen primaryScreen = null;
                // If several screens were flagged Primary, the last one would win. The centring
                // below relies on one being found, because primaryScreen is used without a null
                // check.
                foreach (Screen s in Screen.AllScreens)
                {
                    if (s.Primary == true)
                        primaryScreen = s;
                }
                // Centres the dialog within the size of the primary working area: a 1920×1040 area
                // and a 400×300 dialog give (760, 370).
                loginDialog.Location = new System.Drawing.Point((primaryScreen.WorkingArea.Width / 2) - (loginDialog.Width / 2), (primaryScreen.WorkingArea.Height / 2) - (loginDialog.Height / 2));
                // A Manual start position makes ShowDialog keep the Location computed above
                // instead of choosing its own.
                loginDialog.StartPosition = FormStartPosition.Manual;
                DialogResult result = loginDialog.ShowDialog();
                loginDialog.StartPosition = FormStartPosition.CenterScreen;
                if (result == DialogResult.OK)
                {
                    // The logout subscription is attached to every new shell, so each sign-in can
                    // be ended by logout.
                    this.MainForm = new MainShell();
                    ((MainShell)this.MainForm).LogoutClicked += new EventHandler(MainShell_LogoutClicked);
                    break;//break from loop
                }
                else if (result == DialogResult.Cancel)
                {
                    // Cancel leaves MainForm as it was: null at start-up, or the closed shell when
                    // this is re-entered from MainShell_FormClosed.
                    break;//break out of loop
                }
            }
            base.OnCreateMainForm();
        }

        /// <summary>
        /// Logout closes the main window; once it is closed the login shows again, as at start.
        /// </summary>
        private void MainShell_LogoutClicked(object sender, EventArgs e)
        {
            Form loShell = this.MainForm;
            // Close raises FormClosed before it returns, so the new login runs inside Close.
            // Removing the handler right after keeps a later close of this same form from
            // reopening the login.
            loShell.FormClosed += new FormClosedEventHandler(MainShell_FormClosed);
            loShell.Close();
            loShell.FormClosed -= new FormClosedEventHandler(MainShell_FormClosed);
        }

        /// <summary>
        /// Hides the closed main window and shows the login again. A sign-in's new main window
        /// becomes the main form before the closed one is destroyed, which would end the program;
        /// on Cancel the closed one stays the main form, and the program ends with it.
        /// </summary>
        private void MainShell_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((Form)sender).Hide();
            // Re-enters the login loop, which either replaces MainForm with a new shell or, on
            // Cancel, leaves this closed form as MainForm.
            OnCreateMainForm();
            if (this.MainForm != sender)
            {
                // The new shell is shown explicitly here, because it is created while the
                // application is already running.
                this.MainForm.Show();
            }
        }
    }


    static class Program
    {
        /// <summary>
        /// Windows Forms requires its UI thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                new App().Run(args);
            }
            catch (NoStartupFormException)
            {
                // Cancel at the login leaves no main form; the program simply ends.
            }
        }

        private static void SetFolderCompression(System.IO.DirectoryInfo path, bool on)
        {
            if (path.Exists)
            {
                // WMI object paths need their backslashes doubled, so C:\dw becomes
                // Win32_Directory.Name="C:\\dw".
                using (ManagementObject dir = new ManagementObject("Win32_Directory.Name=\"" + path.FullName.Replace("\\", "\\\\") + "\""))
                {
                    if(on)
                    {
                        // Compress and Uncompress are Win32_Directory methods called with no
                        // arguments, and their return value is ignored.
                        dir.InvokeMethod("Compress", null, null);
                    }
                    else
                    {
                        dir.InvokeMethod("Uncompress", null, null);
                    }
                }
            }
        }

        public static void SetCorrectWorkingDir()
        {
            string curPath;
            curPath = RisDatawindowRootDirectory;

            if (Directory.Exists(curPath))
            {
                string tempStr = curPath;
                //remove trailing '\\'
                while (tempStr.EndsWith(@"\"))
                    tempStr = tempStr.Substring(0, tempStr.Length - 1);
                DirectoryInfo dInfo = new DirectoryInfo(tempStr);
                //uncompress the folder if it is compressed
                long fileCompressBit = 0x800;   /* FILE_ATTRIBUTE_COMPRESSED */
                // The folder's attributes are tested against that bit, and only a compressed
                // folder is passed to WMI.
                long fileAttrs = (long)dInfo.Attributes;
                if ((fileAttrs & fileCompressBit) == fileCompressBit)
                {
                    // Any failure to uncompress is swallowed, so the working folder is still set
                    // even when compression stays on.
                    try
                    {
                        SetFolderCompression(dInfo, false);
                    }
                    catch
                    {
                    }
                }
            }

            // curPath keeps the root's trailing backslash, so the result is the root, then the
            // GetWSStr value, then a final backslash. CreateDirectory also builds any missing
            // parent, including the root itself.
            curPath += GetWSStr() + "\\";
            if (!Directory.Exists(curPath))
                Directory.CreateDirectory(curPath);

            // Relative paths opened after this call resolve inside that folder.
            Directory.SetCurrentDirectory(curPath);
        }

        public static string GetWSStr()
        {
            return UserContext.GetWSPathStringForDWFiles();
        }

        public static string RisDatawindowRootDirectory
        {
            // The root is the OptDataWindowFolders path from FolderHelper with \r2-dw-data\
            // appended, so it always ends with a backslash.
            get { return Velneto.RISr2.Lib.util.FolderHelper.getRISDirectoryPath(FolderHelper.RISFolders.OptDataWindowFolders) + @"\r2-dw-data\"; }
        }
      

        public static void DoEvents()
        {
            //Nothing for now
        }
    }
}
