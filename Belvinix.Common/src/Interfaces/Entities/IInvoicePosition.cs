/*
 * Describes one invoice line: amount, price, date, session and sort index, an optional side, a
 * reference, the service and its provider, and the owning invoice.
 */
using System;
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IInvoicePosition : IEntity, INotifyPropertyChanged
  {
    decimal Amount { get; set; }
    DateTime Date { get; set; }

    int SortIndex { get; set; }
    int Session { get; set; }

    int? Side { get; set; }
    /// <summary>
    /// SideType is get-only beside the stored nullable Side code, so only Side can be assigned.
    /// </summary>
    SideType SideType { get; }
    string Reference { get; set; }

    decimal Price { get; set; }

    IStaff ServiceProvider { get; set; }
    int ServiceProviderId { get; set; }

    /// <summary>
    /// The owning invoice is held by id only, with no navigation property, unlike the service and
    /// the provider.
    /// </summary>
    int InvoiceId { get; set; }

    IService Service { get; set; }
    int ServiceId { get; set; }
  }
}
