using System.IO.Ports;

namespace Belvinix.Client.Libs.DeviceOpht.Interfaces
{
    /// <summary>
    ///     Interface for checking that data exists to read.
    /// </summary>
    public interface ICheckDataBehavior
    {
        /// <summary>
        ///     Check for data to read.
        /// </summary>
        /// <param name="port">Serial port object</param>
        /// <returns>True/false</returns>
        bool HasData(SerialPort port);
    }
}
