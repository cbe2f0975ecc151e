/*
 * Adds to an invoice status a reminder level and an optional timestamp value.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IInvoiceStatusReminded : IInvoiceStatus, IEntity, INotifyPropertyChanged
  {
    int? SumexTimestamp { get; set; }
    int ReminderLevel { get; set; }
  }
}
