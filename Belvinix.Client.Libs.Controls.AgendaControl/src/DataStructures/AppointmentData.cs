/*
 * Holds an appointment's id, date, start and end times, and staff id as settable properties.
 */
using System;

namespace Belvinix.Client.Libs.Controls.AgendaControl.DataStructures
{
    public class AppointmentData
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public TimeSpan Start { get; set; }
        public TimeSpan End { get; set; }
        public int StaffId { get; set; }
    }
}
