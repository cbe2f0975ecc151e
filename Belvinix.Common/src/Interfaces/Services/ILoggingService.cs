/*
 * Declares logging of plain messages, format strings with arguments and exceptions, most overloads
 * taking a LogLevel, plus a call that sets the level.
 */
using System;
using Common.Enums;

namespace Belvinix.Common.Interfaces.Services
{
    public interface ILoggingService
    {
        void Log(string message, LogLevel meaning = LogLevel.Info);
        void Log(string format, params object[] args);
        void Log(LogLevel meaning, string format, params object[] args);

        void Log(Exception err, LogLevel meaning = LogLevel.Error);

        void SetLogLevel(LogLevel meaning);
    }
}
