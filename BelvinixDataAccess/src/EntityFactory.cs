/*
 * Creates entities by looking up their class through EntityMap.Of, and creates the filter and
 * summary complex types directly.
 */
using System;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// New entities of the class behind each entity interface (EntityMap), and the complex filters.
    /// </summary>
    public class EntityFactory : IEntityFactory
    {
        public TEntity Create<TEntity>() where TEntity : IEntity
        {
            // EntityMap.Of throws unless exactly one most general class implements the interface.
            // Activator.CreateInstance needs a public parameterless constructor. The cast holds
            // because the class implements TEntity.
            return (TEntity)Activator.CreateInstance(EntityMap.Of(typeof(TEntity)));
        }

        public IInvoiceBookingFilter CreateInvoiceBookingFilter()
        {
            return new InvoiceBookingFilter();
        }

        public IAppointmentReminderFilter CreateAppointmentReminderFilter()
        {
            return new AppointmentReminderFilter();
        }

        public IAgendaAppointmentSummary CreateAgendaAppointmentSummary()
        {
            return new AgendaAppointmentSummary();
        }
    }
}
