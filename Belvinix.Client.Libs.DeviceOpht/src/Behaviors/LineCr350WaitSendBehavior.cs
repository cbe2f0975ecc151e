using System;
using System.IO.Ports;
using System.Threading;

using Belvinix.Client.Libs.DeviceOpht.Core;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;
using Belvinix.Common.Config.Device;

namespace Belvinix.Client.Libs.DeviceOpht.Behaviors
{
    /// <summary>
    ///     Send Behavior for Moller Wedel Cr350 WAIT Command.
    /// </summary>
    public class LineCr350WaitSendBehavior : ISendBehavior
    {
        /// <summary>
        ///     Send data over port.
        /// </summary>
        /// <param name="setting">Serial Settings,</param>
        /// <param name="port">Serial port object.</param>
        /// <param name="data">Data to send.</param>
        public void Send(SerialSetting setting, SerialPort port, string data)
        {
            if (port == null)
                throw new ArgumentNullException(nameof(port));

            if (data == null)
                throw new ArgumentNullException(nameof(data));

            // Splitting on CR sends each command separately with its own CR and a 500 ms gap, so
            // trailing text after a final CR goes out as an empty command.
            string[] commands = data.Split(AsciiChar.Cr.ToCharArray()[0]);

            foreach (string command in commands)
            {
                port.Write(command + AsciiChar.Cr);
                Thread.Sleep(500);
            }
        }
    }
}
