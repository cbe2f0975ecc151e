namespace Belvinix.Common.Config.Accounting
{
	/// <summary>
	/// A user's folder at MediData.
	/// </summary>
	public class UserFolder
	{
	}
}
