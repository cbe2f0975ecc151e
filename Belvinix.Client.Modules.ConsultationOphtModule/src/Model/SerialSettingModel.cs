using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using Belvinix.Common.Config.Device;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Model
{
    /// <summary>
    /// One row of the device settings: a stored SerialSetting with its device and protocol types
    /// resolved, and its port number shown as the port name ("COM3") the settings offer.
    /// </summary>
    public class SerialSettingModel : INotifyPropertyChanged
    {
        private Device _device;
        private Protocol _protocol;
        private string _comPort;
        private int _baudRate;
        private int _dataBits;
        private Parity _parity;
        private StopBits _stopBits;
        private Handshake _handshake;
        // Kept as stored; the settings screen does not edit them.
        private readonly bool _appendCr;
        private readonly string _encodingName;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A new row: zero and None values leave the port settings to the protocol's defaults.
        /// </summary>
        public SerialSettingModel()
        {
        }

        public SerialSettingModel(SerialSetting setting, List<Device> devices, List<Protocol> protocols)
        {
            Device = devices.FirstOrDefault(d => d.Type.FullName == setting.TypeName);
            Protocol = protocols.FirstOrDefault(p => p.Type.FullName == setting.ProtocolType);
            ComPort = "COM" + setting.PortNumber;
            BaudRate = setting.BaudRate;
            DataBits = setting.DataBits;
            Parity = setting.Parity;
            StopBits = setting.StopBits;
            Handshake = setting.Handshake;
            _appendCr = setting.AppendCr;
            _encodingName = setting.EncodingName;
        }

        public Device Device { get { return _device; } set { Set(ref _device, value); } }

        public Protocol Protocol { get { return _protocol; } set { Set(ref _protocol, value); } }

        public string ComPort { get { return _comPort; } set { Set(ref _comPort, value); } }

        public int BaudRate { get { return _baudRate; } set { Set(ref _baudRate, value); } }

        public int DataBits { get { return _dataBits; } set { Set(ref _dataBits, value); } }

        public Parity Parity { get { return _parity; } set { Set(ref _parity, value); } }

        public StopBits StopBits { get { return _stopBits; } set { Set(ref _stopBits, value); } }

        public Handshake Handshake { get { return _handshake; } set { Set(ref _handshake, value); } }

        /// <summary>
        /// The device opens "COM" + PortNumber, so the number is the digits of the port name
        /// ("COM3" gives 3, "/dev/ttyS0" gives 0).
        /// </summary>
        public SerialSetting ToEntity()
        {
            var digits = new string((ComPort ?? "").Where(char.IsDigit).ToArray());
            return new SerialSetting
            {
                TypeName = Device?.Type.FullName,
                ProtocolType = Protocol?.Type.FullName,
                PortNumber = digits.Length == 0 ? 0 : int.Parse(digits),
                BaudRate = BaudRate,
                DataBits = DataBits,
                Parity = Parity,
                StopBits = StopBits,
                Handshake = Handshake,
                AppendCr = _appendCr,
                EncodingName = _encodingName
            };
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
