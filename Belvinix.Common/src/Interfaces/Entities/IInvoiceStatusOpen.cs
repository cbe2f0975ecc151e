using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// The state of an invoice that is open.
  /// </summary>
  public interface IInvoiceStatusOpen : IInvoiceStatus, IEntity, INotifyPropertyChanged
  {
  }
}
