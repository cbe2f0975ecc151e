/*
 * Describes a repeating appointment: a date range, a start and end time of day, a comment, a
 * nullable periodicity code and one flag per weekday from Monday to Sunday, so any combination of
 * days can be chosen.
 */
using System;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IRecurringAppointment : IEntity, INotifyPropertyChanged
  {
    DateTime StartDate { get; set; }
    DateTime EndDate { get; set; }

    TimeSpan StartTime { get; set; }
    TimeSpan EndTime { get; set; }

    string Comment { get; set; }

    int? Periodicity { get; set; }

    bool Monday { get; set; }
    bool Tuesday { get; set; }
    bool Wednesday { get; set; }
    bool Thursday { get; set; }
    bool Friday { get; set; }
    bool Saturday { get; set; }
    bool Sunday { get; set; }
  }
}
