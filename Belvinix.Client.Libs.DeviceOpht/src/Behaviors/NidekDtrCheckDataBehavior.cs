using System.IO.Ports;

using Belvinix.Client.Libs.DeviceOpht.Interfaces;

namespace Belvinix.Client.Libs.DeviceOpht.Behaviors
{
    /// <summary>
    ///     Nidek check data behavior.
    /// </summary>
    public class NidekDtrCheckDataBehavior : ICheckDataBehavior
    {
        #region // Methods

        /// <summary>
        ///     Check for data to read.
        /// </summary>
        /// <param name="port">Serial port.</param>
        /// <returns>True/false</returns>
        public bool HasData(SerialPort port)
        {
            // The DSR line signals waiting data, not the receive buffer, so this can be true
            // before any byte arrives.
            return port.DsrHolding;
        }

        #endregion
    }
}
