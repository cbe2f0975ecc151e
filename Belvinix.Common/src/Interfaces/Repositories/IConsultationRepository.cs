using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Interfaces.Repositories
{
    /// <summary>
    /// Interface representign the set of methods to handle ophtmological consultation related data.
    /// </summary>
    public interface IConsultationRepository: IRepository
    {
        /// <summary>
        /// Gets a list of ophtomological consultations for a given patient.
        /// </summary>
        /// <param name="patientId">Unique identifier of the patient.</param>
        Task<IEnumerable<IOphtConsultation>> GetOphtConsultationsForPatient(int patientId);
        /// <summary>
        /// Gets the file list for the given patient.
        /// </summary>
        Task<IEnumerable<IPatientFile>> GetFilesForPatient(int patientId);

        /// <summary>
        /// Gets all glasses for a patient consultation that are not assoicated with any document yet.
        /// </summary>
        Task<IEnumerable<IOphtGlasses>> GetGlassesForReport(int patientId);

        /// <summary>
        /// Gets all subjective refractions for a patient consultation that are not assoicated with any document yet.
        /// </summary>
        Task<IEnumerable<IOphtSubjectiveRefraction>> GetSubjectivesForReport(int patientId);

        /// <summary>
        /// Gets all objectives for a patient consultation that are not assoicated with any document yet.
        /// </summary>
        Task<IEnumerable<IOphtObjectiveRefraction>> GetObjectivesForReport(int patientId);

        /// <summary>
        /// Gets all keratometries for a patient consultation that are not assoicated with any document yet.
        /// </summary>
        Task<IEnumerable<IOphtKeratometry>> GetKeratometriesForReport(int patientId);

        /// <summary>
        /// Gets all the file categories exisiting in the system.
        /// </summary>
        Task<IEnumerable<IFileCategory>> GetAllFileCategories();

        /// <summary>
        /// Sets the pressure target of a certian patient.
        /// In case there is one, it is overwritten by the values of the update.
        /// Otherweise a new entry is created in db.
        /// </summary>
        /// <param name="patientId">The id of the patient.</param>
        /// <param name="target">The pressure target to set.</param>
        Task SetPressureTarget(int patientId, ITargetPressure target);

        /// <summary>
        /// Gets the pressure target of a certian patient. 
        /// In case there is non, a new ntarget pressrue is created.
        /// </summary>
        /// <param name="patientId">The id of the patient.</param>
        Task<ITargetPressure> GetPressureTarget(int patientId);

        /// <summary>
        /// Gets all the treatments of a specific patient.
        /// </summary>
        /// <param name="patientId">The id of the patient whose treatmetns are sought.</param>
        Task<IEnumerable<ITreatmentEntry>> GetTreatmentsForPatient(int patientId);

        /// <summary>
        /// Gets all the allergies of a specific patient.
        /// </summary>
        /// <param name="patientId">The id of the patient whose allergies are sought.</param>
        Task<IEnumerable<IAllergy>> GetAllergiesForPatient(int patientId);

        /// <summary>
        /// Gets all the interventions of a specific patient.
        /// </summary>
        /// <param name="patientId">The id of the patient whose interventions are sought.</param>
        Task<IEnumerable<IInterventionEntry>> GetInterventionsForPatient(int patientId);

        /// <summary>
        /// Gets all ophtoConsultation
        /// that belong to @patientId and founds text in sth 
        /// (according to the boolean flags:applyOnWholeConsult and applyOnOeilDroit etc.)
        /// connote is: OphtConsultation consists of OphtRefraction, OphtTreatment etc.)
        /// </summary>
        Task<IEnumerable<IConsultation>> FullTextSearch(string text,
            OphtConsultationSearchFilterType filter);

        /// <summary>
        /// Gets the autocompletes for a user.
        /// </summary>
        /// <param name="userId">The unique identifier of the user.</param>
        Task<IEnumerable<ITextAutocomplete>> GetAutocompletesForUser(int userId);

        /// <summary>
        /// Gets all the autocompletes in the database.
        /// </summary>
        Task<IEnumerable<ITextAutocomplete>> GetAllAutocompletes();
        
        /// <summary>
        /// Assigns the given glasses to the patient.
        /// </summary>
        Task AssignGlassesToPatient(IOphtGlasses glasses, int patientId);

        /// <summary>
        /// Assigns the given keratometry to the patient.
        /// </summary>
        Task AssignKeratometryToPatient(IOphtKeratometry keratometry, int patientId);

        /// <summary>
        /// Assigns the given objective refraction to the patient.
        /// </summary>
        Task AssignObjectiveRefractionToPatient(IOphtObjectiveRefraction objectiveRefraction, int patientId);

        /// <summary>
        /// Assigns the given subjective refraction to the patient.
        /// </summary>
        Task AssignSubjectiveRefractionToPatient(IOphtSubjectiveRefraction subjectiveRefraction, int patientId);

        /// <summary>
        /// Gets all the classifications for a specific patient.
        /// </summary>
        Task<IEnumerable<IOphtPatientClassification>> GetClassificationsForPatient(int patientId);

        /// <summary>
        /// Adds a classification to a patient.
        /// </summary>
        Task AddClassificationToPatient(int patientId, string classification);

        /// <summary>
        /// Removes a classification from a patient.
        /// </summary>      
        Task RemoveClassificationToPatient(int patientId, string classification);

        /// <summary>
        /// Gets all the treatment drug associations for edit.
        /// </summary>
        Task<IEnumerable<ITreatmentTypeDrugAssociation>> GetTreatmentAssociationsForEdit();

        /// <summary>
        /// Gets all the intervention drug associations for edit.
        /// </summary>
        Task<IEnumerable<IInterventionTypeDrugAssociation>> GetInterventionAssociationsForEdit();
    }
}
