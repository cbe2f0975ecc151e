using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

using Common.Enums;

using Belvinix.Client.Libs.DeviceOpht.Core;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;
using Belvinix.Common.Config.Device;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;

namespace Belvinix.Client.Libs.DeviceOpht.Behaviors
{
    /// <summary>
    ///     Command send behavior for nidek devices.
    /// </summary>
    public class NidekCommandSendBehavior : ISendBehavior
    {
        /// <summary>
        ///     Send data over port.
        /// </summary>
        /// <param name="setting">Serial Settings,</param>
        /// <param name="port">Serial port object.</param>
        /// <param name="data">Data to send.</param>
        public void Send(SerialSetting setting, SerialPort port, string data)
        {
            // This overwrites the caller's setting, so every later send with this setting also
            // appends CR.
            setting.AppendCr = true;
            
            if (setting.AppendCr)
                BelvinixInject.Get<ILoggingService>().Log($"{nameof(NidekCommandSendBehavior)}: Sending with CR.", LogLevel.Debug);
            else
                BelvinixInject.Get<ILoggingService>().Log($"{nameof(NidekCommandSendBehavior)}: Sending without CR.", LogLevel.Debug);

            // Init command.
            string init = AsciiChar.Parse("[SOH]C**[STX]RS[ETB][EOT]");

            // Set DTR. Active-on.
            port.DtrEnable = true;

            // Create file info.
            FileInfo outLog = new FileInfo(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Belvinix", "out-log.bin"));

            // Both the init command and the data are appended in ASCII to a log under the
            // application data folder before being written to the port.
            File.AppendAllText(outLog.FullName, init, Encoding.ASCII);

            // The init command and the data each go out inside their own DTR on/off cycle with 500
            // ms pauses, and input buffered between them is discarded.
            port.Write(init);
            if (setting.AppendCr)
                port.Write(AsciiChar.Cr);

            // Set DTR. Active-off.
            port.DtrEnable = false;

            // Wait for pipe.
            Thread.Sleep(500);

            // Set DTR. Active-on.
            port.DtrEnable = true;

            // Wait for pipe.
            Thread.Sleep(500);

            // Clear old data.
            port.ReadExisting();

            // Write data into log.
            File.AppendAllText(outLog.FullName, data, Encoding.ASCII);
            
            // Send data.
            port.Write(data);

            if (setting.AppendCr)
                port.Write(AsciiChar.Cr);

            // Set DTR. Active-off.
            port.DtrEnable = false;

            // Wait for pipe.
            Thread.Sleep(500);

            // Restart port.
            port.Close();

            // Wait for pipe.
            Thread.Sleep(200);

            // The port is closed and reopened after each send, so a caller holding this port sees
            // it briefly closed.
            port.Open();
        }
    }
}
