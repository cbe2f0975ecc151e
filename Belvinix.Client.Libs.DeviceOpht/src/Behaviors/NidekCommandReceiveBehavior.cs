using System.IO.Ports;
using System.Threading;

using Belvinix.Client.Libs.DeviceOpht.Core;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;

namespace Belvinix.Client.Libs.DeviceOpht.Behaviors
{
    /// <summary>
    ///     Nidek command receive behavior.
    /// </summary>
    public class NidekCommandReceiveBehavior : IReceiveBehavior
    {
        /// <summary>
        ///     Read data from serial port.
        /// </summary>
        /// <param name="port">Serial port object.</param>
        /// <returns>Data.</returns>
        public string Read(SerialPort port)
        {
            // Set DTR. Active-on.
            port.DtrEnable = true;

            // Wait for pipe.
            Thread.Sleep(500);

            // Clear old data.
            port.ReadExisting();

            // Send send data command.
            port.Write(AsciiChar.Parse("[SOH]CRM[STX]SD[ETB][EOT]"));

            // Wait for data.
            Thread.Sleep(2000);

            // Read data.
            string data = port.ReadExisting();

            // Set DTR. Active-off.
            port.DtrEnable = false;

            return data;
        }
    }
}
