using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Interfaces.Repositories
{
    /// <summary>
    /// Interface for a standard entity factory of the application.
    /// </summary>
    public interface IEntityFactory
    {
        /// <summary>
        /// Create a new entity with the given type.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity to create.</typeparam>
        /// <returns>A new entity of the given type.</returns>
        TEntity Create<TEntity>() where TEntity: IEntity;

        /// <summary>
        /// Creates a new complex invoice booking filter.
        /// </summary>
        IInvoiceBookingFilter CreateInvoiceBookingFilter();
        /// <summary>
        /// Create a new complex appointment reminder filter.
        /// </summary>
        IAppointmentReminderFilter CreateAppointmentReminderFilter();

        /// <summary>
        /// Creates a new agenda appointment summary complex.
        /// </summary>
        IAgendaAppointmentSummary CreateAgendaAppointmentSummary();
    }
}
