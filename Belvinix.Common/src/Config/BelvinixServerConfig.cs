/*
 * Holds the server settings that are written to and read from XML. The XmlInclude attributes
 * register the accounting, agenda, user-folder and document config types with XmlSerializer. The
 * three Full…Path properties are marked XmlIgnore, so they are never stored. Instead they are
 * rebuilt on each read by joining BaseDirectory with the matching relative directory.
 */
using System.IO;
using System.Xml.Serialization;
using Common.Enums;
using Belvinix.Common.Config.Accounting;
using Belvinix.Common.Config.Agenda;

namespace Belvinix.Common.Config
{
	[XmlInclude(typeof(AccountingConfig))]
	[XmlInclude(typeof(MediDataConfig))]
	[XmlInclude(typeof(AerzteKasseConfig))]
	[XmlInclude(typeof(AgendaConfig))]
    [XmlInclude(typeof(AccountingServerConfig))]
    [XmlInclude(typeof(AccountingSetting))]
    [XmlInclude(typeof(UserFolder))]
    [XmlInclude(typeof(DocumentConfig))]
	public class BelvinixServerConfig
	{
		public bool IntegrationTesting { get; set; }
		public string BaseDirectory { get; set; }
		public string PatientFilesDirectory { get; set; }
		public string TemplatesDirectory { get; set; }
		public string TemporaryFilesDirectory { get; set; }
        public string ServerIp { get; set; }
		public LogLevel MininumLogLevel { get; set; }

        public AccountingConfig AccountingConfig { get; set; }
		public AgendaConfig AgendaConfig { get; set; }
		public DocumentConfig DocumentConfig { get; set; }

	    public bool EnablePsm { get; set; }

        /// <summary>
        /// Path.Combine joins the two parts, so "C:\Data" and "Patients" give "C:\Data\Patients".
        /// If PatientFilesDirectory is rooted, the result is that directory alone. A null part
        /// makes Path.Combine throw ArgumentNullException.
        /// </summary>
        [XmlIgnore]
        public string FullPatientFilesPath { get { return Path.Combine(BaseDirectory, PatientFilesDirectory); } }
        [XmlIgnore]
        public string FullTemplatesPath { get { return Path.Combine(BaseDirectory, TemplatesDirectory); } }
        [XmlIgnore]
        public string FullTemporaryPath { get { return Path.Combine(BaseDirectory, TemporaryFilesDirectory); } }
	}
}
