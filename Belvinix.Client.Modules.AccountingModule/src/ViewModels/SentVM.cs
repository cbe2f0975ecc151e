/*
 * Lists sent invoices and offers per-row commands to open an invoice for editing, select its
 * patient or send a reminder. GetSummaries fetches the list from the accounting repository into
 * SearchResult. It is called from LoadData and again after a reminder succeeds, so the list is
 * reloaded once the reminder is sent. Edit and Select set SelectedPatientId on the patient
 * repository, and Edit also navigates to the invoice editor by id. Loading and reminding failures
 * are caught and shown in error windows, and IsBusy is cleared in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Enums;
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Extensions;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{

    public class SentVM : ViewModelBase
    {
        #region Properties

		private IEnumerable<ISentInvoiceSummary> _searchResult;
        public IEnumerable<ISentInvoiceSummary> SearchResult { get { return _searchResult; } set { if (_searchResult == value) return; _searchResult = value; OnPropertyChanged("SearchResult"); } }

        private readonly IAccountingRepository _accountingRepository;
        private readonly IPatientRepository _patientRepository;

        private ILanguageService _languageService;
        public ILanguageService LanguageService { get { return _languageService; } private set { if (_languageService == value) return; _languageService = value; OnPropertyChanged("LanguageService"); } }

        private RelayCommand<ISentInvoiceSummary> _editInvoiceCommand;
        public RelayCommand<ISentInvoiceSummary> EditInvoiceCommand { get { return _editInvoiceCommand; } set { if (_editInvoiceCommand == value) return; _editInvoiceCommand = value; OnPropertyChanged("EditInvoiceCommand"); } }

        private RelayCommand<ISentInvoiceSummary> _selectPatientCommand;
        public RelayCommand<ISentInvoiceSummary> SelectPatientCommand { get { return _selectPatientCommand; } set { if (_selectPatientCommand == value) return; _selectPatientCommand = value; OnPropertyChanged("SelectPatientCommand"); } }

        private RelayCommand<ISentInvoiceSummary> _remindCommand;
        public RelayCommand<ISentInvoiceSummary> RemindCommand { get { return _remindCommand; } set { if (_remindCommand == value) return; _remindCommand = value; OnPropertyChanged("RemindCommand"); } }

        #endregion
        #region Konstruktor

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        [Inject]
        public SentVM(ILanguageService languageService,
            IPatientRepository patientRepository,
            IAccountingRepository accountingRepository,
            IUserRepository userRepository)
        {
            LanguageService = languageService;
            _patientRepository = patientRepository;
            _accountingRepository = accountingRepository;

            // Each command receives the clicked row's summary as its parameter.
            EditInvoiceCommand = new RelayCommand<ISentInvoiceSummary>(Edit);
            SelectPatientCommand = new RelayCommand<ISentInvoiceSummary>(Select);
            RemindCommand = new RelayCommand<ISentInvoiceSummary>(Remind);
        }

        /// <summary>
        /// Designkonstruktor
        /// </summary>
        public SentVM()
        {
            // Outside the designer nothing is set here, and the repositories stay null.
            if (IsInDesignMode)
            {
                GenerateTestData();
            }
        }

        #endregion

        /// <summary>
        /// Loads the data this VM needs. Called after the View has been loaded and shone on the monitor
        /// </summary>
        public override async Task LoadData()
        {
            await GetSummaries();
        }

        public async Task GetSummaries()
        {
            try
            {
                // Raised inside the try, before the awaited call; the finally clears it whatever
                // the outcome.
                IsBusy = true;
                // The whole sequence is replaced, which raises the SearchResult change
                // notification for the view.
                SearchResult = await _accountingRepository.GetSentInvoices();

            }
            catch (Exception ex)
            {
                // Load errors are shown at Error level and swallowed, so the previous SearchResult
                // stays.
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Declared async void as a command handler; nothing awaits it, so every exception must be
        /// handled inside.
        /// </summary>
        private async void Remind(ISentInvoiceSummary summary)
        {
            try
            {
                // Waits for the user's yes/no answer before anything is sent.
                var result = await ChildWindowService.ShowYesNoWindowAsync(Strings.Reminding, Strings.ConfirmReminding);
                if (result)
                {
                    IsBusy = true;
                    // Sends the invoice id together with the current UI culture name, such as
                    // "en-US".
                    await _accountingRepository.RemindInvoice(summary.InvoiceId, Thread.CurrentThread.CurrentUICulture.ToString());
                    ChildWindowService.ShowSuccessWindow(Strings.RemindingSuccessful, Strings.ReminderSentSuccessful);
                    // Reloads after success; GetSummaries resets IsBusy itself, and the outer
                    // finally covers the "No" path and the failure path.
                    await GetSummaries();
                }
            }
            catch (Exception exception)
            {
                // Failures while reminding are reported in the saving error window rather than the
                // loading one.
                ChildWindowService.ShowSavingErrorWindow(exception, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void Edit(ISentInvoiceSummary summary)
        {
            // Selecting the patient first means the selection is set when navigation reaches the
            // invoice editor.
            _patientRepository.SelectedPatientId = summary.PatientId;
            NavigationService.ToEditInvoice(summary.InvoiceId);
        }

        private void Select(ISentInvoiceSummary summary)
        {
            // Only changes the selected patient; no navigation happens.
            _patientRepository.SelectedPatientId = summary.PatientId;
        }

        private void GenerateTestData()
        {
            // NBuilder builds ten SentInvoiceSummary objects with generated values for the
            // designer.
            SearchResult = Builder<SentInvoiceSummary>.CreateListOfSize(10).Build();
        }
    }
}
