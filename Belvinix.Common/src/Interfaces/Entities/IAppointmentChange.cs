using System;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// One recorded change of an appointment, by a user at a time.
  /// </summary>
  public interface IAppointmentChange : IEntity, INotifyPropertyChanged
  {
    DateTime Timestamp { get; set; }
    int UserId { get; set; }
    int AppointmentId { get; set; }
    IUser User { get; set; }
    IAppointment Appointment { get; set; }
  }
}
