using System;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A consultation of a patient by a doctor; the texts of the ophthalmic one are on IOphtConsultation.
  /// </summary>
  public interface IConsultation : IEntity, INotifyPropertyChanged
  {
    DateTime Date { get; set; }
    DateTime Created { get; set; }
    byte[] RowVersion { get; set; }
    int PatientId { get; set; }
    int DoctorId { get; set; }
    string Title { get; set; }
    bool IsLocked { get; }
    string Summary { get; }
    IPatient Patient { get; set; }
    IDoctor Doctor { get; set; }
  }
}
