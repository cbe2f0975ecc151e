using System;
using System.IO;
using Belvinix.Common.Events;
using TrackR.Common;

namespace Belvinix.Common.Interfaces.Services
{
    /// <summary>
    /// Disposable; dispose it when editing ends.
    /// </summary>
    public interface IOfficeSuiteHandler : IDisposable
    {
        /// <summary>
        /// When the user saves within the Office Suite (this is only fired when working with local files of course)
        /// </summary>
        event EventHandler<OfficeSuiteHandlerChangedEventArgs> FileChanged;

        /// <summary>
        /// When the user closes the Office Suite (this should be fired when working with local files or converted files)
        /// </summary>
        event EventHandler SuiteClosed;

        /// <summary>
        /// Open a local, ready-to-edit file (with write-locks enabled)
        /// </summary>
        void OpenFile(FileInfo file);

        /// <summary>
        /// Open a converted file (not ready for editing, no write-locks, file extension can get renamed to match office suite standards)
        /// </summary>
        void OpenFileFaF(FileInfo file);
    }
}
