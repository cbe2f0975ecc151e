/*
 * Event data carrying one FileInfo, fixed by the constructor through a get-only property.
 */
using System;
using System.IO;

namespace Belvinix.Common.Events
{
    public class OfficeSuiteHandlerChangedEventArgs : EventArgs
    {
        public OfficeSuiteHandlerChangedEventArgs(FileInfo fileInfo)
        {
            FileInfo = fileInfo;
        }

        public FileInfo FileInfo { get; }
    }
}
