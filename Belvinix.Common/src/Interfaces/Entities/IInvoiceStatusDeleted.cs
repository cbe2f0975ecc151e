using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// The state of an invoice that is deleted.
  /// </summary>
  public interface IInvoiceStatusDeleted : IInvoiceStatus, IEntity, INotifyPropertyChanged
  {
  }
}
