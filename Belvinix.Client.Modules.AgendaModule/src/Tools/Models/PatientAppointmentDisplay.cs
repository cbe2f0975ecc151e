/*
 * Wraps a patient appointment for display and passes date, status, comment, color and start time
 * through on each read.
 */
using System;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.AgendaModule.Tools.Models
{
    public class PatientAppointmentDisplay : AppointmentDisplayBase<IPatientAppointment>
    {
        public PatientAppointmentDisplay(IPatientAppointment appointment)
            : base(appointment)
        {
        }

        public override DateTime Date => this.Appointment.Date;

        /// <summary>
        /// Shows the staff member's Token rather than a user name, and an empty string when no
        /// staff is assigned.
        /// </summary>
        public override string Username => this.Appointment.Staff == null ? "" : this.Appointment.Staff.Token;

        public string Status => this.Appointment.Status;

        public string Comment => this.Appointment.Comment;

        public int Color => this.Appointment.Color;

        public TimeSpan StartTime => this.Appointment.StartTime;
    }
}
