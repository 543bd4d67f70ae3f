using System.IO;
using Velneto.RISr2.Lib.util;

namespace Velneto.RISr2.r2Common.Reporting
{
    /// <summary>
    /// Local folders of the reporting documents, each ending in a separator so that a file name
    /// can be appended. They lie under the client folder and are created when first asked for.
    /// </summary>
    public static class ReportingSettings
    {
        /// <summary>Reports and previews.</summary>
        public static string ReportingPath
        {
            get { return Folder("Reporting"); }
        }

        /// <summary>Auto texts (standard answers).</summary>
        public static string ReportingAutoTextPath
        {
            get { return Folder(Path.Combine("Reporting", "AutoText")); }
        }

        /// <summary>Report templates.</summary>
        public static string ReportingTemplatesPath
        {
            get { return Folder(Path.Combine("Reporting", "Templates")); }
        }

        private static string Folder(string name)
        {
            string path = Path.Combine(FolderHelper.getRISDirectoryPath(FolderHelper.RISFolders.CLIENTSIDE), name);
            Directory.CreateDirectory(path);
            return path + Path.DirectorySeparatorChar;
        }
    }
}
