/*
 * Describes a treatment of a patient: name, start and end, a get-only duration, four decimal doses
 * over the day, and type and side.
 */
using System;
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface ITreatmentEntry : IEntity, INotifyPropertyChanged
  {
    string Name { get; set; }
    DateTime Start { get; set; }
    DateTime End { get; set; }
    TimeSpan Duration { get; }
    decimal DoseMorning { get; set; }
    decimal DoseNoon { get; set; }
    decimal DoseEvening { get; set; }
    decimal DoseNight { get; set; }
    /// <summary>
    /// Type and side each appear twice, as a settable enum and a nullable integer code, and the two
    /// can be assigned independently.
    /// </summary>
    TreatmentType TreatmentType { get; set; }
    int? Type { get; set; }
    SideType SideType { get; set; }
    int? Side { get; set; }

    IPatient Patient { get; set; }
    int PatientId { get; set; }
  }
}
