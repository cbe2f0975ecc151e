namespace Belvinix.Common.Config.Client
{
	/// <summary>
	/// The settings of this client (machine), kept apart from the server-wide BelvinixServerConfig.
	/// </summary>
	public class BelvinixConfig
	{
		/// <summary>
		/// The address of the database server the client connects to.
		/// </summary>
		public string ServerAddress { get; set; }

		public OphtDeviceConfig OphtDeviceConfig { get; set; } = new OphtDeviceConfig();

		/// <summary>
		/// The insurance card reader of this workstation.
		/// </summary>
		public InsuranceCardConfig InsuranceCardConfig { get; set; } = new InsuranceCardConfig();
	}
}
