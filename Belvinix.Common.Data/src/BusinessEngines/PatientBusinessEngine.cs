/*
 * Derives the list of warnings shown for a patient and creates a new patient record with default
 * values. GetWarnings checks status flags, billing and insurance data, remarks, invoices and
 * allergies, adding a Notice or Severe warning for each finding. It returns them ordered by
 * WarningType, highest first. CreatePatient fills in defaults, links a logged-in doctor as the
 * attending physician, and passes the patient and its owned objects to the given repository.
 */
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Data.Language;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Belvinix.Common.Data.BusinessEngines
{
    public class PatientBusinessEngine : IPatientBusinessEngine
    {
        public IEnumerable<IWarning> GetWarnings(IPatientCh patient)
        {
            var warnings = new List<IWarning>();
            var today = DateTime.Today;

            if (patient.IsDeceased)
                warnings.Add(new Warning(WarningType.Severe, ValidationStrings.PatientDeceased));
            if (patient.IsInactive)
                warnings.Add(new Warning(WarningType.Severe, ValidationStrings.PatientInactive));
            // An AssociateId of 0 counts as no associate, the same as null.
            if (patient.AssociateId != null && patient.AssociateId != 0)
                warnings.Add(new Warning(WarningType.Notice, ValidationStrings.PatientHasAssociate));
            if (patient.BillingMode == null ||
                patient.BillingMode == BillingModeType.Undefined.Value)
                warnings.Add(new Warning(WarningType.Notice, ValidationStrings.PatientHasNoBillingMode));
            // A patient is insured when at least one insurance is valid today: ValidFrom on or
            // before today, and ValidTo on or after today or null. An empty list always produces
            // the warning.
            if (!patient.PatientInsurances.Any(
                pi => pi.ValidFrom <= today && (today <= pi.ValidTo || pi.ValidTo == null)))
                warnings.Add(new Warning(WarningType.Notice, ValidationStrings.PatientNotInsured));
            if (!string.IsNullOrWhiteSpace(patient.Remarks))
                warnings.Add(new Warning(WarningType.Notice, ValidationStrings.PatientHasRemarks));
            if (!string.IsNullOrWhiteSpace(patient.SensitiveRemarks))
                warnings.Add(new Warning(WarningType.Severe, ValidationStrings.PatientHasCave));
            // An invoice counts as unpaid when it is Reminded, or when it is Sent and its current
            // state is more than 90 days old; because && binds tighter than ||, the age limit
            // applies only to Sent. For example, a Sent state dated 91 days before today at
            // midnight warns, while one dated exactly 90 days before does not.
            if (patient.Invoices.Any(i =>
                (Enumeration)i.State == InvoiceStatusType.Reminded ||
                (Enumeration)i.State == InvoiceStatusType.Sent && DateTime.Today - i.CurrentState.Date > TimeSpan.FromDays(90)))
                warnings.Add(new Warning(WarningType.Severe, ValidationStrings.PatientHasUnpaidBills));

            // These are special warnings from medical side.
            warnings.AddRange(patient.Allergies.Select(
                allergy => new Warning(WarningType.Notice, allergy.Name) { Title = BelvinixInject.Get<Belvinix.Common.Language.Strings>().Allergy }));

            // Inject ok-warning if there are no other warnings.
            if (!warnings.Any())
                warnings.Add(new Warning(WarningType.Ok, ValidationStrings.PatientOK));

            // Sort all warnings by risk.
            return warnings.OrderByDescending(x => x.WarningType).ToList();
        }
        public IPatient CreatePatient(IPatientRepository repository, IAuthService authService)
        {
            // Target pressure defaults to 21 for both OD and OS, and the address and insurance
            // collection start empty rather than null.
            var patient = new Patient
            {
                TargetPressure = new TargetPressure
                {
                    ValueOD = 21,
                    ValueOS = 21
                },
                BirthDate = new DateTime(1900, 1, 1),
                Address = new Address(),
                PatientInsurances = new ObservableCollection<PatientInsurance>()
            };

            // Only a Doctor user becomes the attending physician; any other user leaves Attending
            // and AttendingId unset.
            var doctor = authService.AuthenticatedUser as Doctor;
            if (doctor != null)
            {
                patient.Attending = doctor;
                patient.AttendingId = doctor.Id;
            }

            // The address and target pressure are passed to Add separately from the patient that
            // references them.
            repository.Add(patient);
            repository.Add(patient.Address);
            repository.Add(patient.TargetPressure);

            return patient;
        }
    }
}
