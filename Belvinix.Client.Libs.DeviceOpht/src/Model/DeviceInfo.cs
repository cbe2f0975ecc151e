using System;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Client.Libs.DeviceOpht.Model
{
    /// <summary>
    ///     A running device as the device runtime lists it: its id, display name and kind.
    /// </summary>
    public class DeviceInfo : IDeviceInfo
    {
        public Guid Guid { get; set; }

        public string Name { get; set; }

        public DeviceType Type { get; set; }
    }
}
