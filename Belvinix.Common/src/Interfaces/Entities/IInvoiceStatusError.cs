using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// The state of an invoice that is failed.
  /// </summary>
  public interface IInvoiceStatusError : IInvoiceStatus, IEntity, INotifyPropertyChanged
  {
  }
}
