/*
 * Reads framed chunks, acknowledging each and keeping it minus its first and last character, until
 * a chunk holds EOT, is blank or short, or none waits.
 */
using System.IO.Ports;
using System.Threading;

using Belvinix.Client.Libs.DeviceOpht.Core;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;

namespace Belvinix.Client.Libs.DeviceOpht.Behaviors
{
    public class RkF2ReceiveBehavior : IReceiveBehavior
    {
        public string Read(SerialPort port)
        {
            string data = "";

            while (port.BytesToRead > 0)
            {
                string received = port.ReadExisting();

                // A chunk of under three characters has no inner text; an ending chunk is neither
                // acknowledged nor kept.
                if (received.Contains(AsciiChar.Eot) || string.IsNullOrWhiteSpace(received) || received.Length < 3)
                {
                    break;
                }

                port.Write(AsciiChar.Ack);

                // We must trim first and last character.
                data += received.Substring(1, received.Length - 2);

                Thread.Sleep(1000);
            }

            return data;
        }
    }
}
