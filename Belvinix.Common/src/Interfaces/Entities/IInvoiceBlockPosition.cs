/*
 * Each position pairs one service with its amount and belongs to one block, linked both by ids and
 * by navigation properties.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A service of an invoice block.
  /// </summary>
  public interface IInvoiceBlockPosition : IEntity, INotifyPropertyChanged
  {
    decimal Amount { get; set; }
    int SortIndex { get; set; }
    string Reference { get; set; }
    int? Side { get; set; }
    int Session { get; set; }
    int ServiceId { get; set; }
    int InvoiceBlockId { get; set; }
    IInvoiceBlock InvoiceBlock { get; set; }
    IService Service { get; set; }
  }
}
