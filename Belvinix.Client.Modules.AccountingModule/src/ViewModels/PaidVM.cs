/*
 * Backs a list of paid invoice summaries. LoadData asks the accounting repository for paid
 * invoices, stores them in SearchResult and reports any failure in an error window.
 * EditInvoiceCommand and SelectPatientCommand both copy a summary's PatientId into the patient
 * repository's SelectedPatientId. The edit command then navigates to the invoice editor for the
 * summary's InvoiceId. The injected constructor sets up the repositories and commands, while the
 * parameterless one only creates sample rows when running in design mode.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Belvinix.Client.Modules.AccountingModule.Views;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using Ninject;
using System.Collections.Generic;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class PaidVM : ViewModelBase
    {
        #region Fields

       
        /// <summary>
        /// Stays at its previous value if a load fails, since the assignment in LoadData never
        /// runs.
        /// </summary>
        private IEnumerable<IPaidInvoiceSummary> _searchResult;
        private readonly IAccountingRepository _accountingRepository;
        private readonly IPatientRepository _patientRepository;
        private ILanguageService _languageService;

        #endregion

        #region Properties
            #region Public

        public IEnumerable<IPaidInvoiceSummary> SearchResult
        {
            get { return _searchResult; }
            set
            {
                // Reference comparison, so only a new collection instance raises a notification.
                if (_searchResult == value)
                    return;

                _searchResult = value;

                OnPropertyChanged("SearchResult");
            }
        }

        public ILanguageService LanguageService
        {
            get { return _languageService; }
            // Assigned only by the injected constructor.
            private set
            {
                if (_languageService == value)
                    return;

                _languageService = value;

                OnPropertyChanged("LanguageService");
            }
        }

        #endregion
        #region Commands

        /// <summary>
        /// Command to edit the invoice of a summary
        /// </summary>
        private RelayCommand<IPaidInvoiceSummary> _editInvoiceCommand;

        public RelayCommand<IPaidInvoiceSummary> EditInvoiceCommand
        {
            get { return _editInvoiceCommand; }
            set
            {
                if (_editInvoiceCommand == value)
                    return;

                _editInvoiceCommand = value;

                OnPropertyChanged("EditInvoiceCommand");
            }
        }

        /// <summary>
        /// Command to select the patient of a summary
        /// </summary>
        private RelayCommand<IPaidInvoiceSummary> _selectPatientCommand;

        public RelayCommand<IPaidInvoiceSummary> SelectPatientCommand
        {
            get { return _selectPatientCommand; }
            set
            {
                if (_selectPatientCommand == value)
                    return;

                _selectPatientCommand = value;

                OnPropertyChanged("SelectPatientCommand");
            }
        }

        #endregion
        #endregion

        #region Constructor

        [Inject]
        public PaidVM(ILanguageService languageService, IAccountingRepository accountingRepository,
            IPatientRepository patientRepository
            )
        {
            LanguageService = languageService;
            _accountingRepository = accountingRepository;
            _patientRepository = patientRepository;

            // The two commands are created here and nowhere else in this class.
            this.EditInvoiceCommand = new RelayCommand<IPaidInvoiceSummary>(this.Edit);
            this.SelectPatientCommand = new RelayCommand<IPaidInvoiceSummary>(this.Select);
        }

        /// <summary>
        /// Default ctor
        /// </summary>
        public PaidVM()
        {
            // Outside the designer this constructor leaves every field and command unset.
            if (IsInDesignMode) GenerateTestData();
        }

        #endregion

        #region Methods

        #region Overrides
            /// <summary>
            ///     Main method for loading, overrides the viewmodelbasemethod.
            ///     Uses the repository to get the requested dm and visualizes it.
            /// </summary>
            public override async System.Threading.Tasks.Task LoadData()
            {
                try
                {
                    // Set before the await and cleared in finally, so a failed fetch still ends
                    // the busy state.
                    IsBusy = true;
                    SearchResult = await _accountingRepository.GetPaidInvoices();
                }
                catch (System.Exception ex)
                {
                    // Errors are shown in a loading-error window at Error level and swallowed, so
                    // callers awaiting LoadData never see them.
                    ChildWindowService.ShowLoadingErrorWindow(ex, global::Common.Enums.LogLevel.Error);
                }
                finally
                {
                    IsBusy = false;
                }
            }
        #endregion

        private void Edit(IPaidInvoiceSummary summary)
        {
            // The patient is selected before navigation, so the shared selection already refers to
            // this invoice's patient.
            _patientRepository.SelectedPatientId = summary.PatientId;
            NavigationService.ToEditInvoice(summary.InvoiceId);
        }


        private void Select(IPaidInvoiceSummary summary)
        {
            // Only the shared patient selection changes; nothing is opened.
            _patientRepository.SelectedPatientId = summary.PatientId;
        }


        #region Private

        private void GenerateTestData()
        {
            // NBuilder builds ten PaidInvoiceSummary objects with generated values for the
            // designer.
            SearchResult = FizzWare.NBuilder.Builder<PaidInvoiceSummary>.CreateListOfSize(10).Build();
        }

        #endregion

        #endregion
    }
}
