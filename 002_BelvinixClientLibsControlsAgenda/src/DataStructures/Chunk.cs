using System;
using System.Linq;
using System.Collections.Generic;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Client.Libs.Controls.AgendaControl.DataStructures
{
    /// <summary>
    /// Appointments grouped under a shared Width; Start and End need at least one appointment.
    /// </summary>
    public class Chunk
    {
        public List<IAgendaAppointmentSummary> Appointments { get; private set; }
        /// <summary>
        /// Recomputed on every read. Appointments at 9:00–10:00 and 9:30–11:00 give Start 9:00 and
        /// End 11:00.
        /// </summary>
        public TimeSpan Start
        {
            get
            {
                if (Appointments.Count == 0)
                {
                    throw new InvalidOperationException("Empty chunks are forbidden!");
                }

                return Appointments.OrderBy(a => a.StartTime).First().StartTime;
            }
        }
        public TimeSpan End
        {
            get
            {
                if (Appointments.Count == 0)
                {
                    throw new InvalidOperationException("Empty chunks are forbidden!");
                }

                return Appointments.OrderByDescending(a => a.EndTime).First().EndTime;
            }
        }

        public int Width { get; set; }

        public Chunk(IEnumerable<IAgendaAppointmentSummary> appointments, int width)
        {
            // Copies the sequence, so later changes to the caller's collection don't reach the
            // chunk.
            Appointments = new List<IAgendaAppointmentSummary>(appointments);
            Width = width;
        }
    }
}
