using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A reminder text for a patient, due on Date, for a user.
  /// </summary>
  public interface IAppointmentReminder : IEntity, INotifyPropertyChanged, IDateable
  {
    string Text { get; set; }
    bool IsDone { get; set; }
    int UserId { get; set; }
    int PatientId { get; set; }
    IUser User { get; set; }
    IPatient Patient { get; set; }
  }
}
