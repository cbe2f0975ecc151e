/*
 * Describes a login account with username, password and token, administrator, inactive and
 * selection flags, and a get-only UserType.
 */
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IUser : IEntity, INotifyPropertyChanged
  {
    string Username { get; set; }
    string Password { get; set; }
    bool IsAdministrator { get; set; }
    bool IsInactive { get; set; }
    string Token { get; set; }

    bool IsSelected { get; set; }

    UserType UserType { get; }
  }
}
