/*
 * Positions, diagnoses, states, Biller and Patient have only getters. Callers link the patient and
 * the biller through PatientId and BillerId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// An invoice of a biller for a patient, with its positions, diagnoses and states.
  /// </summary>
  public interface IInvoice : IEntity, INotifyPropertyChanged
  {
    DateTime Created { get; set; }
    int Length { get; set; }
    DateTime End { get; }
    string RemarksInternal { get; set; }
    string RemarksExternal { get; set; }
    decimal Price { get; set; }
    int PatientId { get; set; }
    int BillerId { get; set; }
    /// <summary>
    /// State gives the kind of status and CurrentState the status entry, and States lists the
    /// entries. None of them has a setter.
    /// </summary>
    InvoiceStatusType State { get; }
    IInvoiceStatus CurrentState { get; }
    IDoctor Biller { get; }
    IPatient Patient { get; }
    IEnumerable<IInvoiceStatus> States { get; }
    IEnumerable<IDiagnosisEntry> DiagnosisEntries { get; }
    IEnumerable<IInvoicePosition> InvoicePositions { get; }
  }
}
