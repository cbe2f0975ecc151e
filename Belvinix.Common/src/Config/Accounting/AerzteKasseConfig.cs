namespace Belvinix.Common.Config.Accounting
{
	/// <summary>
	/// Invoices are sent through the Aerztekasse.
	/// </summary>
	public class AerzteKasseConfig
	{
	}
}
