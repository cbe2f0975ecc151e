using System.IO.Ports;
using System.Text;
using System.Xml.Serialization;

namespace Belvinix.Common.Config.Device
{
	/// <summary>
	/// A device on a serial port: the device and protocol classes (full type names) and the port
	/// parameters.
	/// </summary>
	public class SerialSetting
	{
		public string TypeName { get; set; }
		public string ProtocolType { get; set; }
		public int PortNumber { get; set; }

		public int BaudRate { get; set; }
		public int DataBits { get; set; }
		public Parity Parity { get; set; }
		public StopBits StopBits { get; set; }
		public Handshake Handshake { get; set; }

		/// <summary>
		/// Whether a carriage return ends every command sent to the device.
		/// </summary>
		public bool AppendCr { get; set; }

		/// <summary>
		/// Stored as EncodingName, because XmlSerializer cannot write an Encoding.
		/// </summary>
		[XmlIgnore]
		public Encoding Encoding
		{
			get { return EncodingName == null ? null : Encoding.GetEncoding(EncodingName); }
			set { EncodingName = value?.WebName; }
		}

		public string EncodingName { get; set; }
	}
}
