/*
 * Flat data object for one appointment in an agenda view, holding the staff member, date, start
 * and end times, and display fields. DaySummary can point to an IAgendaDaySummary, whose
 * Appointments in turn lists appointments of this type.
 */
using System;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class AgendaAppointmentSummary : IAgendaAppointmentSummary
    {
        public int StaffId { get; set; }
        public DateTime Date { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public string Comment { get; set; }
        public string Title { get; set; }
        public string Status { get; set; }
        public string Info { get; set; }
        public int Color { get; set; }
        public bool IsBilled { get; set; }
        /// <summary>
        /// Type, PatientId and RecurringAppointmentId are nullable, so an appointment can exist
        /// without any of them.
        /// </summary>
        public int? Type { get; set; }
        public int? PatientId { get; set; }
        public int? RecurringAppointmentId { get; set; }
        public bool IsAlternativeColor { get; set; }
        public bool DidNotAppear { get; set; }
        public int Id { get; set; }
        public int XIndex { get; set; }
        public IAgendaDaySummary DaySummary { get; set; }
    }
}
