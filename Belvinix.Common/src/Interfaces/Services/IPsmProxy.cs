/*
 * Declares a client that sends titled messages with a LogLevel to a PSM server. Configuration and
 * status live in settable properties, and Connect is async. Each message form has a blocking and a
 * Task-returning overload.
 */
using System;
using System.Threading.Tasks;
using Common.Enums;

namespace Belvinix.Common.Interfaces.Services
{
    public interface IPsmProxy
    {
        bool IsEnabled { get; set; }

        string PsmServer { get; set; }

        string SiteToken { get; set; }

        string MachineName { get; set; }

        /// <summary>
        /// CanSend, IsConnected and PsmError are settable as well, so status can be written from
        /// outside the proxy.
        /// </summary>
        bool CanSend { get; set; }

        bool IsConnected { get; set; }

        string PsmError { get; set; }

        Task Connect();

        /// <summary>
        /// Takes a format string and arguments; the exception overloads take no title.
        /// </summary>
        void SendMessage(string title, string format, LogLevel meaning, params object[] args);
        Task SendMessageAsync(string title, string format, LogLevel meaning, params object[] args);

        void SendMessage(string title, string message, LogLevel meaning);
        Task SendMessageAsync(string title, string message, LogLevel meaning);

        void SendMessage(Exception err, LogLevel meaning);
        Task SendMessageAsync(Exception err, LogLevel meaning);
    }
}
