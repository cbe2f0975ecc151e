/*
 * Pairs a time of day with a staff id as settable properties.
 */
using System;

namespace Belvinix.Client.Libs.Controls.AgendaControl
{
    public class TimeSlotData
    {
        public TimeSpan Time { get; set; }
        public int StaffId { get; set; }
    }
}
