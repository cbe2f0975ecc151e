/*
 * Adds to an appointment an optional id of a recurring appointment, with no navigation property.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IPlanningAppointment : IAppointment, IEntity, INotifyPropertyChanged, IDateable
  {
    int? RecurringAppointmentId { get; set; }
  }
}
