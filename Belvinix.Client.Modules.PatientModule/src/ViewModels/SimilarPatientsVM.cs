using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Classes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.ViewModel;
using GalaSoft.MvvmLight.Command;

namespace Belvinix.Client.Modules.PatientModule.ViewModels
{
    /// <summary>
    /// View model for the dialog that lists the patients resembling a read insurance card: the card
    /// goes on with one of them, with a new patient, or is dropped (Cancel).
    /// </summary>
    public class SimilarPatientsVM : ViewModelBase
    {
        public SimilarPatientsVM(IEnumerable<IPatient> patients)
        {
            Patients = patients;
            SelectCommand = new RelayCommand<IPatient>(p => Close(new SimilarPatientResult { Patient = p }));
            NewPatientCommand = new RelayCommand(() => Close(new SimilarPatientResult()));
            CancelCommand = new RelayCommand(() => Close(new SimilarPatientResult { Cancel = true }));
        }

        public IEnumerable<IPatient> Patients { get; }

        public SimilarPatientResult Result { get; private set; }

        public RelayCommand<IPatient> SelectCommand { get; }

        public RelayCommand NewPatientCommand { get; }

        public RelayCommand CancelCommand { get; }

        public override Task LoadData()
        {
            return Task.CompletedTask;
        }

        private void Close(SimilarPatientResult result)
        {
            Result = result;
            OnCloseRequested(!result.Cancel);
        }
    }
}
