/*
 * Describes one entry in an invoice's status history, with date, reason and owning invoice.
 */
using System;
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IInvoiceStatus : IEntity, INotifyPropertyChanged
  {
    DateTime Date { get; set; }
    IInvoice Invoice { get; set; }
    int InvoiceId { get; set; }
    string Reason { get; set; }

    /// <summary>
    /// SortIndex and the Can flags are all get-only; implementations supply them, and they tell
    /// callers which actions (delete, send, print, PDF, reopen, editing the invoice) the status
    /// permits.
    /// </summary>
    int SortIndex { get; }

    bool CanDelete { get; }
    bool CanSend { get; }
    bool CanPrint { get; }
    bool CanPdf { get; }
    bool CanReopen { get; }
    bool CanEditInvoice { get; }

    InvoiceStatusType Type { get; }
  }
}
