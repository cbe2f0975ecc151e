/*
 * Every overload builds its text and ends in the string overload. That overload drops messages
 * below the minimum and appends one line under a lock, so writes from this instance never
 * interleave.
 */
using System;
using System.IO;
using Belvinix.Common.Interfaces.Services;
using Common.Enums;
using Common.Extensions;

namespace Belvinix.Common.Services
{
    /// <summary>
    /// Appends each message at or above the minimum level, with its time and level, to Belvinix.log
    /// in the user's application data.
    /// </summary>
    public class LoggingService : ILoggingService
    {
        private readonly object _lock = new object();
        /// <summary>
        /// The minimum is Info until SetLogLevel changes it; the Bootstrapper sets it from the
        /// cached server configuration at each main window.
        /// </summary>
        private LogLevel _minimum = LogLevel.Info;

        public static string LogFile { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Belvinix", "Belvinix.log");

        public void Log(string message, LogLevel meaning = LogLevel.Info)
        {
            // This relies on the order of LogLevel values: a level below the minimum is skipped.
            if (meaning < _minimum)
                return;
            lock (_lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                File.AppendAllText(LogFile, "{0:yyyy-MM-dd HH:mm:ss.fff} {1}: {2}{3}".F(DateTime.Now, meaning, message, Environment.NewLine));
            }
        }

        public void Log(string format, params object[] args)
        {
            Log(format.F(args));
        }

        public void Log(LogLevel meaning, string format, params object[] args)
        {
            Log(format.F(args), meaning);
        }

        public void Log(Exception err, LogLevel meaning = LogLevel.Error)
        {
            // The exception's text comes from GenerateInfo, the same text the error dialogs show
            // in their expander.
            Log(err.GenerateInfo(), meaning);
        }

        public void SetLogLevel(LogLevel meaning)
        {
            _minimum = meaning;
        }
    }
}
