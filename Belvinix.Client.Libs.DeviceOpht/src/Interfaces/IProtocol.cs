using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Belvinix.Common.Classes;
using Belvinix.Common.Config.Device;

namespace Belvinix.Client.Libs.DeviceOpht.Interfaces
{
    /// <summary>
    /// Protocol Interface.
    /// </summary>
    public interface IProtocol
    {
        /// <summary>
        /// Gets display name.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets Type of protocol.
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// Parse received data. 
        /// </summary>
        /// <param name="data">Received data to parse.</param>
        /// <returns>deviceData.</returns>
        IEnumerable<DeviceData> Parse(string data);

        /// <summary>
        /// Format message and response to serial device.
        /// </summary>
        /// <param name="data">DeviceData.</param>
        /// <returns>Message in correct format.</returns>
        string Format(params DeviceData[] data);

        /// <summary>
        /// Get default device protocol settings.
        /// </summary>
        /// <returns>Default settings for serial connection.</returns>
        SerialSetting GetDefaultProtocolSettings();

        /// <summary>
        /// Gets send behavior.
        /// </summary>
        ISendBehavior SendBehavior { get; }

        /// <summary>
        /// Gets receive behavior.
        /// </summary>
        IReceiveBehavior ReceiveBehavior { get; }
    }
}
