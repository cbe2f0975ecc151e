using System.Collections.Generic;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A named block of services that are added to an invoice together.
  /// </summary>
  public interface IInvoiceBlock : IEntity, INotifyPropertyChanged
  {
    string Name { get; set; }
    int Position { get; set; }
    IEnumerable<IInvoiceBlockUser> InvoiceBlockUser { get; }
    IEnumerable<IInvoiceBlockPosition> InvoiceBlockPositions { get; }
    void AddBlockPosition(IInvoiceBlockPosition position);
    void RemoveBlockPosition(IInvoiceBlockPosition position);
    void AddBlockUser(IInvoiceBlockUser user);
    void RemoveBlockUser(IInvoiceBlockUser user);
  }
}
