/*
 * Links a user to a service, each required and held as navigation property plus id.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IPinnedService : IEntity, INotifyPropertyChanged
  {
    IUser User { get; set; }
    int UserId { get; set; }

    IService Service { get; set; }
    int ServiceId { get; set; }
  }
}
