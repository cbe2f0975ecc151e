using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Interfaces.Repositories
{
    /// <summary>
    /// Keeps the patient selected application-wide together with patient lookups. Setting
    /// SelectedPatientId alone does not set the patient in context; SelectDefaultPatient or
    /// SelectedPatientChanged must follow, and SelectedPatientChanged raises PatientChanged.
    /// SelectDefaultPatient clears all patients when none is found. Search can include deactivated
    /// patients, and GetSimilarPatients returns its results sorted by similarity.
    /// AddTodoIfNotExists and RemoveTodoIfExists only act when needed, so calling them twice has no
    /// further effect.
    /// </summary>
    public interface IPatientRepository : IRepository
    {
        #region Selected Patient

        /// <summary>
        /// Sets the selected patient of the application.
        /// </summary>
        /// <remarks>
        /// Remember to call <see cref="SelectDefaultPatient"/> to set the patient in context.
        /// </remarks>
        int SelectedPatientId { get; set; }

        /// <summary>
        /// Sets the patient from context defined by the system settings.
        /// </summary>
        /// <remarks>
        /// If no patient is found, all patients are cleared.
        /// </remarks>
        Task SelectDefaultPatient();

        /// <summary>
        /// Acknowledge a selected patient changed.
        /// </summary>
        /// <remarks>
        /// Will throw an <see cref="PatientChanged"/> event.
        /// </remarks>
        void SelectedPatientChanged();

        #endregion Selected Patient

        /// <summary>
        /// Searches a patient with its first name, lastname and AHV.
        /// </summary>
        Task<IEnumerable<IPatientSearchResult>> Search(string pattern, bool searchDeactivated);

        /// <summary>
        /// Gets the warnings for a patient.
        /// </summary>
        Task<IEnumerable<IWarning>> GetWarningsForPatient(int patientId);

        #region Patient Lookups
        /// <summary>
        /// Gets patients by a name pattern.
        /// </summary>
        /// <param name="name">The pattern to search for.</param>
        Task<IEnumerable<IPatientCh>> SearchByName(string name);

        /// <summary>
        /// Gets insurances by a name pattern.
        /// </summary>
        /// <param name="name">The pattern to search for.</param>
        Task<IEnumerable<IInsuranceCh>> SearchInsuranceByName(string name);

        /// <summary>
        /// Gets patients by their name, birth date and ahv number that are similar. Sorted by the similarity.
        /// </summary>
        /// <param name="name">The full name (concatenated with space) of the patient.</param>
        /// <param name="birthDate">The birthdate of the patient.</param>
        /// <param name="ahv">The ahv number of the patient</param>
        Task<IEnumerable<IPatient>> GetSimilarPatients(string name, DateTime birthDate, string ahv);
        #endregion Patient Lookups

        #region Patient Panel

        /// <summary>
        /// Gets a patient by its unique identifier for the header.
        /// </summary>
        /// <param name="id">Unique identifier of the patient.</param>
        Task<IPatientCh> GetPatientForHeader(int id);

        /// <summary>
        /// Gets a patient by its unique identifier for edit.
        /// </summary>
        /// <param name="id">Unique identifier of the patient.</param>
        Task<IPatientCh> GetPatientForEdit(int id);

        /// <summary>
        /// Adds the patient to the list of todos if it does not exist there.
        /// </summary>
        /// <param name="patientId">The id of the patient.</param>
        /// <param name="userId">The id of the user.</param>
        Task AddTodoIfNotExists(int patientId, int userId);

        /// <summary>
        /// Removes the patient from the todoo list if it exists there.
        /// </summary>
        /// <param name="patientId">The id of the patient.</param>
        Task RemoveTodoIfExists(int patientId);

        #endregion Patient Panel
    }
}
