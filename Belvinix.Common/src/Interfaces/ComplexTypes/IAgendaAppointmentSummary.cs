/*
 * An appointment as one cell of the agenda grid, with plain ids and display strings rather than
 * entity references.
 */
using System;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// An appointment as the agenda shows it.
  /// </summary>
  public interface IAgendaAppointmentSummary
  {
    int StaffId { get; set; }
    DateTime Date { get; set; }
    TimeSpan StartTime { get; set; }
    TimeSpan EndTime { get; set; }
    string Comment { get; set; }
    string Title { get; set; }
    string Status { get; set; }
    string Info { get; set; }
    int Color { get; set; }
    bool IsBilled { get; set; }
    int? Type { get; set; }
    int? PatientId { get; set; }
    int? RecurringAppointmentId { get; set; }
    bool IsAlternativeColor { get; set; }
    bool DidNotAppear { get; set; }
    int Id { get; set; }
    int XIndex { get; set; }
    /// <summary>
    /// The only object reference here, typed as IAgendaDaySummary. That type's Appointments holds
    /// these summaries, so day and appointment can point at each other.
    /// </summary>
    IAgendaDaySummary DaySummary { get; set; }
  }
}
