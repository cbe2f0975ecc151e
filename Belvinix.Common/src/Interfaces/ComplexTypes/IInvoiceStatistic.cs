using System.Collections.Generic;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// The invoice statistic of a user, by day.
  /// </summary>
  public interface IInvoiceStatistic
  {
    int Id { get; set; }
    int AmountFailed { get; set; }
    int AmountRejected { get; set; }
    int AmountReminded { get; set; }
    int AmountRemindedMoreThanOnce { get; set; }
    IEnumerable<IInvoiceDayStatistic> DayStatistics { get; }
  }
}
