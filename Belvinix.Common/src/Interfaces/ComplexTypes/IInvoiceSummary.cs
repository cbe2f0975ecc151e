/*
 * An invoice row of the overview. Each enumeration is kept twice: as the stored int? and as a
 * read-only typed value.
 */
using System;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// An invoice as the invoice overview shows it.
  /// </summary>
  public interface IInvoiceSummary
  {
    int Id { get; set; }
    /// <summary>
    /// The settable int? is the stored column, and the get-only BillingModeType beside it is the
    /// typed view. BillingLaw and InvoiceStatus follow the same pattern.
    /// </summary>
    int? BillingTypeValue { get; set; }
    BillingModeType BillingModeType { get; }
    int? BillingLawValue { get; set; }
    BillingLawType BillingLaw { get; }
    int? InvoiceStatusValue { get; set; }
    InvoiceStatusType InvoiceStatus { get; }
    DateTime StatusDate { get; set; }
    decimal Amount { get; set; }
    string InsuranceName { get; set; }
    string BillerToken { get; set; }
    DateTime Start { get; set; }
    int Length { get; set; }
    /// <summary>
    /// Read-only, unlike Start and Length, which are settable.
    /// </summary>
    DateTime End { get; }
    string AdditionalText { get; set; }
    string Reason { get; set; }
  }
}
