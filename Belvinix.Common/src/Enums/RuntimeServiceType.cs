namespace Belvinix.Common.Enums
{
	/// <summary>
	/// The kind of a runtime service.
	/// </summary>
	public enum RuntimeServiceType
	{
		Device,
		CardReader
	}
}
