using System.IO.Ports;
using System.Threading;

using Belvinix.Client.Libs.DeviceOpht.Core;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;

namespace Belvinix.Client.Libs.DeviceOpht.Behaviors
{
    /// <summary>
    /// Receive Behavior for send ACK and read data.
    /// </summary>
    public class AckReceiveBehavior : IReceiveBehavior
    {
        /// <summary>
        /// Sent once after the read loop ends, even when nothing was read.
        /// </summary>
        private readonly string _ackString;

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="ackString">Ack String to send</param>
        public AckReceiveBehavior(string ackString)
        {
            _ackString = ackString;
        }

        /// <summary>
        /// Read Data.
        /// </summary>
        /// <param name="port">Serial port object.</param>
        /// <returns>data</returns>
        public string Read(SerialPort port)
        {
            string data = "";

            // Keeps reading while bytes are waiting; the 750 ms pause lets the rest of a message
            // arrive before the buffer is checked again.
            while (port.BytesToRead > 0)
            {
                data += port.ReadExisting();

                Thread.Sleep(750);
            }
            port.Write(_ackString);
            return data;
        }
    }
}
