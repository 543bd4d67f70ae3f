using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace Velneto.RISr2.Lib.LogWriter
{
    /// <summary>
    /// Hands out log4net loggers by name, configuring log4net once: a rolling file in the log
    /// folder (app setting "LogFolder", default RISr2/Logs under the user's temp folder) at the
    /// level of app setting "LogLevel" (default INFO).
    /// </summary>
    public static class LogManager
    {
        private static readonly object msLock = new object();
        private static readonly Dictionary<string, ILog> msLoggers = new Dictionary<string, ILog>();
        private static bool msConfigured;

        /// <summary>
        /// The file the rolling appender writes to.
        /// </summary>
        public static string LogFile
        {
            get
            {
                string folder = ConfigurationManager.AppSettings["LogFolder"];
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Path.Combine(Path.GetTempPath(), "RISr2"), "Logs");
                }
                return Path.Combine(folder, "Studio.log");
            }
        }

        /// <summary>
        /// Returns the logger of the given name, the same instance for the same name.
        /// </summary>
        public static ILog GetCachedLogger(string name)
        {
            lock (msLock)
            {
                if (!msConfigured)
                {
                    Configure();
                }
                ILog logger;
                if (!msLoggers.TryGetValue(name, out logger))
                {
                    logger = log4net.LogManager.GetLogger(typeof(LogManager).Assembly, name);
                    msLoggers.Add(name, logger);
                }
                return logger;
            }
        }

        private static void Configure()
        {
            msConfigured = true;
            Hierarchy hierarchy = (Hierarchy)log4net.LogManager.GetRepository(typeof(LogManager).Assembly);
            if (hierarchy.Configured)
            {
                return;
            }

            PatternLayout layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline%exception");
            layout.ActivateOptions();

            RollingFileAppender appender = new RollingFileAppender();
            appender.File = LogFile;
            appender.AppendToFile = true;
            appender.RollingStyle = RollingFileAppender.RollingMode.Size;
            appender.MaxSizeRollBackups = 5;
            appender.MaximumFileSize = "5MB";
            appender.StaticLogFileName = true;
            appender.LockingModel = new FileAppender.MinimalLock();
            appender.Layout = layout;
            appender.ActivateOptions();

            hierarchy.Root.AddAppender(appender);
            Level level = hierarchy.LevelMap[ConfigurationManager.AppSettings["LogLevel"] ?? "INFO"];
            hierarchy.Root.Level = level ?? Level.Info;
            hierarchy.Configured = true;
        }
    }
}
