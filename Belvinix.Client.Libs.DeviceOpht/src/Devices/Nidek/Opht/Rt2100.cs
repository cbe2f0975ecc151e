using Belvinix.Client.Libs.DeviceOpht.Attributes;
using Belvinix.Client.Libs.DeviceOpht.Behaviors;
using Belvinix.Client.Libs.DeviceOpht.Enums;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;
using Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Nidek;
using Belvinix.Common.Enumerations;

namespace Belvinix.Client.Libs.DeviceOpht.Devices.Nidek.Opht
{
    /// <summary>
    ///     Nidek RT-2100 refractor: sends its refractions and takes objective refractions.
    /// </summary>
    [Device(Manufacturer.Nidek, "RT-2100", DeviceType.Export)]
    public class Rt2100 : SerialDevice
    {
        public override IProtocol DefaultProtocol => new NidekProtocol();

        /// <summary>
        ///     With the NIDEK protocol the data is asked for by command, and DSR tells that the device
        ///     has some.
        /// </summary>
        protected override ICheckDataBehavior CheckDataBehavior =>
            Protocol.ReceiveBehavior is NidekCommandReceiveBehavior ? new NidekDtrCheckDataBehavior() : base.CheckDataBehavior;
    }
}
