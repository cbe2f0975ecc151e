/*
 * Reads a patient's ophthalmic consultations, measurements and medical lists, and writes
 * measurements, target pressures and classifications. Each read builds an Entity Framework query
 * from a context and hands it to the base repository's Load or LoadOne. Each write changes
 * entities and then calls Save. Device measurements go through Assign: it loads the patient's
 * consultations with ConsultationsOf, picks today's newest, or has the business engine create one,
 * then links and stores the measurement.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Data;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// Ophthalmic consultations with their measurements, the patient's medical lists, the
    /// autocompletes and the classifications.
    /// </summary>
    public class ConsultationRepository : Repository, IConsultationRepository
    {
        /// <summary>
        /// Used only by Assign, to create a consultation when the patient has none dated today.
        /// </summary>
        private readonly IConsultationOphtBusinessEngine _consultationBusinessEngine;

        public ConsultationRepository(BelvinixContextFactory contextFactory, IConsultationOphtBusinessEngine consultationBusinessEngine)
            : base(contextFactory)
        {
            _consultationBusinessEngine = consultationBusinessEngine;
        }

        #region Consultations

        /// <summary>
        /// Each with its eye values, doctor and measurements (each with both eyes); a kind of
        /// measurement the consultation has none of is an empty collection, so that the best
        /// acuity can be computed and measurements added.
        /// </summary>
        public Task<IEnumerable<IOphtConsultation>> GetOphtConsultationsForPatient(int patientId)
        {
            // ConsultationsOf runs its query with ToList inside this delegate, so the null
            // collections are filled on the loaded entities.
            return Load<IOphtConsultation>(c => ConsultationsOf(c, patientId));
        }

        private static IEnumerable<OphtConsultation> ConsultationsOf(BelvinixContext context, int patientId)
        {
            // Each Include of Select(m => m.OD) loads the measurement collection and each item's
            // eye in one path. The Where comes after the Includes and filters only the
            // consultations. ToList runs the query before the loop, which changes the loaded
            // objects.
            var consultations = context.Set<OphtConsultation>().Include(x => x.OD).Include(x => x.OS).Include(x => x.Doctor)
                .Include(x => x.Glasses.Select(g => g.OD)).Include(x => x.Glasses.Select(g => g.OS))
                .Include(x => x.SubjectiveRefractions.Select(r => r.OD)).Include(x => x.SubjectiveRefractions.Select(r => r.OS))
                .Include(x => x.ObjectiveRefractions.Select(r => r.OD)).Include(x => x.ObjectiveRefractions.Select(r => r.OS))
                .Include(x => x.Keratometries.Select(k => k.OD)).Include(x => x.Keratometries.Select(k => k.OS))
                .Where(x => x.PatientId == patientId).ToList();
            foreach (var consultation in consultations)
            {
                // For example, a consultation with no stored glasses gets an empty
                // ObservableCollection, so callers can add to it without a null check.
                consultation.Glasses = consultation.Glasses ?? new ObservableCollection<OphtGlasses>();
                consultation.SubjectiveRefractions = consultation.SubjectiveRefractions ?? new ObservableCollection<OphtSubjectiveRefraction>();
                consultation.ObjectiveRefractions = consultation.ObjectiveRefractions ?? new ObservableCollection<OphtObjectiveRefraction>();
                consultation.Keratometries = consultation.Keratometries ?? new ObservableCollection<OphtKeratometry>();
            }
            return consultations;
        }

        /// <summary>
        /// The consultations whose sections contain the text: the filter's section, or all four.
        /// Newest first, with patient and doctor.
        /// </summary>
        public Task<IEnumerable<IConsultation>> FullTextSearch(string text, OphtConsultationSearchFilterType filter)
        {
            // A null filter leaves section null and makes all four flags true. The filter
            // Objective sets only objective. The flags are computed here, so each one enters the
            // query as a plain boolean.
            var section = filter?.Value;
            var subjective = section == null || section == OphtConsultationSearchFilterType.Subjective.Value;
            var objective = section == null || section == OphtConsultationSearchFilterType.Objective.Value;
            var procedure = section == null || section == OphtConsultationSearchFilterType.Procedure.Value;
            var assessment = section == null || section == OphtConsultationSearchFilterType.Assessment.Value;
            // Each section's null check sits beside its Contains inside the translated query. A
            // consultation matches when any enabled section contains the text.
            return Load<IConsultation>(c => c.Set<Consultation>().Include(x => x.Patient).Include(x => x.Doctor)
                .Where(x => (subjective && x.Subjective != null && x.Subjective.Contains(text))
                            || (objective && x.Objective != null && x.Objective.Contains(text))
                            || (procedure && x.Procedure != null && x.Procedure.Contains(text))
                            || (assessment && x.Assessment != null && x.Assessment.Contains(text)))
                .OrderByDescending(x => x.Date));
        }

        #endregion Consultations

        #region Measurements

        /// <summary>
        /// The patient's glasses, each with both eyes and its consultation.
        /// </summary>
        public Task<IEnumerable<IOphtGlasses>> GetGlassesForReport(int patientId)
        {
            // Measurements without a consultation are left out, because the patient is only known
            // through it. No order is applied.
            return Load<IOphtGlasses>(c => c.Set<OphtGlasses>().Include(x => x.OD).Include(x => x.OS).Include(x => x.Consultation)
                .Where(x => x.Consultation != null && x.Consultation.PatientId == patientId));
        }

        public Task<IEnumerable<IOphtSubjectiveRefraction>> GetSubjectivesForReport(int patientId)
        {
            // Same shape as the glasses query, for subjective refractions.
            return Load<IOphtSubjectiveRefraction>(c => c.Set<OphtSubjectiveRefraction>().Include(x => x.OD).Include(x => x.OS).Include(x => x.Consultation)
                .Where(x => x.Consultation != null && x.Consultation.PatientId == patientId));
        }

        public Task<IEnumerable<IOphtObjectiveRefraction>> GetObjectivesForReport(int patientId)
        {
            // Same shape as the glasses query, for objective refractions.
            return Load<IOphtObjectiveRefraction>(c => c.Set<OphtObjectiveRefraction>().Include(x => x.OD).Include(x => x.OS).Include(x => x.Consultation)
                .Where(x => x.Consultation != null && x.Consultation.PatientId == patientId));
        }

        public Task<IEnumerable<IOphtKeratometry>> GetKeratometriesForReport(int patientId)
        {
            // Same shape as the glasses query, for keratometries.
            return Load<IOphtKeratometry>(c => c.Set<OphtKeratometry>().Include(x => x.OD).Include(x => x.OS).Include(x => x.Consultation)
                .Where(x => x.Consultation != null && x.Consultation.PatientId == patientId));
        }

        public Task AssignGlassesToPatient(IOphtGlasses glasses, int patientId)
        {
            // Adds the glasses to the chosen consultation's collection and sets both the
            // navigation and the key, so the link holds from both sides.
            return Assign(patientId, glasses, c =>
            {
                c.AddGlasses(glasses);
                glasses.Consultation = c;
                glasses.ConsultationId = c.Id;
            });
        }

        public Task AssignKeratometryToPatient(IOphtKeratometry keratometry, int patientId)
        {
            // Same pattern as the glasses: collection, navigation and key.
            return Assign(patientId, keratometry, c =>
            {
                c.AddKeratometry(keratometry);
                keratometry.Consultation = c;
                keratometry.ConsultationId = c.Id;
            });
        }

        public Task AssignObjectiveRefractionToPatient(IOphtObjectiveRefraction objectiveRefraction, int patientId)
        {
            // Same pattern, for an objective refraction.
            return Assign(patientId, objectiveRefraction, c =>
            {
                c.AddObjective(objectiveRefraction);
                objectiveRefraction.Consultation = c;
                objectiveRefraction.ConsultationId = c.Id;
            });
        }

        public Task AssignSubjectiveRefractionToPatient(IOphtSubjectiveRefraction subjectiveRefraction, int patientId)
        {
            // Same pattern, for a subjective refraction.
            return Assign(patientId, subjectiveRefraction, c =>
            {
                c.AddSubjective(subjectiveRefraction);
                subjectiveRefraction.Consultation = c;
                subjectiveRefraction.ConsultationId = c.Id;
            });
        }

        /// <summary>
        /// A measurement from a device joins the patient's consultation of today; without one, a
        /// new consultation from the business engine (following the newest one). Stored at once.
        /// </summary>
        private async Task Assign(int patientId, IEntity measurement, Action<IOphtConsultation> attach)
        {
            // The consultations are loaded through ConsultationsOf, so their measurement
            // collections are never null when attach adds to them. Sorting by date and then by Id
            // puts the newest first. For example, two consultations today with Ids 7 and 9 give 9.
            var consultations = (await Load(c => ConsultationsOf(c, patientId)))
                .OrderByDescending(x => x.Date).ThenByDescending(x => x.Id).ToList();
            // x.Date.Date drops the time of day before comparing with the local date. The ??
            // operator means the patient is only fetched and the engine only called when there is
            // no consultation today. The newest consultation, or null for a patient with none, is
            // passed to the engine as the one to follow.
            var consultation = consultations.FirstOrDefault(x => x.Date.Date == DateTime.Today)
                               ?? await _consultationBusinessEngine.CreateConsultation(await Get<IPatient>(patientId), consultations.FirstOrDefault(), this);
            // The measurement is linked first, then handed to AddDeep, and one Save stores both.
            attach(consultation);
            AddDeep(measurement);
            await Save();
        }

        #endregion Measurements

        #region Patient Lists

        public Task<IEnumerable<IPatientFile>> GetFilesForPatient(int patientId)
        {
            // Each file comes with its category, newest date first.
            return Load<IPatientFile>(c => c.Set<PatientFile>().Include(x => x.Category).Where(x => x.PatientId == patientId)
                .OrderByDescending(x => x.Date));
        }

        public Task<IEnumerable<IFileCategory>> GetAllFileCategories()
        {
            // Sorted alphabetically by category name.
            return Load<IFileCategory>(c => c.Set<FileCategory>().OrderBy(x => x.CategoryName));
        }

        /// <summary>
        /// The patient's target pressure takes the values of the given one; a patient without one
        /// gets the given one. Stored at once.
        /// </summary>
        public async Task SetPressureTarget(int patientId, ITargetPressure target)
        {
            // First throws when no patient has this id. The Include makes the null check below
            // reflect the stored target.
            var patient = await LoadOne(c => c.Set<Patient>().Include(x => x.TargetPressure).First(x => x.Id == patientId));
            if (patient.TargetPressure != null)
            {
                // The stored record is updated in place. The given object itself is not stored in
                // this branch.
                patient.TargetPressure.ValueOD = target.ValueOD;
                patient.TargetPressure.ValueOS = target.ValueOS;
            }
            else
            {
                // The cast throws InvalidCastException unless the given target is a TargetPressure
                // instance.
                Add(target);
                patient.TargetPressure = (TargetPressure)target;
            }
            await Save();
        }

        public async Task<ITargetPressure> GetPressureTarget(int patientId)
        {
            // FirstOrDefault gives null both for a missing patient and for a patient without a
            // target. The fallback is a new TargetPressure that is not stored.
            return await LoadOne(c => c.Set<Patient>().Where(x => x.Id == patientId).Select(x => x.TargetPressure).FirstOrDefault())
                   ?? new TargetPressure();
        }

        public Task<IEnumerable<ITreatmentEntry>> GetTreatmentsForPatient(int patientId)
        {
            // Newest start first.
            return Load<ITreatmentEntry>(c => c.Set<TreatmentEntry>().Where(x => x.PatientId == patientId).OrderByDescending(x => x.Start));
        }

        public Task<IEnumerable<IAllergy>> GetAllergiesForPatient(int patientId)
        {
            // Alphabetical by allergy name.
            return Load<IAllergy>(c => c.Set<Allergy>().Where(x => x.PatientId == patientId).OrderBy(x => x.Name));
        }

        public Task<IEnumerable<IInterventionEntry>> GetInterventionsForPatient(int patientId)
        {
            // Newest date first.
            return Load<IInterventionEntry>(c => c.Set<InterventionEntry>().Where(x => x.PatientId == patientId).OrderByDescending(x => x.Date));
        }

        #endregion Patient Lists

        #region Autocompletes

        /// <summary>
        /// The autocompletes assigned to the user, with their assignments.
        /// </summary>
        public Task<IEnumerable<ITextAutocomplete>> GetAutocompletesForUser(int userId)
        {
            // The Where keeps the autocompletes with an association for this user. The Include
            // still loads all of their associations, with every user, not only this one.
            return Load<ITextAutocomplete>(c => c.Set<TextAutocomplete>().Include(x => x.Associations.Select(a => a.User))
                .Where(x => x.Associations.Any(a => a.UserId == userId)).OrderBy(x => x.Shortcut));
        }

        public Task<IEnumerable<ITextAutocomplete>> GetAllAutocompletes()
        {
            // The same shape as GetAutocompletesForUser, without the user filter.
            return Load<ITextAutocomplete>(c => c.Set<TextAutocomplete>().Include(x => x.Associations.Select(a => a.User))
                .OrderBy(x => x.Shortcut));
        }

        #endregion Autocompletes

        #region Classifications

        public Task<IEnumerable<IOphtPatientClassification>> GetClassificationsForPatient(int patientId)
        {
            // No order is applied.
            return Load<IOphtPatientClassification>(c => c.Set<OphtPatientClassification>().Where(x => x.PatientId == patientId));
        }

        /// <summary>
        /// Stored at once, unless the patient has the classification already.
        /// </summary>
        public async Task AddClassificationToPatient(int patientId, string classification)
        {
            // A match found here returns before Add, so neither an insert nor a Save happens.
            if ((await Classifications(patientId, classification)).Any())
                return;
            Add(new OphtPatientClassification { PatientId = patientId, InternalName = classification });
            await Save();
        }

        public async Task RemoveClassificationToPatient(int patientId, string classification)
        {
            // Every stored match is removed, duplicates included. Save runs even when nothing
            // matched.
            foreach (var stored in await Classifications(patientId, classification))
                Remove(stored);
            await Save();
        }

        private Task<IEnumerable<OphtPatientClassification>> Classifications(int patientId, string classification)
        {
            // An exact match on patient and internal name. Both AddClassificationToPatient and
            // RemoveClassificationToPatient use this query.
            return Load(c => c.Set<OphtPatientClassification>().Where(x => x.PatientId == patientId && x.InternalName == classification));
        }

        #endregion Classifications

        #region Drug Associations

        public Task<IEnumerable<ITreatmentTypeDrugAssociation>> GetTreatmentAssociationsForEdit()
        {
            // Every association, each with its drug, without filter or order.
            return Load<ITreatmentTypeDrugAssociation>(c => c.Set<TreatmentTypeDrugAssociation>().Include(x => x.Drug));
        }

        public Task<IEnumerable<IInterventionTypeDrugAssociation>> GetInterventionAssociationsForEdit()
        {
            // Every association, each with its drug, without filter or order.
            return Load<IInterventionTypeDrugAssociation>(c => c.Set<InterventionTypeDrugAssociation>().Include(x => x.Drug));
        }

        #endregion Drug Associations
    }
}
