using System;
using System.Configuration;
using System.IO;

namespace Velneto.RISr2.Lib.util
{
    /// <summary>
    /// The RIS working folders of this machine. They lie under the folder of app setting
    /// "RISDirectory", by default "RISr2" in the user's home folder.
    /// </summary>
    public static class FolderHelper
    {
        /// <summary>
        /// The RIS working folders.
        /// </summary>
        public enum RISFolders
        {
            /// <summary>Data of the DataWindow designer (sub-folder "DataWindows").</summary>
            OptDataWindowFolders,
            /// <summary>The RIS client's folder (sub-folder "Client").</summary>
            CLIENTSIDE
        }

        /// <summary>
        /// The root of the working folders.
        /// </summary>
        public static string RISRootDirectory
        {
            get
            {
                string root = ConfigurationManager.AppSettings["RISDirectory"];
                if (string.IsNullOrEmpty(root))
                {
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "RISr2");
                }
                return root;
            }
        }

        /// <summary>
        /// The full path of the folder, without a trailing separator; the folder (and the client's
        /// "r2-dw-data" folder) is created if missing.
        /// </summary>
        public static string getRISDirectoryPath(RISFolders folder)
        {
            string path = Path.Combine(RISRootDirectory, folder == RISFolders.CLIENTSIDE ? "Client" : "DataWindows");
            Directory.CreateDirectory(folder == RISFolders.CLIENTSIDE ? Path.Combine(path, "r2-dw-data") : path);
            return path;
        }
    }
}
