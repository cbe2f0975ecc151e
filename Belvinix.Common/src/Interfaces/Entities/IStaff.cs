/*
 * Extends a user with personal data: title, first and last name, nullable gender, email, an agenda
 * flag and a get-only FullName.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IStaff : IUser, IEntity, INotifyPropertyChanged
  {
    string Title { get; set; }

    string FirstName { get; set; }
    string LastName { get; set; }

    int? Gender { get; set; }

    bool HasAgenda { get; set; }

    string Email { get; set; }

    string FullName { get; }
  }
}
