/*
 * Describes a reusable invoice entry: a service and a staff member, each held as navigation
 * property plus id, with a count, optional side, reference and sort index.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IInvoiceFavourite : IEntity, INotifyPropertyChanged
  {
    int SortIndex { get; set; }
    int? Side { get; set; }

    string Reference { get; set; }

    int Count { get; set; }

    int StaffId { get; set; }
    IStaff Staff { get; set; }

    int ServiceId { get; set; }
    IService Service { get; set; }
  }
}
