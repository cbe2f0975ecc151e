/*
 * Backs a list of open invoice summaries together with a set of bindable selection values. These
 * are a biller chosen from Billers, a billing law and a billing mode chosen from their lists, and
 * free-text Patient, Insurance and Amount. LoadData fetches the open invoices from the accounting
 * repository into SearchResult; none of the selection values are passed to that call. Both
 * commands take one summary and set the patient repository's SelectedPatientId from it, and the
 * edit command then navigates to the invoice editor. In design mode the parameterless constructor
 * fills every list and selection with sample data.
 */
using Common.Enums;
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using TestData.Builders;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class OpenVM : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Replaced as a whole on each successful load; on failure it keeps the previous result.
        /// </summary>
        private IEnumerable<IOpenInvoiceSummary> _searchResult;
        /// <summary>
        /// The Biller setter accepts any doctor; nothing here checks that it is one of _billers.
        /// </summary>
        private IDoctor _biller;
        private IEnumerable<IDoctor> _billers;
        private IEnumerable<BillingModeType> _billingModeTypes;
        /// <summary>
        /// BillingModeType and BillingLawType serve both as the element type of the option lists
        /// and as the selected value.
        /// </summary>
        private BillingModeType _billingModeType;
        private IEnumerable<BillingLawType> _billingLaws;
        private BillingLawType _billingLaw;
        private string _patient;
        private string _insurance;
        private string _amount;
        private readonly IAccountingRepository _accountingRepository;
        private readonly IPatientRepository _patientRepository;
        private ILanguageService _languageService;

        #endregion

        #region Properties
        #region Public

        public IEnumerable<IOpenInvoiceSummary> SearchResult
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

        public IDoctor Biller
        {
            get { return _biller; }
            set
            {
                if (_biller == value)
                    return;

                _biller = value;

                OnPropertyChanged("Biller");
            }
        }

        public IEnumerable<IDoctor> Billers
        {
            get { return _billers; }
            set
            {
                // Replacing the list does not reset Biller, so the current Biller may no longer be
                // among Billers.
                if (_billers == value)
                    return;

                _billers = value;
                OnPropertyChanged("Billers");
            }
        }

        public BillingModeType BillingModeType
        {
            get { return _billingModeType; }
            set
            {
                if (_billingModeType == value)
                    return;

                _billingModeType = value;

                OnPropertyChanged("BillingModeType");
            }
        }

        public IEnumerable<BillingModeType> BillingModeTypes
        {
            get { return _billingModeTypes; }
            set
            {
                if (_billingModeTypes == value)
                    return;

                _billingModeTypes = value;
                OnPropertyChanged("BillingModeTypes");
            }
        }

        public BillingLawType BillingLaw
        {
            get { return _billingLaw; }
            set
            {
                if (_billingLaw == value)
                    return;

                _billingLaw = value;

                OnPropertyChanged("BillingLaw");
            }
        }

        public IEnumerable<BillingLawType> BillingLaws
        {
            get { return _billingLaws; }
            set
            {
                if (_billingLaws == value)
                    return;

                _billingLaws = value;
                OnPropertyChanged("BillingLaws");
            }
        }


        public string Patient
        {
            get { return _patient; }
            set
            {
                // Ordinal, case-sensitive comparison: "max" and "Max" differ and notify, while
                // assigning null over null does not.
                if (String.Equals(_patient, value, StringComparison.Ordinal))
                    return;

                _patient = value;

                OnPropertyChanged("Patient");
            }
        }

        public string Insurance
        {
            get { return _insurance; }
            set
            {
                if (String.Equals(_insurance, value, StringComparison.Ordinal))
                    return;

                _insurance = value;

                OnPropertyChanged("Insurance");
            }
        }

        public string Amount
        {
            get { return _amount; }
            set
            {
                // Amount is text rather than a number, so "100.00" and "100" count as different
                // values, and each switch between them notifies.
                if (String.Equals(_amount, value, StringComparison.Ordinal))
                    return;

                _amount = value;

                OnPropertyChanged("Amount");
            }
        }

        public ILanguageService LanguageService
        {
            get { return _languageService; }
            private set
            {
                // Only the injected constructor assigns this, through the private setter.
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
        private RelayCommand<IOpenInvoiceSummary> _editInvoiceCommand;

        public RelayCommand<IOpenInvoiceSummary> EditInvoiceCommand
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
        private RelayCommand<IOpenInvoiceSummary> _selectPatientCommand;

        public RelayCommand<IOpenInvoiceSummary> SelectPatientCommand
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
        public OpenVM(
            IAccountingRepository accountingRepository,
            ILanguageService languageService,
            IPatientRepository patientRepository
            )
        {
            _accountingRepository = accountingRepository;
            LanguageService = languageService;
            _patientRepository = patientRepository;

            // Commands exist only on instances from this constructor; the parameterless one leaves
            // them null.
            this.EditInvoiceCommand = new RelayCommand<IOpenInvoiceSummary>(this.Edit);
            this.SelectPatientCommand = new RelayCommand<IOpenInvoiceSummary>(this.Select);
        }

        /// <summary>
        /// Default ctor
        /// </summary>
        public OpenVM()
        {
            // Design time only: outside the designer this constructor sets nothing, leaving the
            // repositories, language service and commands null.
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
                // IsBusy goes up before the await and is cleared in finally, on both success and
                // failure.
                IsBusy = true;
                SearchResult = await _accountingRepository.GetOpenInvoices();
            }
            catch (Exception ex)
            {
                // Failures are shown in a loading-error window at Error level and do not escape
                // LoadData.
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion

        private void Edit(IOpenInvoiceSummary summary)
        {
            // Selecting the patient first means the shared selection matches the invoice's patient
            // by the time navigation to the editor runs.
            _patientRepository.SelectedPatientId = summary.PatientId;
            NavigationService.ToEditInvoice(summary.InvoiceId);
        }


        private void Select(IOpenInvoiceSummary summary)
        {
            // Changes the shared patient selection only; the invoice is not opened.
            _patientRepository.SelectedPatientId = summary.PatientId;
        }


        #region Private

        private void GenerateTestData()
        {
            // NBuilder generates ten OpenInvoiceSummary rows with filled-in property values.
            SearchResult = Builder<OpenInvoiceSummary>.CreateListOfSize(10).Build();

            // Biller is set after Billers so that it points at an item of that list; First throws
            // if the builder returns no doctors.
            Billers = new DoctorBuilder().Get(5);
            Biller = Billers.First();

            // Each list is assigned before its selected value, so the selection is one of the
            // listed options, here Kvg and TiersPayant.
            BillingLaws = Enumeration.GetAll<BillingLawType>();
            BillingLaw = BillingLawType.Kvg;

            BillingModeTypes = Enumeration.GetAll<BillingModeType>();
            BillingModeType = BillingModeType.TiersPayant;

            // Sample text values for the filter fields; Amount keeps its two decimals because it
            // is a string.
            Amount = "100.00";
            Insurance = "CSS";
            Patient = "Max Sample";

        }

        #endregion

        #endregion
    }
}
