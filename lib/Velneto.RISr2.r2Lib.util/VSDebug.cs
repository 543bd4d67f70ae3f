using System.Diagnostics;
using Velneto.RISr2.Logging;

namespace Velneto.RISr2.r2Lib.util
{
    /// <summary>
    /// Developer diagnostics: to the debugger output and the debug log.
    /// </summary>
    public static class VSDebug
    {
        /// <summary>
        /// Writes a diagnostic line.
        /// </summary>
        public static void WriteLine(string message)
        {
            Debug.WriteLine(message);
            Logger.Debug(message);
        }
    }
}
