/*
 * Links a patient to an insurance with an insurance number, a nullable type code with a get-only
 * InsuranceType view, and a validity period whose end, ValidTo, is optional.
 */
using System;
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IPatientInsurance : IEntity, INotifyPropertyChanged
  {
    string InsuranceNumber { get; set; }
    int? Type { get; set; }
    InsuranceType TypeInstance { get; }

    int PatientId { get; set; }
    IPatient Patient { get; set; }

    int InsuranceId { get; set; }
    IInsurance Insurance { get; set; }

    DateTime ValidFrom { get; set; }
    DateTime? ValidTo { get; set; }
  }
}
