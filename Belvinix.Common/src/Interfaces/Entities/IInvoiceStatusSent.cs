/*
 * Adds dispatch details to an invoice status: a URL, an amount, and nullable billing mode, billing
 * law and insurance id.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IInvoiceStatusSent : IInvoiceStatus, IEntity, INotifyPropertyChanged
  {
    string Url { get; set; }
    int? BillingMode { get; set; }
    int? BillingLaw { get; set; }

    int? InsuranceId { get; set; }
    decimal Amount { get; set; }
  }
}
