using System;
using System.Xml;
using System.Xml.Serialization;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Config.Agenda
{
	/// <summary>
	/// The practice-wide agenda settings; Interval and DefaultLength are in minutes.
	/// </summary>
	public class AgendaConfig : IAgendaGlobalSetting
	{
		[XmlIgnore]
		public TimeSpan StartTime { get; set; }

		[XmlIgnore]
		public TimeSpan EndTime { get; set; }

		public int Interval { get; set; }

		public int DefaultLength { get; set; }

		/// <summary>
		/// The times as xs:duration, because XmlSerializer writes a TimeSpan as an empty element.
		/// </summary>
		[XmlElement("StartTime")]
		public string StartTimeValue
		{
			get { return XmlConvert.ToString(StartTime); }
			set { StartTime = XmlConvert.ToTimeSpan(value); }
		}

		[XmlElement("EndTime")]
		public string EndTimeValue
		{
			get { return XmlConvert.ToString(EndTime); }
			set { EndTime = XmlConvert.ToTimeSpan(value); }
		}
	}
}
