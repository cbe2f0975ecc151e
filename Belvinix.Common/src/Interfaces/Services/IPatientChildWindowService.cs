/*
 * Declares patient dialogs: insurance creation and editing, which take the repository from the
 * caller, a patient search returning a nullable id, and a card window.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Classes;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.Common.Interfaces.Services
{
    public interface IPatientChildWindowService
    {
        Task<IPatientInsurance> NewPatientInsurance(IPatientCh patient, IPatientRepository repository);

        Task EditPatientInsurance(IPatientInsurance patientInsurance, IPatientRepository repository);

        Task<int?> ShowPatientSearch();

        Task<ICardInformation> ShowCardWindow();

        /// <summary>
        /// Takes the candidate patients and returns a SimilarPatientResult.
        /// </summary>
        Task<SimilarPatientResult> ShowSimilarPatients(IEnumerable<IPatient> patients);
    }
}
