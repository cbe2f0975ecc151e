/*
 * Backs a list of invalid invoice summaries. LoadData fetches them from the accounting repository
 * into SearchResult and raises property-change notifications. Two commands each act on a single
 * summary, and both write its PatientId into the patient repository's SelectedPatientId. The edit
 * command then also navigates to the invoice editor for the summary's InvoiceId. The injected
 * constructor wires up the repositories and commands, while the parameterless constructor only
 * fills SearchResult with generated rows in design mode.
 */
using Common.Enums;
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Messaging;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using Ninject;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class InvalidVM : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Holds the last successful load; if a load fails, the previous value stays in place
        /// because the assignment in LoadData is skipped.
        /// </summary>
        private IEnumerable<IInvalidInvoiceSummary> _searchResult;
        private readonly IPatientRepository _patientRepository;
        private readonly IAccountingRepository _accountingRepository;
        private ILanguageService _languageService;

        #endregion

        #region Properties
            #region Public

        public IEnumerable<IInvalidInvoiceSummary> SearchResult
        {
            get { return _searchResult; }
            set
            {
                // Reference comparison: assigning the same collection instance again raises no
                // notification, but a new instance with equal contents does.
                if (_searchResult == value)
                    return;

                _searchResult = value;

                OnPropertyChanged("SearchResult");
            }
        }

        public ILanguageService LanguageService
        {
            get { return _languageService; }
            // Private setter: only the injected constructor assigns it, and the parameterless
            // constructor leaves it null.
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
        private RelayCommand<IInvalidInvoiceSummary> _editInvoiceCommand;

        public RelayCommand<IInvalidInvoiceSummary> EditInvoiceCommand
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
        private RelayCommand<IInvalidInvoiceSummary> _selectPatientCommand;

        public RelayCommand<IInvalidInvoiceSummary> SelectPatientCommand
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
        public InvalidVM(ILanguageService languageService, IPatientRepository patientRepository,
            IAccountingRepository accountingRepository
            )
        {
            LanguageService = languageService;
            _patientRepository = patientRepository;
            _accountingRepository = accountingRepository;

            // Commands are created only here, so an instance built by the parameterless
            // constructor has null EditInvoiceCommand and SelectPatientCommand.
            this.EditInvoiceCommand = new RelayCommand<IInvalidInvoiceSummary>(this.Edit);
            this.SelectPatientCommand = new RelayCommand<IInvalidInvoiceSummary>(this.Select);
        }

        /// <summary>
        /// Default ctor
        /// </summary>
        public InvalidVM()
        {
            if (IsInDesignMode) GenerateTestData();
        }

        #endregion

        #region Methods

        #region Overrides

        /// <summary>
        ///     Main method for loading, overrides the viewmodelbasemethod.
        ///     Uses the repository to get the requested dm and visualizes it.
        /// </summary>
        public override async Task LoadData()
        {
            try
            {
                // The busy flag is raised before the await and cleared in finally, so it drops
                // whether the fetch succeeds or throws.
                IsBusy = true;
                SearchResult = await _accountingRepository.GetInvalidInvoices();
            }
            catch (Exception ex)
            {
                // Any failure is reported through a loading-error window at Error level instead of
                // propagating to the caller of LoadData.
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion

        private void Edit(IInvalidInvoiceSummary summary)
        {
            // The patient is selected before navigating, so the shared selection already matches
            // the invoice's patient when the editor is reached.
            _patientRepository.SelectedPatientId = summary.PatientId;
            NavigationService.ToEditInvoice(summary.InvoiceId);
        }

        private void Select(IInvalidInvoiceSummary summary)
        {
            // Only changes the shared patient selection; no navigation follows.
            _patientRepository.SelectedPatientId = summary.PatientId;
        }

        #region Private

        private void GenerateTestData()
        {
            // NBuilder creates ten InvalidInvoiceSummary objects with generated property values
            // for the designer.
            SearchResult = Builder<InvalidInvoiceSummary>.CreateListOfSize(10).Build();
        }

        #endregion

        #endregion
    }
}
