using System.Collections.Generic;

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
	}
}
