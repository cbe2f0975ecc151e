using System.IO.Ports;

namespace Belvinix.Client.Libs.DeviceOpht.Interfaces
{
    /// <summary>
    /// Receive behavior interface for serial devices.
    /// </summary>
    public interface IReceiveBehavior
    {
        /// <summary>
        /// Read data from serial port.
        /// </summary>
        /// <param name="port">Serial port object.</param>
        /// <returns>Data.</returns>
        string Read(SerialPort port);
    }
}
