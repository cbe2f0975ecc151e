using System;
using System.Collections.Generic;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// One day of one staff member in the agenda, with its appointments.
  /// </summary>
  public interface IAgendaDaySummary
  {
    int StaffId { get; set; }
    DateTime Date { get; set; }
    string Title { get; set; }
    object Scroller { get; set; }
    IEnumerable<IAgendaAppointmentSummary> Appointments { get; set; }
    IAgendaSummary AgendaSummary { get; set; }
  }
}
