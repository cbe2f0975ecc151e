/*
 * Backs a list of rejected invoice summaries that can be marked as processed. GetSummaries fetches
 * the rejected invoices into SearchResult and clears the busy flag; LoadData raises that flag and
 * delegates to it. TickCommand flips a summary's processed flag in the accounting repository and
 * then reloads the whole list through GetSummaries. As a result, the view shows the repository's
 * state rather than a locally edited item. The edit and select commands set the patient
 * repository's SelectedPatientId, and the edit command also navigates to the invoice editor.
 */
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Belvinix.Client.Modules.AccountingModule.Views;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;
using Ninject;
using System.Threading.Tasks;
using Insurance = Belvinix.Common.Data.Entities.Insurance;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class RejectedVM : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Replaced by each successful GetSummaries call; a failed call leaves the old list in
        /// place.
        /// </summary>
        private IEnumerable<IRejectedInvoiceSummary> _searchResult;
        
        private readonly IAccountingRepository _accountingRepository;
        private readonly IPatientRepository _patientRepository;
        private ILanguageService _languageService;

        #endregion

        #region Properties
        #region Public
        public IEnumerable<IRejectedInvoiceSummary> SearchResult
        {
            get { return _searchResult; }
            set
            {
                if (_searchResult == value)
                    return;

                _searchResult = value;

                OnPropertyChanged("SearchResult");
            }
        }

        public ILanguageService LanguageService
        {
            get { return _languageService; }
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
        private RelayCommand<IRejectedInvoiceSummary> _editInvoiceCommand;

        public RelayCommand<IRejectedInvoiceSummary> EditInvoiceCommand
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
        /// Command to toggle the processed flag of a summary
        /// </summary>
        private RelayCommand<IRejectedInvoiceSummary> _tickCommand;

        public RelayCommand<IRejectedInvoiceSummary> TickCommand
        {
            get { return _tickCommand; }
            set
            {
                if (_tickCommand == value)
                    return;

                _tickCommand = value;

                OnPropertyChanged("TickCommand");
            }
        }

        /// <summary>
        /// Command to select the patient of a summary
        /// </summary>
        private RelayCommand<IRejectedInvoiceSummary> _selectPatientCommand;

        public RelayCommand<IRejectedInvoiceSummary> SelectPatientCommand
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
        public RejectedVM(IAccountingRepository accountingRepository, IPatientRepository patientRepository,
            ILanguageService languageService)
        {
            _accountingRepository = accountingRepository;
            _patientRepository = patientRepository;
            LanguageService = languageService;

            // In design mode this constructor also fills SearchResult with sample rows, before the
            // commands are created.
            if (IsInDesignMode) GenerateTestData();

            this.EditInvoiceCommand = new RelayCommand<IRejectedInvoiceSummary>(this.Edit);
            this.SelectPatientCommand = new RelayCommand<IRejectedInvoiceSummary>(this.Select);
            // TickCommand exists only on instances made by this constructor, like the other two
            // commands.
            this.TickCommand= new RelayCommand<IRejectedInvoiceSummary>(this.Tick);
        }

        /// <summary>
        /// Default ctor
        /// </summary>
        public RejectedVM()
        {
            // Outside the designer the parameterless constructor sets nothing, so the repositories
            // and commands stay null.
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
            // Only the flag is raised here; GetSummaries clears it in its finally block.
            IsBusy = true;
            await GetSummaries();
        }

        /// <summary>
        /// Public and separately awaitable, so Tick can reload the list after saving without going
        /// through LoadData.
        /// </summary>
        public async Task GetSummaries()
        {
            try
            {
                SearchResult = await _accountingRepository.GetRejectedInvoices();
            }
            catch (System.Exception ex)
            {
                // Load failures are reported here as loading errors and swallowed, so awaiting
                // callers such as Tick continue normally.
                ChildWindowService.ShowLoadingErrorWindow(ex, global::Common.Enums.LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion

        /// <summary>
        /// Declared async void and run as a command handler, so nothing awaits it; its own catch is
        /// the only place its exceptions are handled.
        /// </summary>
        private async void Tick(IRejectedInvoiceSummary summary)
        {
            try
            {
                // A null summary does nothing, though finally still clears IsBusy.
                if (summary != null)
                {
                    // The stored flag is the inverse of the current one: a summary with
                    // IsProcessed true is saved as false, and one with false is saved as true.
                    bool flag = !summary.IsProcessed; //the new flag!

                    IsBusy = true;
                    // The update is keyed by StatusId, not InvoiceId, and the reload follows only
                    // if this save completes.
                    await _accountingRepository.SetProcessedFlag(summary.StatusId, flag);
                    // GetSummaries clears IsBusy itself, so the flag drops when the reload ends;
                    // the finally below clears it again, covering a failed save.
                    await GetSummaries();
                }
            }
            catch (System.Exception ex)
            {
                // Because GetSummaries handles its own load errors, this catch sees failures of
                // SetProcessedFlag and reports them as saving errors.
                ChildWindowService.ShowSavingErrorWindow(ex, global::Common.Enums.LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void Edit(IRejectedInvoiceSummary summary)
        {
            _patientRepository.SelectedPatientId = summary.PatientId;
            // The patient is selected first, so the shared selection matches the invoice when the
            // editor is navigated to.
            NavigationService.ToEditInvoice(summary.InvoiceId);
        }


        private void Select(IRejectedInvoiceSummary summary)
        {
            _patientRepository.SelectedPatientId = summary.PatientId;

        }


        #region Private

        private void GenerateTestData()
        {
            // NBuilder produces ten RejectedInvoiceSummary items with generated values for the
            // designer.
            SearchResult = FizzWare.NBuilder.Builder<RejectedInvoiceSummary>.CreateListOfSize(10).Build();
        }

        #endregion

        #endregion
    }
}
