using System;
using System.Reflection;
using Belvinix.Client.Libs.DeviceOpht.Attributes;
using Belvinix.Client.Libs.DeviceOpht.Enums;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Model
{
    /// <summary>
    /// Wraps a protocol type with the name and manufacturer of its ProtocolAttribute, so a device
    /// offers the protocols of its maker.
    /// </summary>
    public class Protocol
    {
        public Protocol(Type type)
        {
            Type = type;
            var attribute = type.GetCustomAttribute<ProtocolAttribute>();
            Name = attribute?.Name ?? type.Name;
            Manufacturer = attribute?.CompatibleWith ?? default(Manufacturer);
        }

        public Type Type { get; }

        public string Name { get; }

        public Manufacturer Manufacturer { get; }
    }
}
