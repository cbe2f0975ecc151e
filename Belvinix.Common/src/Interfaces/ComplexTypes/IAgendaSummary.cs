using System;
using System.Collections.Generic;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// The agenda of a date: the days of the shown staff members and the grid settings.
  /// </summary>
  public interface IAgendaSummary
  {
    DateTime Date { get; set; }
    TimeSpan StartTime { get; set; }
    TimeSpan EndTime { get; set; }
    TimeSpan ScrollToTime { get; set; }
    int Interval { get; set; }
    int DefaultLength { get; set; }
    IEnumerable<IAgendaDaySummary> AgendaDays { get; set; }
  }
}
