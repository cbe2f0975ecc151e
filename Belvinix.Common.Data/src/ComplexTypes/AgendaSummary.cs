/*
 * Top-level agenda data: a date, its day summaries, the visible start and end times, the time to
 * scroll to, an interval and a default length.
 */
using System;
using System.Collections.Generic;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class AgendaSummary : IAgendaSummary
    {
        public DateTime Date { get; set; }
        public IEnumerable<AgendaDaySummary> AgendaDays { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public TimeSpan ScrollToTime { get; set; }
        public int Interval { get; set; }
        public int DefaultLength { get; set; }

        IEnumerable<IAgendaDaySummary> IAgendaSummary.AgendaDays
        {
            get
            {
                return AgendaDays;
            }
            // Null is ignored; otherwise the whole sequence must already be an
            // IEnumerable<AgendaDaySummary>, so an AgendaDaySummary[] works but a
            // List<IAgendaDaySummary> throws InvalidCastException.
            set
            {
                if (value != null)
                {
                    AgendaDays = (IEnumerable<AgendaDaySummary>)value;
                }
            }
        }
    }
}
