/*
 * A sent invoice as a list row, with the amount and send date.
 */
using System;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// A sent invoice, as the list shows it.
  /// </summary>
  public interface ISentInvoiceSummary
  {
    /// <summary>
    /// Id and InvoiceId are two separate ints, so this row's identity is distinct from the
    /// invoice's.
    /// </summary>
    int Id { get; set; }
    int InvoiceId { get; set; }
    int PatientId { get; set; }
    DateTime Start { get; set; }
    DateTime End { get; set; }
    string PatientName { get; set; }
    string Biller { get; set; }
    string Insurance { get; set; }
    int? BillingType { get; set; }
    int? BillingLaw { get; set; }
    string PrivateRemarks { get; set; }
    string PublicRemarks { get; set; }
    decimal Amount { get; set; }
    /// <summary>
    /// When the invoice was sent, as a non-nullable DateTime.
    /// </summary>
    DateTime SendDate { get; set; }
  }
}
