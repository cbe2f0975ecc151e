/*
 * Defines a weekly planning template for one doctor: a nullable weekday with a get-only
 * DayOfWeekType view, a start and end time, an integer interval and a title.
 */
using System;
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities.AgendaModule
{
  public interface IOperationPlanningSchema : IEntity, INotifyPropertyChanged
  {
    int? WeekDay { get; set; }
    DayOfWeekType WeekDayType { get; }

    TimeSpan StartTime { get; set; }
    TimeSpan EndTime { get; set; }
    int Interval { get; set; }
    string Title { get; set; }

    IDoctor Doctor { get; set; }
    int DoctorId { get; set; }
  }
}
