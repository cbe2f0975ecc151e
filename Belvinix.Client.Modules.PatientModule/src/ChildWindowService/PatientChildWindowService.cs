using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Client.Modules.PatientModule.ViewModels;
using Belvinix.Client.Modules.PatientModule.Views;
using Belvinix.Common.Classes;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Services;

namespace Belvinix.Client.Modules.PatientModule.ChildWindowService
{
    /// <summary>
    /// Opens the patient dialogs over the main window; each task completes when its window closes,
    /// also through the window's own close icon.
    /// </summary>
    public class PatientChildWindowService : IPatientChildWindowService
    {
        /// <summary>
        /// The new cover is only handed back: the caller adds it to the patient.
        /// </summary>
        public Task<IPatientInsurance> NewPatientInsurance(IPatientCh patient, IPatientRepository repository)
        {
            var patientInsurance = BelvinixInject.Get<IEntityFactory>().Create<IPatientInsurance>();
            return BelvinixWindow.Open(new PatientInsuranceDetail(), new PatientInsuranceDetailVM(patientInsurance, repository),
                result => result == true ? patientInsurance : null);
        }

        /// <summary>
        /// The cover is edited in place; a dialog that is not saved reverts it.
        /// </summary>
        public Task EditPatientInsurance(IPatientInsurance patientInsurance, IPatientRepository repository)
        {
            return BelvinixWindow.Open(new PatientInsuranceDetail(), new PatientInsuranceDetailVM(patientInsurance, repository), result =>
            {
                if (result != true)
                    repository.Revert(patientInsurance);
                return result;
            });
        }

        public Task<int?> ShowPatientSearch()
        {
            var vm = new PatientSearchVM(BelvinixInject.Get<IPatientRepository>());
            return BelvinixWindow.Open(new PatientSearch(), vm, result => vm.SelectedPatientId);
        }

        /// <summary>
        /// The dialog closes with true whether a card was chosen or not, so the chosen card is the
        /// answer: null when none was.
        /// </summary>
        public Task<ICardInformation> ShowCardWindow()
        {
            var vm = new PatientCardDetailVM(BelvinixInject.Get<IInsuranceCardRepository>());
            return BelvinixWindow.Open(new PatientCardDetail(), vm, result => vm.SelectedCardInformation);
        }

        /// <summary>
        /// A window closed by its icon answers null, which the caller takes as a new patient.
        /// </summary>
        public Task<SimilarPatientResult> ShowSimilarPatients(IEnumerable<IPatient> patients)
        {
            var vm = new SimilarPatientsVM(patients);
            return BelvinixWindow.Open(new SimilarPatients(), vm, result => vm.Result);
        }
    }
}
