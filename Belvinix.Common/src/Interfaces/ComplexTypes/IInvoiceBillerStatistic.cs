namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// The number of invoices of one biller on a day.
  /// </summary>
  public interface IInvoiceBillerStatistic
  {
    string BillerToken { get; set; }
    int Amount { get; set; }
  }
}
