/*
 * A rejected invoice as a list row. It adds the status id, the rejection reason, the contact, the
 * rejection date and whether it has been processed.
 */
using System;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// A rejected invoice, as the list shows it.
  /// </summary>
  public interface IRejectedInvoiceSummary
  {
    int InvoiceId { get; set; }
    int PatientId { get; set; }
    /// <summary>
    /// A status id next to the invoice id.
    /// </summary>
    int StatusId { get; set; }
    DateTime Start { get; set; }
    DateTime End { get; set; }
    string PatientName { get; set; }
    string Biller { get; set; }
    string Insurance { get; set; }
    int? BillingType { get; set; }
    int? BillingLaw { get; set; }
    string PrivateRemarks { get; set; }
    string PublicRemarks { get; set; }
    string Reason { get; set; }
    string Contact { get; set; }
    /// <summary>
    /// The property name is spelled as it stands here, and implementers must match it exactly.
    /// </summary>
    DateTime RejectiontDate { get; set; }
    /// <summary>
    /// Settable flag for whether the rejection has been processed.
    /// </summary>
    bool IsProcessed { get; set; }
  }
}
