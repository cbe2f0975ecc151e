using System;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// The filter of the appointment reminder list.
  /// </summary>
  public interface IAppointmentReminderFilter
  {
    string UserToken { get; set; }
    DateTime? FromDate { get; set; }
    DateTime? ToDate { get; set; }
    string AppointmentText { get; set; }
    string Patient { get; set; }
    bool? IsDone { get; set; }
  }
}
