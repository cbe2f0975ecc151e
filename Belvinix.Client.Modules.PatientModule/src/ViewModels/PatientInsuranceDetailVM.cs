/*
 * Backs the dialog that edits one patient insurance cover. The insurance types come from the
 * enumeration at construction, and LoadData fills the insurer list sorted by name. Save closes
 * with true only when the cover's own validation passes; otherwise it shows the generic validation
 * error and leaves the dialog open. Cancel closes with false, and this view model reverts nothing
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using GalaSoft.MvvmLight.Command;

namespace Belvinix.Client.Modules.PatientModule.ViewModels
{
    /// <summary>
    /// View model for the dialog that edits one insurance cover of a patient: the insurer, the
    /// law, the number and the validity. It closes with true once the cover is valid.
    /// </summary>
    public class PatientInsuranceDetailVM : ViewModelBase
    {
        private readonly IPatientRepository _patientRepository;
        private IEnumerable<IInsuranceCh> _insurances;

        public PatientInsuranceDetailVM(IPatientInsurance patientInsurance, IPatientRepository patientRepository)
        {
            PatientInsurance = patientInsurance;
            _patientRepository = patientRepository;
            InsuranceTypes = Enumeration.GetAll<InsuranceType>();
            SaveCommand = new RelayCommand(Save);
            CancelCommand = new RelayCommand(() => OnCloseRequested(false));
        }

        public IPatientInsurance PatientInsurance { get; }

        public IEnumerable<InsuranceType> InsuranceTypes { get; }

        public IEnumerable<IInsuranceCh> Insurances
        {
            get { return _insurances; }
            private set
            {
                if (_insurances == value) return;
                _insurances = value;
                OnPropertyChanged(nameof(Insurances));
            }
        }

        public RelayCommand SaveCommand { get; }

        public RelayCommand CancelCommand { get; }

        public override async Task LoadData()
        {
            try
            {
                // OrderBy is deferred, so the sort runs again each time a binding enumerates the
                // sequence. A load failure leaves Insurances null.
                Insurances = (await _patientRepository.GetAll<IInsuranceCh>()).OrderBy(i => i.Name);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex);
            }
        }

        private void Save()
        {
            // The check runs on the entity itself and is given the child window service. A failed
            // check keeps the dialog open.
            if (!PatientInsurance.Validate(ChildWindowService))
            {
                ChildWindowService.ShowGenericValidationError();
                return;
            }
            OnCloseRequested(true);
        }
    }
}
