/*
 * Registers the Topcon KR-8100P as an import device on a serial port; when the setting names no
 * protocol type, Connect uses NewProtocol, whose defaults fill the unset port settings.
 */
using Belvinix.Client.Libs.DeviceOpht.Attributes;
using Belvinix.Client.Libs.DeviceOpht.Enums;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;
using Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Topcon;
using Belvinix.Common.Enumerations;

namespace Belvinix.Client.Libs.DeviceOpht.Devices.Topcon.Opht
{
    /// <summary>
    ///     Topcon KR-8100P refracto-keratometer: sends its measurements.
    /// </summary>
    [Device(Manufacturer.Topcon, "KR-8100P", DeviceType.Import)]
    public class Kr8100P : SerialDevice
    {
        public override IProtocol DefaultProtocol => new NewProtocol();
    }
}
