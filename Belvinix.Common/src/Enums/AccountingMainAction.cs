namespace Belvinix.Common.Enums
{
	/// <summary>
	/// What the invoice editor opens: the invoice given by id, or the selected patient's current one.
	/// </summary>
	public enum AccountingMainAction
	{
		OpenInvoiceForEditing,
		OpenCurrentInvoice
	}
}
