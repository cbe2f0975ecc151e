using System.IO.Ports;
using System.Threading;

using Belvinix.Client.Libs.DeviceOpht.Core;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;

namespace Belvinix.Client.Libs.DeviceOpht.Behaviors
{
    /// <summary>
    ///     Receive behavior that answers ENQ with ack and sends ack after reading.
    /// </summary>
    public class EnqAckReceiveBehavior : IReceiveBehavior
    {
        #region // Methods

        /// <summary>
        ///     Read data from serial port.
        /// </summary>
        /// <param name="port">Serial port object.</param>
        /// <returns>Data.</returns>
        public string Read(SerialPort port)
        {
            // Init. var.
            string data = "";

            // Read while data exists.
            while (port.BytesToRead > 0)
            {
                // An ENQ in the collected text discards everything read so far and is answered
                // with ACK CR, so only text after the last ENQ is returned.
                data += port.ReadExisting();

                // Check for ENQ.
                if (data.Contains(AsciiChar.Enq))
                {
                    // Clear message.
                    data = "";

                    // Ack answer.
                    port.Write(AsciiChar.Ack + AsciiChar.Cr);
                }
                // The pause lets the device send more before the buffer is checked again; the
                // final ACK is sent even when nothing was read.
                Thread.Sleep(750);
            }

            // Ack answer.
            port.Write(AsciiChar.Ack + AsciiChar.Cr);

            return data;
        }

        #endregion
    }
}
