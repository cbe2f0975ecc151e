using System;
using System.Collections.Generic;
using System.Linq;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Client.Libs.Controls.AgendaControl.DataStructures
{
    public enum ScanlinePointType { Begin, End }

    /// <summary>
    /// One edge of an appointment on the time axis. Sorting Begin and End points by Time shows
    /// where appointments overlap.
    /// </summary>
    public class ScanlinePoint
    {
        public TimeSpan Time { get; set; }

        public ScanlinePointType Type { get; set; }

        public IAgendaAppointmentSummary Appointment { get; set; }

        public BelvinixWeekEntry Entry { get; set; }

        /// <summary>
        /// At a begin point, the column of its entry (see ForEntries).
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// The begin and end points of the entries in time order. At equal times an end comes
        /// before a begin, so an entry ending as another begins does not overlap it. Each begin
        /// point's Index is its entry's column: the lowest that no entry open at its start holds.
        /// </summary>
        public static List<ScanlinePoint> ForEntries(IEnumerable<BelvinixWeekEntry> entries)
        {
            var points = entries.SelectMany(e => new[] {
                new ScanlinePoint { Entry = e, Time = e.Start, Type = ScanlinePointType.Begin },
                new ScanlinePoint { Entry = e, Time = e.End, Type = ScanlinePointType.End } })
            .OrderBy(p => p.Time).ThenByDescending(p => p.Type)
            .ToList();

            var open = new List<ScanlinePoint>();
            foreach (var point in points)
            {
                if (point.Type == ScanlinePointType.Begin)
                {
                    point.Index = Enumerable.Range(0, open.Count + 1).First(column => open.All(p => p.Index != column));
                    open.Add(point);
                }
                else
                {
                    open.RemoveAll(p => p.Entry == point.Entry);
                }
            }

            return points;
        }
    }
}
