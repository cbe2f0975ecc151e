/*
 * Describes one slot of an operation day: start and stop times, clinical text fields, nullable
 * integer codes for visit, side and dominant eye side, and flags for pause, provisional and free
 * patient. PatientId is nullable, so a slot can exist without a patient record, while
 * FreePatientName holds a name as plain text. The owning operation day is required and held as
 * navigation property plus id.
 */
using System;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IOperation : IEntity, INotifyPropertyChanged
  {
    TimeSpan Start { get; set; }
    TimeSpan Stop { get; set; }

    string OperationType { get; set; }
    string OperationTarget { get; set; }
    string TypeOfAnesthesia { get; set; }
    string Lens { get; set; }
    string Drug { get; set; }
    string Allergy { get; set; }
    int? VisitType { get; set; }
    int? SideType { get; set; }
    int? DominantEyeSideType { get; set; }
    bool IsPause { get; set; }

    bool IsFreePatient { get; set; }
    bool IsProvisional { get; set; }
    string FreePatientName { get; set; }

    IPatient Patient { get; set; }
    int? PatientId { get; set; }

    IOperationDay OperationDay { get; set; }
    int OperationDayId { get; set; }

    string Remarks { get; set; }
    string Diagnosis { get; set; }

    /// <summary>
    /// TimeDifference and HasPatient are get-only, so they are supplied by implementations and
    /// cannot be set by callers.
    /// </summary>
    TimeSpan TimeDifference { get; }

    bool HasPatient { get; }
  }
}
