using System.IO.Ports;

using Belvinix.Client.Libs.DeviceOpht.Interfaces;

namespace Belvinix.Client.Libs.DeviceOpht.Behaviors
{
    /// <summary>
    ///     Default Check for data. BytesToRead > 0
    /// </summary>
    public class DefaultCheckDataBehavior : ICheckDataBehavior
    {
        #region // Methods

        /// <summary>
        ///     Check for data to read.
        /// </summary>
        /// <param name="port">Serial port object</param>
        /// <returns>True/false</returns>
        public bool HasData(SerialPort port)
        {
            // True only when bytes are already buffered; data still in flight counts as none.
            return port.BytesToRead > 0;
        }

        #endregion
    }
}
