using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// An address book contact, such as a general practitioner or a referring doctor.
  /// </summary>
  public interface IContact : IEntity, INotifyPropertyChanged
  {
    string FirstName { get; set; }
    string LastName { get; set; }

    /// <summary>
    /// Read-only, the name as shown in lists.
    /// </summary>
    string DisplayName { get; }
  }
}
