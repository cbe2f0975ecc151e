/*
 * Shared base for agenda display wrappers. It keeps the wrapped entity and copies its Id once at
 * construction. Subclasses supply Date and Username from that entity.
 */
namespace Belvinix.Client.Modules.AgendaModule.Tools.Models
{
    using System;

    using Belvinix.Common.Interfaces.Entities;

    public abstract class AppointmentDisplayBase<T> : IAppointmentDisplay
        where T : IEntity
    {
        public int Id { get; set; }

        public abstract DateTime Date { get; }

        public abstract string Username { get; }

        public T Appointment { get; private set; }

        protected AppointmentDisplayBase(T appointment)
        {
            this.Appointment = appointment;
            // Id is copied here and not read through, so later changes to the entity's Id are not
            // reflected, and setting Id does not touch the entity.
            this.Id = appointment.Id;
        }
    }
}
