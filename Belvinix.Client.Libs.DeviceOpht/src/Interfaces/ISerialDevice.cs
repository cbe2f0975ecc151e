using System;
using Belvinix.Client.Libs.DeviceOpht.Enums;
using Belvinix.Common.Classes;
using Belvinix.Common.Config.Device;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Events;

namespace Belvinix.Client.Libs.DeviceOpht.Interfaces
{
    /// <summary>
    ///     Serial device interface.
    /// </summary>
    public interface ISerialDevice
    {
        /// <summary>
        ///     Gets device type.
        /// </summary>
        DeviceType DeviceType { get; }

        /// <summary>
        ///     Gets Manufacturer.
        /// </summary>
        Manufacturer Manufacturer { get; }

        /// <summary>
        ///     Gets name of model.
        /// </summary>
        string Model { get; }

        /// <summary>
        ///     Gets or sets a unique identifier.
        /// </summary>
        Guid Guid { get; set; }

        /// <summary>
        ///     Gets true if port is connected false if not.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        ///     Gets serial setting for the device.
        /// </summary>
        SerialSetting SerialSetting { get; }

        /// <summary>
        ///     Gets default protocol of device.
        /// </summary>
        IProtocol DefaultProtocol { get; }

        /// <summary>
        /// Connected Event.
        /// </summary>
        event EventHandler Connected;

        /// <summary>
        ///     Disconnected Event.
        /// </summary>
        event EventHandler Disconnected;
        
        /// <summary>
        ///     Message received event.
        /// </summary>
        event EventHandler<DataReceivedEventArgs> MessageReceived;

        /// <summary>
        ///     Gets default communication settings.
        /// </summary>
        SerialSetting DefaultSetting { get; }

        /// <summary>
        ///     Connect to serial port.
        /// </summary>
        /// <param name="setting">Serial connection setting</param>
        void Connect(SerialSetting setting);

        /// <summary>
        ///     Disconnect Serial port.
        /// </summary>
        void Disconnect();

        /// <summary>
        ///     Send data over serial port.
        /// </summary>
        /// <param name="message">Message to send.</param>
        void Send(DeviceData message);
    }
}
