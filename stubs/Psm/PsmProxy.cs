// Stand-in for the client of the remote log monitor (PSM), an outside server that is not part of
// this project. It stays disabled unless the server settings enable it and name a server; even
// then it never connects, says so in PsmError, and sends nothing.
using System;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Services;
using Common.Enums;

namespace Belvinix.Common.Services
{
    public class PsmProxy : IPsmProxy
    {
        public bool IsEnabled { get; set; }

        public string PsmServer { get; set; }

        public string SiteToken { get; set; }

        public string MachineName { get; set; }

        public bool CanSend { get; set; }

        public bool IsConnected { get; set; }

        public string PsmError { get; set; }

        public Task Connect()
        {
            IsConnected = false;
            CanSend = false;
            if (IsEnabled && !string.IsNullOrWhiteSpace(PsmServer))
                PsmError = "This build has no client for the monitoring server " + PsmServer + ".";
            return Task.CompletedTask;
        }

        public void SendMessage(string title, string format, LogLevel meaning, params object[] args)
        {
        }

        public Task SendMessageAsync(string title, string format, LogLevel meaning, params object[] args)
        {
            return Task.CompletedTask;
        }

        public void SendMessage(string title, string message, LogLevel meaning)
        {
        }

        public Task SendMessageAsync(string title, string message, LogLevel meaning)
        {
            return Task.CompletedTask;
        }

        public void SendMessage(Exception err, LogLevel meaning)
        {
        }

        public Task SendMessageAsync(Exception err, LogLevel meaning)
        {
            return Task.CompletedTask;
        }
    }
}
