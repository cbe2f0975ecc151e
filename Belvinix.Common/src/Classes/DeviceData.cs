using System;

namespace Belvinix.Common.Classes
{
    /// <summary>
    /// The base of every message a device sends; Guid identifies it in the device runtime's cache,
    /// ImportTimestamp tells when the device sent it.
    /// </summary>
    public class DeviceData
    {
        public Guid Guid { get; set; }

        public DateTime ImportTimestamp { get; set; }
    }
}
