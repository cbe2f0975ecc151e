namespace Belvinix.Common.Config.Accounting
{
	/// <summary>
	/// How invoices are sent: through MediData or through the Aerztekasse, the other one is null.
	/// </summary>
	public class AccountingServerConfig
	{
		public MediDataConfig MediDataConfig { get; set; }

		public AerzteKasseConfig AerzteKasseConfig { get; set; }
	}
}
