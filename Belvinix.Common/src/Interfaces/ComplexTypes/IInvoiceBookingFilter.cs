using System;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// The filter and page of the booking list.
  /// </summary>
  public interface IInvoiceBookingFilter
  {
    int PageIndex { get; set; }
    int PageSize { get; set; }
    string BillerToken { get; set; }
    DateTime? FromDate { get; set; }
    DateTime? ToDate { get; set; }
    int? InvoiceNumber { get; set; }
    string PatientName { get; set; }
    decimal? Amount { get; set; }
    int? ReadType { get; set; }
    bool? PaymentDifference { get; set; }
  }
}
