/*
 * Backs the patient search dialog. SearchCommand runs the repository search with the typed pattern
 * and the flag false, replaces Results and sets IsBusy while it runs. SelectCommand stores the
 * chosen patient's id and closes with true, while Cancel closes with false and leaves
 * SelectedPatientId null. The window service reads SelectedPatientId once the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using Common.Async;
using GalaSoft.MvvmLight.Command;

namespace Belvinix.Client.Modules.PatientModule.ViewModels
{
    /// <summary>
    /// View model for the patient search dialog: a name or AHV pattern lists the active patients,
    /// and choosing one closes the dialog with its id.
    /// </summary>
    public class PatientSearchVM : ViewModelBase
    {
        private readonly IPatientRepository _patientRepository;
        private IEnumerable<IPatientSearchResult> _results;

        public PatientSearchVM(IPatientRepository patientRepository)
        {
            _patientRepository = patientRepository;
            SearchCommand = new AsyncRelayCommand<string>(Search);
            SelectCommand = new RelayCommand<IPatientSearchResult>(Select);
            CancelCommand = new RelayCommand(() => OnCloseRequested(false));
        }

        public IEnumerable<IPatientSearchResult> Results
        {
            get { return _results; }
            private set
            {
                if (_results == value) return;
                _results = value;
                OnPropertyChanged(nameof(Results));
            }
        }

        /// <summary>
        /// Stays null until a result is chosen, so a cancelled dialog answers null.
        /// </summary>
        public int? SelectedPatientId { get; private set; }

        public AsyncRelayCommand<string> SearchCommand { get; }

        public RelayCommand<IPatientSearchResult> SelectCommand { get; }

        public RelayCommand CancelCommand { get; }

        public override Task LoadData()
        {
            return Task.CompletedTask;
        }

        private async Task Search(string pattern)
        {
            try
            {
                IsBusy = true;
                // A failed search shows the error window and keeps the previous results, while
                // each successful search replaces them entirely.
                Results = await _patientRepository.Search(pattern, false);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void Select(IPatientSearchResult result)
        {
            // A null selection, such as the command firing with nothing selected, is ignored and
            // the dialog stays open.
            if (result == null) return;
            SelectedPatientId = result.PatientId;
            OnCloseRequested(true);
        }
    }
}
