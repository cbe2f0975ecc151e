/*
 * Event data holding one DeviceData, set only through the constructor.
 */
using System;
using Belvinix.Common.Classes;

namespace Belvinix.Common.Events
{
    public class DataReceivedEventArgs : EventArgs
    {
        public DeviceData Data { get; private set; }

        public DataReceivedEventArgs(DeviceData data)
        {
            Data = data;
        }

    }

}
