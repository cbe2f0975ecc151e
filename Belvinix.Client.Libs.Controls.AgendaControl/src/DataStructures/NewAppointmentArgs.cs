/*
 * Carries a staff id and a TimeSpan, the parameter of NewAppointmentCommand.
 */
using System;

namespace Belvinix.Client.Libs.Controls.AgendaControl.DataStructures
{
    public class NewAppointmentArgs
    {
        public int StaffId { get; set; }

        public TimeSpan Time { get; set; }
    }
}
