/*
 * Collects a device message by reading waiting data in rounds, writing nothing back.
 */
using System.IO.Ports;
using System.Threading;

using Belvinix.Client.Libs.DeviceOpht.Interfaces;

namespace Belvinix.Client.Libs.DeviceOpht.Behaviors
{
    public class DefaultReceiveBehavior : IReceiveBehavior
    {
        #region // Methods

        public string Read(SerialPort port)
        {
            string data = "";

            while (port.BytesToRead > 0)
            {
                data += port.ReadExisting();

                // The pause lets later bytes arrive; a pause with none ends the loop.
                Thread.Sleep(750);
            }

            return data;
        }

        #endregion
    }
}
