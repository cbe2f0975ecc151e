using System.Collections.Generic;
using System.Linq;

namespace Belvinix.Common.Config.Accounting
{
	/// <summary>
	/// The accounting settings: the defaults, the settings of single billers, the invoice transport.
	/// </summary>
	public class AccountingConfig
	{
		public AccountingSetting DefaultAccountingSetting { get; set; } = new AccountingSetting();

		public List<AccountingSetting> BillerSpecificSettings { get; set; } = new List<AccountingSetting>();

		public AccountingServerConfig ServerConfig { get; set; } = new AccountingServerConfig();

		/// <summary>
		/// The biller's own setting, else the default one.
		/// </summary>
		public AccountingSetting SettingFor(int? billerId)
		{
			return BillerSpecificSettings.FirstOrDefault(s => s.BillerId == billerId) ?? DefaultAccountingSetting;
		}
	}
}
