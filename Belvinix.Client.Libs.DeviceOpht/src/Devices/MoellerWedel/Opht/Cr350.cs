using Belvinix.Client.Libs.DeviceOpht.Attributes;
using Belvinix.Client.Libs.DeviceOpht.Enums;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;
using Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.MoellerWedel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Client.Libs.DeviceOpht.Devices.MoellerWedel.Opht
{
    /// <summary>
    ///     Möller-Wedel CR 350 refractor (named by LineCr350WaitSendBehavior): sends subjective
    ///     refractions and takes objective refractions and glasses.
    /// </summary>
    [Device(Manufacturer.MoellerWedel, "CR 350", DeviceType.Export)]
    public class Cr350 : SerialDevice
    {
        public override IProtocol DefaultProtocol => new MoellerWedelDefaultProtocol();
    }
}
