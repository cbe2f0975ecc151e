/*
 * Entity Framework mapping that stores Appointment.Date in a DATE column, so only the date part is
 * persisted.
 */
using System.Data.Entity.ModelConfiguration;
using Belvinix.Common.Data.Entities;

namespace Belvinix.Common.Data.Configurations.AgendaModule
{
    public class AppointmentConfiguration : EntityTypeConfiguration<Appointment>
    {
        public AppointmentConfiguration()
        {
            Property(a => a.Date).HasColumnType("DATE");
        }
    }
}
