/*
 * Adds to an appointment an anamnesis and a status text, plus an optional patient link through a
 * nullable PatientId.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IPatientAppointment : IAppointment, IEntity, INotifyPropertyChanged, IDateable
  {
    string Anamnesis { get; set; }
    string Status { get; set; }

    // patient
    int? PatientId { get; set; }
    IPatient Patient { get; set; }
  }
}
