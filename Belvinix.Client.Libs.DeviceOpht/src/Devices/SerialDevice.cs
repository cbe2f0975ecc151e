using System;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using Belvinix.Client.Libs.DeviceOpht.Attributes;
using Belvinix.Client.Libs.DeviceOpht.Behaviors;
using Belvinix.Client.Libs.DeviceOpht.Enums;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;
using Belvinix.Common.Classes;
using Belvinix.Common.Config.Device;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Common.Enums;

namespace Belvinix.Client.Libs.DeviceOpht.Devices
{
    /// <summary>
    ///     A device on a serial port. Connect opens the port with the protocol's settings and polls
    ///     it on a background thread: when the check behavior reports data, the protocol's receive
    ///     behavior reads it, the protocol parses it and MessageReceived is raised once per message.
    ///     Polling, because Mono never raises SerialPort.DataReceived. Sending and reading take
    ///     turns on the port, since a send behavior may close and reopen it.
    /// </summary>
    public abstract class SerialDevice : ISerialDevice
    {
        private const int PollInterval = 250;

        private readonly object _portLock = new object();
        private SerialPort _port;
        private volatile bool _polling;

        public DeviceType DeviceType => Attribute.Type;

        public Manufacturer Manufacturer => Attribute.Manufacturer;

        public string Model => Attribute.Model;

        public Guid Guid { get; set; }

        public bool IsConnected => _port != null && _port.IsOpen;

        /// <summary>
        ///     The setting in use: the one given to Connect, its unset fields taken from the protocol.
        /// </summary>
        public SerialSetting SerialSetting { get; private set; }

        public abstract IProtocol DefaultProtocol { get; }

        public SerialSetting DefaultSetting => DefaultProtocol.GetDefaultProtocolSettings();

        public event EventHandler Connected;

        public event EventHandler Disconnected;

        public event EventHandler<DataReceivedEventArgs> MessageReceived;

        /// <summary>
        ///     The protocol named by the setting's ProtocolType, else DefaultProtocol.
        /// </summary>
        protected IProtocol Protocol { get; private set; }

        /// <summary>
        ///     Tells the poll loop that data waits: bytes in the buffer.
        /// </summary>
        protected virtual ICheckDataBehavior CheckDataBehavior => new DefaultCheckDataBehavior();

        private DeviceAttribute Attribute => GetType().GetCustomAttribute<DeviceAttribute>();

        public void Connect(SerialSetting setting)
        {
            var protocolType = string.IsNullOrEmpty(setting.ProtocolType) ? null : typeof(SerialDevice).Assembly.GetType(setting.ProtocolType);
            Protocol = protocolType == null ? DefaultProtocol : (IProtocol) Activator.CreateInstance(protocolType);

            // The setting wins; a field it leaves unset (0, None, no encoding) comes from the
            // protocol. A copy, so a send behavior that changes it leaves the config alone.
            var defaults = Protocol.GetDefaultProtocolSettings();
            SerialSetting = new SerialSetting
            {
                TypeName = setting.TypeName,
                ProtocolType = setting.ProtocolType,
                PortNumber = setting.PortNumber,
                BaudRate = setting.BaudRate != 0 ? setting.BaudRate : defaults.BaudRate,
                DataBits = setting.DataBits != 0 ? setting.DataBits : defaults.DataBits,
                Parity = setting.Parity != Parity.None ? setting.Parity : defaults.Parity,
                StopBits = setting.StopBits != StopBits.None ? setting.StopBits : defaults.StopBits,
                Handshake = setting.Handshake != Handshake.None ? setting.Handshake : defaults.Handshake,
                Encoding = setting.Encoding ?? defaults.Encoding,
                AppendCr = setting.AppendCr
            };

            _port = new SerialPort("COM" + SerialSetting.PortNumber, SerialSetting.BaudRate, SerialSetting.Parity, SerialSetting.DataBits, SerialSetting.StopBits)
            {
                Handshake = SerialSetting.Handshake,
                Encoding = SerialSetting.Encoding
            };
            _port.Open();

            _polling = true;
            new Thread(Poll) { IsBackground = true, Name = Model }.Start();
            Connected?.Invoke(this, EventArgs.Empty);
        }

        public void Disconnect()
        {
            _polling = false;
            lock (_portLock)
            {
                _port?.Close();
            }
            Disconnected?.Invoke(this, EventArgs.Empty);
        }

        public void Send(DeviceData message)
        {
            lock (_portLock)
            {
                Protocol.SendBehavior.Send(SerialSetting, _port, Protocol.Format(message));
            }
        }

        /// <summary>
        ///     Parses what was read and raises MessageReceived for each message, stamped with the
        ///     time it arrived. A protocol that fails to parse returns null: nothing is raised.
        /// </summary>
        protected void OnDataRead(string data)
        {
            foreach (var message in Protocol.Parse(data) ?? Enumerable.Empty<DeviceData>())
            {
                message.ImportTimestamp = DateTime.Now;
                MessageReceived?.Invoke(this, new DataReceivedEventArgs(message));
            }
        }

        private void Poll()
        {
            var checkData = CheckDataBehavior;
            while (_polling)
            {
                try
                {
                    string data = null;
                    lock (_portLock)
                    {
                        if (_polling && _port.IsOpen && checkData.HasData(_port))
                            data = Protocol.ReceiveBehavior.Read(_port);
                    }

                    if (!string.IsNullOrEmpty(data))
                        OnDataRead(data);
                }
                catch (Exception ex)
                {
                    BelvinixInject.Get<ILoggingService>().Log(ex, LogLevel.Error);
                }

                Thread.Sleep(PollInterval);
            }
        }
    }
}
