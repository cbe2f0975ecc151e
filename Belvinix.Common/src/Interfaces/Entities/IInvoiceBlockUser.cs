using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// Gives a user an invoice block, at a position in the user's list.
  /// </summary>
  public interface IInvoiceBlockUser : IEntity, INotifyPropertyChanged
  {
    int UserId { get; set; }
    int Position { get; set; }
    int InvoiceBlockId { get; set; }
    IUser User { get; set; }
    IInvoiceBlock InvoiceBlock { get; set; }
  }
}
