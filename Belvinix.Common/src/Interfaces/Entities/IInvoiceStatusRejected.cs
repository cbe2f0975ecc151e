/*
 * Adds rejection details to an invoice status: whether it was processed, plus insurance and
 * contact text.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IInvoiceStatusRejected : IInvoiceStatus, IEntity, INotifyPropertyChanged
  {
    bool IsProcessed { get; set; }
    string Insurance { get; set; }
    string Contact { get; set; }
  }
}
