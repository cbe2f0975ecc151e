using System;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Libs.Controls.AgendaControl
{
    /// <summary>
    /// One booked time span; BelvinixWeekView groups these by Staff.Id and by the weekday of Day.
    /// </summary>
    public class BelvinixWeekEntry
    {
        public BelvinixWeekEntry()
        {
        }

        /// <summary>
        /// The appointment's time span, staff member and day; its alternative colour shows as the
        /// special colour.
        /// </summary>
        public BelvinixWeekEntry(IAppointment appointment)
        {
            Start = appointment.StartTime;
            End = appointment.EndTime;
            Staff = appointment.Staff;
            Day = appointment.Date;
            Color = appointment.Color;
            IsSpecialColor = appointment.IsAlternativeColor;
        }

        public TimeSpan Start { get; set; }
        public TimeSpan End { get; set; }
        public IStaff Staff { get; set; }
        public DateTime Day { get; set; }
        public int? Color { get; set; }
        public bool IsSpecialColor { get; set; }
    }
}
