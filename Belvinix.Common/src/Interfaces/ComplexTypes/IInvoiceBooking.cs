/*
 * A payment booked on an invoice, as a row of the booking list.
 */
using System;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// A payment booked on an invoice.
  /// </summary>
  public interface IInvoiceBooking
  {
    int InvoiceNumber { get; set; }
    string User { get; set; }
    string Patient { get; set; }
    DateTime PaymentDate { get; set; }
    DateTime ProcessDate { get; set; }
    decimal Amount { get; set; }
    /// <summary>
    /// Nullable int, so a booking can carry no read type.
    /// </summary>
    int? ReadType { get; set; }
    /// <summary>
    /// The difference from the invoice amount. IInvoiceBookingFilter filters on it as a bool?.
    /// </summary>
    decimal PaymentDifference { get; set; }
  }
}
