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
        public TimeSpan Start { get; set; }
        public TimeSpan End { get; set; }
        public IStaff Staff { get; set; }
        public DateTime Day { get; set; }
        public int? Color { get; set; }
        public bool IsSpecialColor { get; set; }
    }
}
