using System.Collections.Generic;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// One page of the booking list.
  /// </summary>
  public interface IInvoiceBookingSummary
  {
    int CurrentPage { get; set; }
    int TotalPages { get; set; }
    IEnumerable<IInvoiceBooking> Bookings { get; set; }
  }
}
