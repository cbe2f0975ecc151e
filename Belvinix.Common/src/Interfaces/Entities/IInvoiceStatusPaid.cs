/*
 * Adds payment details to an invoice status: the paid amount, a text, a processing date and a
 * nullable read type code.
 */
using System;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IInvoiceStatusPaid : IInvoiceStatus, IEntity, INotifyPropertyChanged
  {
    decimal Amount { get; set; }
    string Text { get; set; }
    DateTime ProcessDate { get; set; }
    int? ReadType { get; set; }
  }
}
