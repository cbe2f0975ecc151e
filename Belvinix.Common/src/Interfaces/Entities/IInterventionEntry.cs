using System;
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// An intervention (injection or laser treatment) of a patient on one side.
  /// </summary>
  public interface IInterventionEntry : IEntity, INotifyPropertyChanged
  {
    string Name { get; set; }
    DateTime Date { get; set; }
    int? Type { get; set; }
    int? Side { get; set; }
    SideType SideType { get; set; }
    InterventionType InterventionType { get; set; }
    int PatientId { get; set; }
    IPatient Patient { get; set; }
  }
}
