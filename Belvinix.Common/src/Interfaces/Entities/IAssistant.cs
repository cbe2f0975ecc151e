using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A staff member who is not a doctor.
  /// </summary>
  public interface IAssistant : IStaff, IUser, IEntity, INotifyPropertyChanged
  {
  }
}
