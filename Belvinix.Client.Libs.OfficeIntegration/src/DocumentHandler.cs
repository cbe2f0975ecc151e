/*
 * Launches a file with the application the shell associates with it, on a thread-pool task so
 * callers return at once. OpenFileFaF stops at the launch. OpenFile passes the started process to
 * ManageProcess, which raises FileChanged when the file may have been saved and SuiteClosed once
 * editing ends. Both events are raised on that background thread. Dispose deletes the file
 * recorded by ManageProcess and stops a polling loop that is still running.
 */
using Common.Extensions;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Services;
using Ninject;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Belvinix.Client.Libs.OfficeIntegration
{
    public class DocumentHandler : IOfficeSuiteHandler, IDisposable
    {
        private FileSystemWatcher _watcher;
        /// <summary>
        /// Written by Dispose and read by the polling loop on another thread; once it is set, the
        /// loop exits and SuiteClosed is no longer raised.
        /// </summary>
        private  volatile bool _terminate;
        private FileInfo _fi;
        public event EventHandler<OfficeSuiteHandlerChangedEventArgs> FileChanged;
        public event EventHandler SuiteClosed;

        protected ILoggingService LoggingService { get; }

        [Inject]
        public DocumentHandler(ILoggingService loggingService)
        {
            LoggingService = loggingService;
            _terminate = false;
        }

        public void OpenFile(FileInfo file)
        {
            Task.Run(() =>
            {
                try
                {
                    var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = file.FullName,
                        UseShellExecute = true,
                        CreateNoWindow = true,
                    });
                    // With shell execution, Process.Start can return null when no new process is
                    // started; the exception is logged below and no events follow.
                    if (process == null)
                    {
                        throw new FileLoadException("Could not start process for file '{0}'.".F(file.Name));
                    }

                    ManageProcess(file, process);
                }
                catch (Exception ex)
                {
                    LoggingService.Log(ex);
                }
            });
        }

        public void OpenFileFaF(FileInfo file)
        {
            Task.Run(() =>
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = file.FullName,
                    UseShellExecute = true,
                    CreateNoWindow = true,
                });
            });
        }

        private void ManageProcess(FileInfo file, System.Diagnostics.Process process)
        {
            if (process == null)
            {
                throw new ArgumentNullException(nameof(process));
            }

            _fi = file;
            try
            {
                // For process names containing word, the handler waits until exit and then raises
                // FileChanged exactly once, so the file is uploaded a single time after closing.
                if (process.ProcessName.ToLower().Contains("word"))
                {
                    process.WaitForExit();
                    FileChanged?.Invoke(this, new OfficeSuiteHandlerChangedEventArgs(file));
                }
                else
                {
                    if (file.DirectoryName == null)
                    {
                        throw new DirectoryNotFoundException(
                            "Could not find a directory for file '{0}'.".F(file.Name));
                    }

                    // Other applications are watched through last-write notifications on this one
                    // file name, and each notification raises FileChanged, possibly several times
                    // per save.
                    _watcher = new FileSystemWatcher(file.DirectoryName, file.Name) {NotifyFilter = NotifyFilters.LastWrite};
                    System.IO.FileSystemEventHandler handler = (s, e) =>
                    {
                        FileChanged?.Invoke(this, new OfficeSuiteHandlerChangedEventArgs(file));
                    };
                    _watcher.Changed += handler;
                    _watcher.EnableRaisingEvents = true;

                    while (!_terminate)
                    {
                        // Polls every 500 ms while the started process runs or any soffice or
                        // swriter process exists on the machine, including ones unrelated to this
                        // file.
                        if (!process.HasExited || System.Diagnostics.Process.GetProcessesByName("soffice").Any() ||
                            System.Diagnostics.Process.GetProcessesByName("swriter").Any())
                        {
                            Thread.Sleep(500);
                        }
                        else
                        {
                            break;
                        }
                    }
                    _watcher.Changed -= handler;
                    _watcher.Dispose();
                }
            }
            catch (Exception ex)
            {
                LoggingService.Log(ex);
            }
            finally
            {
                // Skipped after Dispose so a closed session does not signal again; otherwise
                // raised even after a logged exception.
                if (!_terminate)
                {
                    SuiteClosed?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Expects ManageProcess to have recorded the file. The finally sets the flag even if the
        /// deletion throws, so a running loop still stops.
        /// </summary>
        public void Dispose()
        {
            try
            {
                _fi.Delete();
            }
            finally
            {
                _terminate = true;
            }
        }
    }
}
