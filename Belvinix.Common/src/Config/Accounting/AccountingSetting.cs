using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Config.Accounting
{
	/// <summary>
	/// Accounting defaults, practice-wide or for the biller BillerId.
	/// </summary>
	public class AccountingSetting : IAccountingSetting
	{
		public int? BillerId { get; set; }

		/// <summary>
		/// The caption in the settings list.
		/// </summary>
		public string Title { get; set; }

		public int? FixedBillerId { get; set; }

		/// <summary>
		/// A DefaultLengthType value.
		/// </summary>
		public int? DefaultLengthType { get; set; }

		/// <summary>
		/// A TiChapterType value.
		/// </summary>
		public int? DefaultTiChapter { get; set; }
	}
}
