/*
 * Event data holding one DeviceData, which only the constructor can set.
 */
using System;
using Belvinix.Common.Classes;

namespace Belvinix.Common.Events
{
    public class DeviceDataReceivedEventArgs : EventArgs
    {
        public DeviceData DeviceData { get; private set; }

        public DeviceDataReceivedEventArgs(DeviceData deviceData)
        {
            DeviceData = deviceData;
        }
    }
}
