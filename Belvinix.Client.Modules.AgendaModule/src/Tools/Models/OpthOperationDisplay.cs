/*
 * Wraps an operation for display. Date and username come from the operation's operation day and
 * its surgeon, and remarks from the operation itself, on each read.
 */
using System;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.AgendaModule.Tools.Models
{
    public class OpthOperationDisplay : AppointmentDisplayBase<IOperation>
    {
        public OpthOperationDisplay(IOperation appointment)
            : base(appointment)
        {
        }

        public override DateTime Date => this.Appointment.OperationDay.Date;

        public override string Username => this.Appointment.OperationDay.Surgeon.Username;

        public string Remarks => this.Appointment.Remarks;
    }
}
