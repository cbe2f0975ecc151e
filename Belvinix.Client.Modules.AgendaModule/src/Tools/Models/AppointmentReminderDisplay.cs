/*
 * Wraps an appointment reminder for display. Date, text and the owning user's name are read from
 * the reminder on each access, not copied.
 */
using System;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.AgendaModule.Tools.Models
{
    public class AppointmentReminderDisplay : AppointmentDisplayBase<IAppointmentReminder>
    {
        public AppointmentReminderDisplay(IAppointmentReminder appointment)
            : base(appointment)
        {
        }

        public override DateTime Date => this.Appointment.Date;

        public override string Username => this.Appointment.User.Username;

        public string Text => this.Appointment.Text;
    }
}
