using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// An allergy of a patient.
  /// </summary>
  public interface IAllergy : IEntity, INotifyPropertyChanged
  {
    string Name { get; set; }
    int PatientId { get; set; }
    IPatient Patient { get; set; }
  }
}
