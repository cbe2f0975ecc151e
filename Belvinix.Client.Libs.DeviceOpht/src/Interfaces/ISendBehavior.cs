using System.IO.Ports;

using Belvinix.Common.Config.Device;

namespace Belvinix.Client.Libs.DeviceOpht.Interfaces
{
    /// <summary>
    ///     Send behavior interface for serial devices.
    /// </summary>
    public interface ISendBehavior
    {
        /// <summary>
        ///     Send data over port.
        /// </summary>
        /// <param name="settings">Serial Settings,</param>
        /// <param name="port">Serial port object.</param>
        /// <param name="data">Data to send.</param>
        void Send(SerialSetting settings, SerialPort port, string data);
    }
}
