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

        /// <summary>
        /// The appointments in chunks of overlapping ones, by start time. Each appointment's XIndex
        /// becomes its column in the chunk: the first whose appointment before it has ended, so
        /// one ending at 9:00 and one starting at 9:00 share a column.
        /// </summary>
        public static List<Chunk> Of(IEnumerable<IAgendaAppointmentSummary> appointments)
        {
            var chunks = new List<Chunk>();
            var current = new List<IAgendaAppointmentSummary>();
            var columnEnds = new List<TimeSpan>();
            foreach (var appointment in appointments.OrderBy(a => a.StartTime))
            {
                if (current.Count > 0 && appointment.StartTime >= current.Max(a => a.EndTime))
                {
                    chunks.Add(new Chunk(current, columnEnds.Count));
                    current.Clear();
                    columnEnds.Clear();
                }

                var column = columnEnds.FindIndex(end => end <= appointment.StartTime);
                if (column < 0)
                {
                    column = columnEnds.Count;
                    columnEnds.Add(appointment.EndTime);
                }
                else
                {
                    columnEnds[column] = appointment.EndTime;
                }

                appointment.XIndex = column;
                current.Add(appointment);
            }

            if (current.Count > 0)
            {
                chunks.Add(new Chunk(current, columnEnds.Count));
            }

            return chunks;
        }

        /// <summary>
        /// The row of a time in a day whose rows of interval minutes begin at start; a time before
        /// start lies in the first row.
        /// </summary>
        public static int Row(TimeSpan start, TimeSpan time, int interval)
        {
            return Math.Max(0, (int)((time - start).TotalMinutes / interval));
        }
    }
}
