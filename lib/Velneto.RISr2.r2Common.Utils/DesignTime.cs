using System.ComponentModel;
using System.Diagnostics;

namespace Velneto.RISr2.r2Common.Utils
{
    /// <summary>
    /// Tells whether the code runs inside a forms designer rather than in the program.
    /// </summary>
    public static class DesignTime
    {
        /// <summary>
        /// True inside a forms designer.
        /// </summary>
        public static bool Check
        {
            get
            {
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                {
                    return true;
                }
                string process = Process.GetCurrentProcess().ProcessName;
                return process == "devenv" || process == "DesignToolsServer";
            }
        }
    }
}
