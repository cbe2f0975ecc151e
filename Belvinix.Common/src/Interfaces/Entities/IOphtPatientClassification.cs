/*
 * Ties a selectable classification to a required patient, keeping a stored InternalName beside a
 * get-only display Text.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IOphtPatientClassification : IEntity, INotifyPropertyChanged
  {
    bool IsSelected { get; set; }
    string InternalName { get; set; }
    string Text { get; }

    IPatient Patient { get; set; }
    int PatientId { get; set; }
  }
}
