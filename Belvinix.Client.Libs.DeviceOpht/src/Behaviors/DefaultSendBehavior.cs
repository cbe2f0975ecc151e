using System;
using System.IO.Ports;

using Belvinix.Client.Libs.DeviceOpht.Core;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;
using Belvinix.Common.Config.Device;

namespace Belvinix.Client.Libs.DeviceOpht.Behaviors
{
    /// <summary>
    ///     Default send behavior for serial devices.
    /// </summary>
    public class DefaultSendBehavior : ISendBehavior
    {
        #region // Methods

        /// <summary>
        ///     Send data over port.
        /// </summary>
        /// <param name="setting">Serial Settings,</param>
        /// <param name="port">Serial port object.</param>
        /// <param name="data">Data to send.</param>
        public void Send(SerialSetting setting, SerialPort port, string data)
        {
            // The setting is used without a null check, so a null setting fails only after data is
            // written.
            if (port == null)
                throw new ArgumentNullException(nameof(port));

            if (data == null)
                throw new ArgumentNullException(nameof(data));

            port.Write(data);
            // CR is written as a second write, after the data.
            if (setting.AppendCr)
                port.Write(AsciiChar.Cr);
        }

        #endregion
    }
}
