/*
 * Describes a patient record: names, birth date, status flags, plain and sensitive remarks,
 * contact data, and links to other records, each held as navigation property plus id. Insurances,
 * files, allergies, invoices, intervention and treatment entries and classifications are read-only
 * sequences. Insurances and files change only through Add and Remove methods that take an
 * IPatientRepository, and the billing address and associate are created and deleted the same way,
 * so callers must have a repository at hand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IPatient : IEntity, INotifyPropertyChanged
  {
    string Title { get; set; }

    string FirstName1 { get; set; }
    string FirstName2 { get; set; }

    string LastName1 { get; set; }
    string LastName2 { get; set; }

    /// <summary>
    /// Salutation, FullName and LongSummary are get-only; implementations supply them, so changing
    /// a name field is the only way to affect them.
    /// </summary>
    string Salutation { get; }
    string FullName { get; }
    string LongSummary { get; }

    /// <summary>
    /// Gender and marital status are stored as nullable integer codes, not enums.
    /// </summary>
    int? Gender { get; set; }
    int? MaritalStatus { get; set; }

    DateTime BirthDate { get; set; }

    bool IsDeceased { get; set; }
    bool IsInactive { get; set; }

    string Remarks { get; set; }
    string SensitiveRemarks { get; set; }
    /// <summary>
    /// HasRemark and HasSensitiveRemark are get-only flags kept beside the two remark texts.
    /// </summary>
    bool HasRemark { get; }
    bool HasSensitiveRemark { get; }

    // internet, communication
    string PhonePrivate { get; set; }
    string PhoneWork { get; set; }
    string PhoneMobile { get; set; }
    string Fax { get; set; }
    string Email { get; set; }

    string Occupation { get; set; }

    IAddress Address { get; set; }
    /// <summary>
    /// AddressId and AttendingId are non-nullable, so every patient holds a value for them, unlike
    /// the nullable billing address, associate, practitioner and referring doctor ids.
    /// </summary>
    int AddressId { get; set; }

    IDoctor Attending { get; set; }
    int AttendingId { get; set; }

    IAddress BillingAddress { get; set; }
    int? BillingAddressId { get; set; }

    IAssociate Associate { get; set; }
    int? AssociateId { get; set; }

    IContact GeneralPractitioner { get; set; }
    int? GeneralPractitionerId { get; set; }

    IContact ReferringDoctor { get; set; }
    int? ReferringDoctorId { get; set; }

    IEnumerable<IPatientInsurance> PatientInsurances { get; }

    IEnumerable<IPatientFile> Files { get; }

    IEnumerable<IAllergy> Allergies { get; }

    IEnumerable<IInvoice> Invoices { get; }
    IEnumerable<IInterventionEntry> InterventionEntries { get; }
    IEnumerable<ITreatmentEntry> TreatmentEntries { get; }
    IEnumerable<IOphtPatientClassification> OphtPatientClassifications { get; }

    /// <summary>
    /// Both methods take the repository along with the insurance, so insurance changes go through
    /// the repository passed in rather than through the read-only sequence.
    /// </summary>
    void AddPatientInsurance(IPatientInsurance patientInsurance, IPatientRepository patientRepository);
    void RemovePatientInsurance(IPatientInsurance patientInsurance, IPatientRepository patientRepository);

    void AddFile(IPatientFile file, IPatientRepository patientRepository);
    void RemoveFile(IPatientFile file, IPatientRepository patientRepository);

    /// <summary>
    /// BillingAddressId and AssociateId are nullable; these methods create or delete the linked
    /// record through the given repository.
    /// </summary>
    void CreateBillingAddress(IPatientRepository repo);
    void DeleteBillingAddress(IPatientRepository repo);

    void CreateAssociate(IPatientRepository repo);
    void DeleteAssociate(IPatientRepository repo);
  }
}
