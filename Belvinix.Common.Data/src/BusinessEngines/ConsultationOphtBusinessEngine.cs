/*
 * Creates new ophthalmology consultation records and the patient-history entries that surround
 * them. The Create methods for glasses, objective refraction, subjective refraction and
 * keratometry each return a measurement bound to a consultation, with empty OD and OS values.
 * GlassesFromSubjective builds on CreateGlasses and copies a subjective refraction into it.
 * CreateConsultation picks the doctor from the logged-in user, then the previous consultation,
 * then the repository, in that order. The remaining methods create allergy, treatment and
 * intervention entries for a patient.
 */
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Omu.ValueInjecter;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belvinix.Common.Data.BusinessEngines
{
    public class ConsultationOphtBusinessEngine : IConsultationOphtBusinessEngine
    {
        public IOphtGlasses CreateGlasses(IOphtConsultation consultation)
        {
            if (consultation == null)
                throw new ArgumentNullException(nameof(consultation));
            // OD and OS start as new, empty value objects rather than null, and the consultation
            // is linked both as navigation and as ConsultationId.
            return new OphtGlasses
            {
                OD = new OphtGlassesValue(),
                OS = new OphtGlassesValue(),
                Consultation = (OphtConsultation) consultation,
                ConsultationId = consultation.Id
            };
        }

        public IOphtObjectiveRefraction CreateObjectiveRefraction(IOphtConsultation consultation)
        {
            if (consultation == null)
                throw new ArgumentNullException(nameof(consultation));
            return new OphtObjectiveRefraction
            {
                OD = new OphtObjectiveRefractionValue(),
                OS = new OphtObjectiveRefractionValue(),
                Consultation = (OphtConsultation) consultation,
                ConsultationId = consultation.Id
            };
        }

        public IOphtSubjectiveRefraction CreateSubjectiveRefraction(IOphtConsultation consultation)
        {
            if (consultation == null)
                throw new ArgumentNullException(nameof(consultation));
            return new OphtSubjectiveRefraction
            {
                OD = new OphtSubjectiveRefractionValue(),
                OS = new OphtSubjectiveRefractionValue(),
                Consultation = (OphtConsultation) consultation,
                ConsultationId = consultation.Id
            };
        }

        public IOphtKeratometry CreateKeratometry(IOphtConsultation consultation)
        {
            if (consultation == null)
                throw new ArgumentNullException(nameof(consultation));
            return new OphtKeratometry
            {
                OD = new OphtKeratometryValue(),
                OS = new OphtKeratometryValue(),
                Consultation = (OphtConsultation) consultation,
                ConsultationId = consultation.Id
            };
        }

        public IOphtGlasses GlassesFromSubjective(IOphtConsultation consultation, IOphtSubjectiveRefraction subjectiveRefraction)
        {
            if (consultation == null)
                throw new ArgumentNullException(nameof(consultation));
            // A missing refraction is not an error: the result is null rather than empty glasses.
            if (subjectiveRefraction == null)
                return null;
            var glasses = CreateGlasses(consultation);
            // InjectFrom copies same-named, same-typed properties, so only fields shared with the
            // refraction values carry over; the Id too, which must stay 0 for new values.
            glasses.OD.InjectFrom(subjectiveRefraction.OD);
            glasses.OS.InjectFrom(subjectiveRefraction.OS);
            glasses.OD.Id = glasses.OS.Id = 0;
            // The new glasses are not added to the consultation's Glasses collection here.
            return glasses;
        }

        public async Task<IOphtConsultation> CreateConsultation(IPatient patient,
                                                                IOphtConsultation lastConsultation,
                                                                IConsultationRepository repo)
        {
            if (patient == null)
                throw new ArgumentNullException(nameof(patient));
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
            // The auth service comes from the BelvinixInject service locator rather than from a
            // parameter, so the container must be set up before this call.
            var authService = BelvinixInject.Get<IAuthService>();
            // A missing service and a service with no logged-in user raise the same exception.
            if (authService?.AuthenticatedUser == null)
                throw new InvalidOperationException("authService canot be null. Check your DI container.");
            // Created holds the full time stamp and Date only today's date; all measurement
            // collections start empty.
            var consult = new OphtConsultation
            {
                Created = DateTime.Now,
                Date = DateTime.Today,
                Patient = (Patient) patient,
                PatientId = patient.Id,
                OD = new OphtNumericValue(),
                OS = new OphtNumericValue(),
                Glasses = new ObservableCollection<OphtGlasses>(),
                SubjectiveRefractions = new ObservableCollection<OphtSubjectiveRefraction>(),
                ObjectiveRefractions = new ObservableCollection<OphtObjectiveRefraction>(),
                Keratometries = new ObservableCollection<OphtKeratometry>()
            };
            // A logged-in Doctor is reloaded through the repository. Otherwise the previous
            // consultation's doctor is used, and failing that the first doctor the repository
            // returns; First throws InvalidOperationException when there are no doctors.
            if (authService.AuthenticatedUser is Doctor)
                consult.Doctor = (Doctor) await repo.Get<IDoctor>(authService.AuthenticatedUser.Id);
            else if (lastConsultation != null)
                consult.Doctor = (Doctor) lastConsultation.Doctor;
            else
                consult.Doctor = (await repo.GetAll<Doctor>()).First();
            // This line throws NullReferenceException if the chosen doctor is null.
            consult.DoctorId = consult.Doctor.Id;
            return consult;
        }

        /// <summary>
        /// The name is stored as given, with no null or empty check.
        /// </summary>
        public IAllergy CreateAllergy(IPatient patient, string name)
        {
            if (patient == null)
                throw new ArgumentNullException(nameof(patient));
            return new Allergy
            {
                Patient = (Patient) patient,
                PatientId = patient.Id,
                Name = name
            };
        }

        /// <summary>
        /// Treatments start today and are open-ended, which is represented by DateTime.MaxValue as
        /// the end.
        /// </summary>
        public ITreatmentEntry CreateDrugEntry(IPatient patient, string name)
        {
            if (patient == null)
                throw new ArgumentNullException(nameof(patient));
            return new TreatmentEntry
            {
                Patient = (Patient) patient,
                PatientId = patient.Id,
                Name = name,
                Start = DateTime.Today,
                End = DateTime.MaxValue
            };
        }

        /// <summary>
        /// Unlike treatment entries, an intervention entry gets no dates.
        /// </summary>
        public IInterventionEntry CreateOperationEntry(IPatient patient, string name)
        {
            if (patient == null)
                throw new ArgumentNullException(nameof(patient));
            return new InterventionEntry
            {
                Patient = (Patient) patient,
                PatientId = patient.Id,
                Name = name
            };
        }

        /// <summary>
        /// This builds exactly the same TreatmentEntry as CreateDrugEntry, so drops and drugs
        /// differ in neither type nor fields.
        /// </summary>
        public ITreatmentEntry CreateDrop(IPatient patient, string name)
        {
            if (patient == null)
                throw new ArgumentNullException(nameof(patient));
            return new TreatmentEntry
            {
                Patient = (Patient) patient,
                PatientId = patient.Id,
                Name = name,
                Start = DateTime.Today,
                End = DateTime.MaxValue
            };
        }
    }
}
