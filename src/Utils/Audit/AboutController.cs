using System;
using System.IO;
using System.Reflection;

namespace Velneto.RISr2.DataWindow.FormDesigner.Utils.Audit
{
    /// <summary>
    /// Version facts shown by the login dialog and the About box.
    /// </summary>
    public static class AboutController
    {
        /// <summary>
        /// "Build &lt;version&gt; (&lt;date&gt;)" of the running program.
        /// </summary>
        public static string GetVersionBuildDescription()
        {
            Assembly assembly = typeof(AboutController).Assembly;
            DateTime built = File.GetLastWriteTime(assembly.Location);
            return "Build " + assembly.GetName().Version + " (" + built.ToString("yyyy-MM-dd") + ")";
        }
    }
}
