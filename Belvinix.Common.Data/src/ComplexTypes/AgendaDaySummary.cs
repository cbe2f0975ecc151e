/*
 * One staff member's agenda for one date, with its appointments and parent summary exposed both as
 * concrete types and, through explicit interface members, as interface types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class AgendaDaySummary : IAgendaDaySummary
    {
        public int StaffId { get; set; }
        public DateTime Date { get; set; }
        public string Title { get; set; }
        public IEnumerable<AgendaAppointmentSummary> Appointments { get; set; }
        public AgendaSummary AgendaSummary { get; set; }
        /// <summary>
        /// A null value is ignored and the old list kept; Cast is lazy, so a wrong element type
        /// throws InvalidCastException only when the list is enumerated.
        /// </summary>
        IEnumerable<IAgendaAppointmentSummary> IAgendaDaySummary.Appointments
        {
            get { return Appointments; }
            set
            {
                if (value != null)
                {
                    Appointments = value.Cast<AgendaAppointmentSummary>();
                }
            }
        }

        public object Scroller { get; set; }
        IAgendaSummary IAgendaDaySummary.AgendaSummary
        {
            get { return AgendaSummary; }
            // The cast throws unless the value is an AgendaSummary; null passes through.
            set { AgendaSummary = (AgendaSummary)value; }
        }

    }
}
