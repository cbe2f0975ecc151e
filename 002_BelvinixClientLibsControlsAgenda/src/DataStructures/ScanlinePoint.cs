using System;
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
        /// Represents the index of the scanline point before it gets sorted. Is used to properly sort identical times.
        /// </summary>
        public int Index { get; set; }
    }
}
