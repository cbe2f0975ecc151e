using System.Collections.Generic;

namespace Belvinix.Common.Config.Accounting
{
	/// <summary>
	/// Invoices are sent through MediData, with the users' folders there.
	/// </summary>
	public class MediDataConfig
	{
		public List<UserFolder> UserFolders { get; set; } = new List<UserFolder>();
	}
}
