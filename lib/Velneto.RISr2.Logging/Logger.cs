using System;
using log4net;

namespace Velneto.RISr2.Logging
{
    /// <summary>
    /// The application log: numbered entries (<see cref="Log(decimal)"/>) and the log4net calls,
    /// all written through the "r2" logger.
    /// </summary>
    public static class Logger
    {
        private static readonly ILog msLog = Velneto.RISr2.Lib.LogWriter.LogManager.GetCachedLogger("r2");

        /// <summary>
        /// True when debug entries are written.
        /// </summary>
        public static bool IsDebugEnabled
        {
            get { return msLog.IsDebugEnabled; }
        }

        /// <summary>
        /// True when information entries are written.
        /// </summary>
        public static bool IsInfoEnabled
        {
            get { return msLog.IsInfoEnabled; }
        }

        /// <summary>
        /// True when error entries are written.
        /// </summary>
        public static bool IsErrorEnabled
        {
            get { return msLog.IsErrorEnabled; }
        }

        /// <summary>
        /// Writes the numbered entry.
        /// </summary>
        public static void Log(decimal id)
        {
            msLog.Info("[" + id + "]");
        }

        /// <summary>
        /// Writes the numbered entry with its text.
        /// </summary>
        public static void Log(decimal id, string text)
        {
            msLog.Info("[" + id + "] " + text);
        }

        /// <summary>
        /// Writes the numbered entry for an exception, as an error.
        /// </summary>
        public static void Log(decimal id, Exception exception)
        {
            msLog.Error("[" + id + "] " + (exception == null ? string.Empty : exception.Message), exception);
        }

        /// <summary>
        /// Writes a debug entry.
        /// </summary>
        public static void Debug(object message)
        {
            msLog.Debug(message);
        }

        /// <summary>
        /// Writes a formatted debug entry.
        /// </summary>
        public static void DebugFormat(string format, params object[] args)
        {
            msLog.DebugFormat(format, args);
        }

        /// <summary>
        /// Writes an information entry.
        /// </summary>
        public static void Info(object message)
        {
            msLog.Info(message);
        }

        /// <summary>
        /// Writes an error entry.
        /// </summary>
        public static void Error(object message)
        {
            msLog.Error(message);
        }

        /// <summary>
        /// Writes an error entry with its exception.
        /// </summary>
        public static void Error(object message, Exception exception)
        {
            msLog.Error(message, exception);
        }

        /// <summary>
        /// Writes a formatted error entry.
        /// </summary>
        public static void ErrorFormat(string format, params object[] args)
        {
            msLog.ErrorFormat(format, args);
        }
    }
}
