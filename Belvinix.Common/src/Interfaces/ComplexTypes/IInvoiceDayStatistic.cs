using System;
using System.Collections.Generic;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// The invoices sent on one day, by outcome and biller.
  /// </summary>
  public interface IInvoiceDayStatistic
  {
    int Successful { get; set; }
    int Failure { get; set; }
    int Rejected { get; set; }
    int Total { get; }
    DateTime Day { get; set; }
    IEnumerable<IInvoiceBillerStatistic> BillerStatistic { get; }
  }
}
