using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Async;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Modules.PatientModule.Services;
using Belvinix.Common.Classes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Ninject;
#if DEBUG
using Belvinix.Common.Data.Entities;
using TestData.Builders;
#endif

namespace Belvinix.Client.Modules.PatientModule.ViewModels
{
    public class PatientDetailVM : ViewModelBase
    {
        #region Fields

        private IPatientCh _patient;
        private IEnumerable<IDoctor> _doctors;
        private IEnumerable<IContact> _contacts;
        private IEnumerable<GenderType> _genderTypes;
        private IEnumerable<MaritalStatusType> _maritalStatusTypes;
        private IEnumerable<BillingModeType> _billingTypes;
        private bool _appointmentModeActive;
        private bool _canDeactivate;
        private bool _canReset;

		private readonly IPatientBusinessEngine _patientBusinessEngine;
        private readonly IPatientRepository _patientRepository;
        private readonly IReportingRepository _reportingRepository;
        private readonly IAuthService _authService;
        private readonly IPatientChildWindowService _patientChildWindowService;
        private readonly IZipLookupService _zipLookupService;

        private AsyncRelayCommand _saveCommand;
        private RelayCommand _resetCommand;
        private RelayCommand _toggleActiveCommand;
        private AsyncRelayCommand _addInsuranceCommand;
        private RelayCommand<IPatientInsurance> _deleteInsuranceCommand;
        private AsyncRelayCommand<IPatientInsurance> _editInsuranceCommand;
        private RelayCommand _toggleBillingAddressCommand;
        private RelayCommand _toggleAssociateCommand;
        private RelayCommand<string> _lookupZipCommand;
        private RelayCommand<string> _guessGenderCommand;

        private FormModeType _formMode;
        private bool _isInitialized;
        private int? _appointmentId;

        #endregion Fields

        #region Properties

        public IPatientCh Patient
        {
            get { return _patient; }
            set
            {
                if (_patient == value) return;
                _patient = value;
                OnPropertyChanged(nameof(Patient));
            }
        }

        public IEnumerable<IDoctor> Doctors
        {
            get { return _doctors; }
            private set
            {
                if (_doctors == value) return;
                _doctors = value;
                OnPropertyChanged(nameof(Doctors));
            }
        }

        public IEnumerable<IContact> Contacts
        {
            get { return _contacts; }
            private set
            {
                if (_contacts == value) return;
                _contacts = value;
                OnPropertyChanged(nameof(Contacts));
            }
        }

        public IEnumerable<GenderType> GenderTypes
        {
            get { return _genderTypes; }
            set
            {
                if (_genderTypes == value) return;
                _genderTypes = value;
                OnPropertyChanged(nameof(GenderTypes));
            }
        }

        public IEnumerable<MaritalStatusType> MaritalStatusTypes
        {
            get { return _maritalStatusTypes; }
            set
            {
                if (_maritalStatusTypes == value) return;
                _maritalStatusTypes = value;
                OnPropertyChanged(nameof(MaritalStatusTypes));
            }
        }

        public IEnumerable<BillingModeType> BillingTypes
        {
            get { return _billingTypes; }
            set
            {
                if (_billingTypes == value) return;
                _billingTypes = value;
                OnPropertyChanged(nameof(BillingTypes));
            }
        }

        public bool AppointmentModeActive
        {
            get { return _appointmentModeActive; }
            set
            {
                if (_appointmentModeActive == value) return;
                _appointmentModeActive = value;
                OnPropertyChanged(nameof(AppointmentModeActive));
            }
        }

        public bool CanDeactivate
        {
            get { return _canDeactivate; }
            set
            {
                if (_canDeactivate == value) return;
                _canDeactivate = value;
                OnPropertyChanged(nameof(CanDeactivate));
            }
        }

        public bool CanReset
        {
            get { return _canReset; }
            set
            {
                if (_canReset == value) return;
                _canReset = value;
                OnPropertyChanged(nameof(CanReset));
            }
        }

        public ILanguageService LanguageService { get; }

        public AsyncRelayCommand SaveCommand
        {
            get { return _saveCommand; }
            set
            {
                if (_saveCommand == value) return;
                _saveCommand = value;
                OnPropertyChanged(nameof(SaveCommand));
            }
        }

        public RelayCommand ResetCommand
        {
            get { return _resetCommand; }
            set
            {
                if (_resetCommand == value) return;
                _resetCommand = value;
                OnPropertyChanged(nameof(ResetCommand));
            }
        }

        public RelayCommand ToggleActiveCommand
        {
            get { return _toggleActiveCommand; }
            set
            {
                if (_toggleActiveCommand == value) return;
                _toggleActiveCommand = value;
                OnPropertyChanged(nameof(ToggleActiveCommand));
            }
        }

        public AsyncRelayCommand AddInsuranceCommand
        {
            get { return _addInsuranceCommand; }
            set
            {
                if (_addInsuranceCommand == value) return;
                _addInsuranceCommand = value;
                OnPropertyChanged(nameof(AddInsuranceCommand));
            }
        }

        public RelayCommand<IPatientInsurance> DeleteInsuranceCommand
        {
            get { return _deleteInsuranceCommand; }
            set
            {
                if (_deleteInsuranceCommand == value) return;
                _deleteInsuranceCommand = value;
                OnPropertyChanged(nameof(DeleteInsuranceCommand));
            }
        }

        public AsyncRelayCommand<IPatientInsurance> EditInsuranceCommand
        {
            get { return _editInsuranceCommand; }
            set
            {
                if (_editInsuranceCommand == value) return;
                _editInsuranceCommand = value;
                OnPropertyChanged(nameof(EditInsuranceCommand));
            }
        }

        public RelayCommand ToggleBillingAddressCommand
        {
            get { return _toggleBillingAddressCommand; }
            set
            {
                if (_toggleBillingAddressCommand == value) return;
                _toggleBillingAddressCommand = value;
                OnPropertyChanged(nameof(ToggleBillingAddressCommand));
            }
        }

        public RelayCommand ToggleAssociateCommand
        {
            get { return _toggleAssociateCommand; }
            set
            {
                if (_toggleAssociateCommand == value) return;
                _toggleAssociateCommand = value;
                OnPropertyChanged(nameof(ToggleAssociateCommand));
            }
        }

        public RelayCommand<string> LookupZipCommand
        {
            get { return _lookupZipCommand; }
            set
            {
                if (_lookupZipCommand == value) return;
                _lookupZipCommand = value;
                OnPropertyChanged(nameof(LookupZipCommand));
            }
        }

        public RelayCommand<string> GuessGenderCommand
        {
            get { return _guessGenderCommand; }
            set
            {
                if (_guessGenderCommand == value) return;
                _guessGenderCommand = value;
                OnPropertyChanged(nameof(GuessGenderCommand));
            }
        }

        #endregion Properties

        #region Constructors

		[Inject]
        public PatientDetailVM(IPatientBusinessEngine  patientBusinessEngine, IPatientChildWindowService patientChildWindowService, IZipLookupService zipLookupService, IPatientRepository patientRepository, IReportingRepository reportingRepository, ILanguageService languageService, IAuthService authService)
        {
            _patientBusinessEngine = patientBusinessEngine;
            _patientRepository = patientRepository;
            _reportingRepository = reportingRepository;
            _authService = authService;

            _patientChildWindowService =  patientChildWindowService;
            _zipLookupService = zipLookupService;
            LanguageService = languageService;

            SaveCommand = new AsyncRelayCommand(Save);
            ResetCommand = new RelayCommand(Reset);
            ToggleActiveCommand = new RelayCommand(ToggleActive);

            AddInsuranceCommand = new AsyncRelayCommand(AddInsurance);
            DeleteInsuranceCommand = new RelayCommand<IPatientInsurance>(DeleteInsurance);
            EditInsuranceCommand= new AsyncRelayCommand<IPatientInsurance>(EditInsurance);

            ToggleBillingAddressCommand = new RelayCommand(ToggleBillingAddress);
            ToggleAssociateCommand = new RelayCommand(ToggleAssociate);

            LookupZipCommand = new RelayCommand<string>(ZipLookup);
            GuessGenderCommand = new RelayCommand<string>(GuessGender);
        }

#if DEBUG
        /// <summary>
        /// This initializer is used ONLY for demo data
        /// </summary>
        public PatientDetailVM()
        {
            GenerateTestData();
        }
#endif

        #endregion Constructors

        #region Methods

        public override async Task LoadData()
        {
            if (!_isInitialized)
            {
                //fires once a visit, not again when a card's patient is reloaded in edit mode
                Initialize();
            }

            //get lookups for enums
            GenderTypes = Enumeration.GetAll<GenderType>();
            MaritalStatusTypes = Enumeration.GetAll<MaritalStatusType>();
            BillingTypes = Enumeration.GetAll<BillingModeType>();

            try
            {
                IsBusy = true;

                await Task.WhenAll(LoadDoctors(),
                    LoadContacts());

                if (_formMode == FormModeType.Edit)
                {
                    await LoadPatient();
                }
                else
                {
                    await NewPatient();
                }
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

        /// <summary>
        /// Prism keeps the screen for every visit, so each visit reads its mode and ids anew.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            _isInitialized = false;
            base.OnNavigatedTo(navigationContext);
        }

        private void Initialize()
        {
            _isInitialized = true;
            // read before a card's known patient is saved, so that save attaches it as well
            _appointmentId = (int?)NavigationContext.Parameters["AttachAppointmentId"];
            AppointmentModeActive = _appointmentId.HasValue;

            _formMode = (FormModeType)NavigationContext.Parameters["Mode"];

            if (_formMode == FormModeType.Edit)
            {
                var patientId = (int)NavigationContext.Parameters["PatientId"];
                if (patientId != _patientRepository.SelectedPatientId)
                {
                    _patientRepository.SelectedPatientId = patientId;
                }
            }
        }

        private async Task LoadContacts()
        {
            Contacts = (await _reportingRepository.GetAllContacts())
                .OrderBy(c => c.DisplayName);
        }

        private async Task LoadDoctors()
        {
            Doctors = (await _patientRepository.GetAll<IDoctor>())
                .OrderBy(d => d.Token);
        }

        private async Task LoadPatient()
        {
            var patientid = _patientRepository.SelectedPatientId;

            if (patientid == 0)
            {
                //for debugging this can happen, set the patient now
                patientid = 1;
            }

            Patient = await _patientRepository.GetPatientForEdit(patientid);
        }

        private async Task NewPatient()
        {
            var cardInfo = await _patientChildWindowService.ShowCardWindow();
            var similarResult = await SearchSimilarPatients(cardInfo);

            if (cardInfo == null || similarResult?.Patient == null || similarResult.Cancel)
                Patient = (IPatientCh)_patientBusinessEngine.CreatePatient(_patientRepository, _authService);
            else
                Patient = await _patientRepository.GetPatientForEdit(similarResult.Patient.Id);

            if (cardInfo != null && (similarResult == null || !similarResult.Cancel))
                Patient.ApplyCardInformation(cardInfo, (await _patientRepository.GetAll<IInsuranceCh>()).ToList(), _patientRepository);

            if (cardInfo != null && similarResult?.Patient != null && !similarResult.Cancel)
            {
                _formMode = FormModeType.Edit;
                _patientRepository.SelectedPatientId = similarResult.Patient.Id;

                await LoadData();

                Patient.ApplyCardInformation(cardInfo, (await _patientRepository.GetAll<IInsuranceCh>()).ToList(), _patientRepository);
                await Save();
            }
        }

        private async Task<SimilarPatientResult> SearchSimilarPatients(ICardInformation cardInfo)
        {
            if (cardInfo == null)
                return null;

            var similarPatients = await _patientRepository.GetSimilarPatients(cardInfo.LastName + " " + cardInfo.FirstName, cardInfo.BirthDate,
                cardInfo.AhvNumber);

            if (similarPatients != null && similarPatients.Any())
            {
                var result = await _patientChildWindowService.ShowSimilarPatients(similarPatients);
                return result;
            }

            return null;
        }
        /// <summary>
        /// Saves the patient and attaches to agenda appointment if necessary
        /// </summary>
        /// <returns></returns>
        private async Task Save()
        {
            try
            {
                //validate at least the patient container
                if (!Patient.Validate(ChildWindowService))
                {
                    ChildWindowService.ShowGenericValidationError();
                    return;
                }

                IsBusy = true;

                //persist the patient data
                await _patientRepository.Save();

                //when new patient from agenda table, attach the current patient to the agenda appointmententry
                if (_appointmentId.HasValue && _appointmentId > 0)
                {
                    await BelvinixInject.Get<IAgendaRepository>().SetPatientOnAppointment(_appointmentId.Value, Patient.Id);
                }

                _patientRepository.SelectedPatientId = Patient.Id;
                _patientRepository.SelectedPatientChanged();

                NavigationService.ToAgendaToday();
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async void Reset()
        {
            if (await ChildWindowService.ShowResetYesNoWindowAsync())
            {
                _patientRepository.Cancel();
                // Cancel drops a patient that is not stored yet: the form starts a new one.
                if (_formMode == FormModeType.New)
                    Patient = (IPatientCh)_patientBusinessEngine.CreatePatient(_patientRepository, _authService);
            }
        }

        private async void ToggleActive()
        {
            if (Patient == null)
            {
                return;
            }

            if (!Patient.IsInactive)
            {
                var reallyDeactivate = await ChildWindowService.ShowYesNoWindowAsync(
                    Strings.PatientAskDeactivate, Strings.PatientAskDeactivateMessage);

                if (reallyDeactivate)
                {
                    Patient.IsInactive = true;
                }
            }
            else
            {
                Patient.IsInactive = false;
            }
        }

        private void ToggleBillingAddress()
        {
            if (Patient == null)
            {
                return;
            }

            if (Patient.BillingAddress == null)
            {
                Patient.CreateBillingAddress(_patientRepository);
            }
            else
            {
                Patient.DeleteBillingAddress(_patientRepository);
            }
        }

        private void ToggleAssociate()
        {
            if (Patient == null)
            {
                return;
            }

            if (Patient.Associate == null)
            {
                Patient.CreateAssociate(_patientRepository);
            }
            else
            {
                Patient.DeleteAssociate(_patientRepository);
            }
        }

        private async Task AddInsurance()
        {
            if (Patient == null)
            {
                return;
            }

            var newInsurance = await _patientChildWindowService.NewPatientInsurance(Patient, _patientRepository);
            if (newInsurance != null)
            {
                Patient.AddPatientInsurance(newInsurance, _patientRepository);
            }
        }

        private async void DeleteInsurance(IPatientInsurance pi)
        {
            if (Patient == null || pi == null)
            {
                return;
            }

            if (await ChildWindowService.ShowReallyDeleteWindowAsync())
            {
                Patient.RemovePatientInsurance(pi, _patientRepository);
            }
        }

        private async Task EditInsurance(IPatientInsurance pi)
        {
            if (Patient == null || pi == null)
                return;

            await _patientChildWindowService.EditPatientInsurance(pi, _patientRepository);
        }
        private void ZipLookup(string zip)
        {
            _zipLookupService.ApplyToAddress(zip, Patient.Address);
        }

        private void GuessGender(string firstName)
        {
            var guessResult = GenderGuess.Guess(firstName);
            if (guessResult == GenderGuessResult.Female || guessResult == GenderGuessResult.MostlyFemale)
            {
                Patient.Gender = (int)GenderType.Female;
            }

            if (guessResult == GenderGuessResult.Male || guessResult == GenderGuessResult.MostlyMale)
            {
                Patient.Gender = (int)GenderType.Male;
            }
        }

#if DEBUG
        /// <summary>
        /// This is used ONLY for demo data
        /// </summary>
        private void GenerateTestData()
        {
            GenderTypes = Enumeration.GetAll<GenderType>();
            MaritalStatusTypes = Enumeration.GetAll<MaritalStatusType>();
            BillingTypes = Enumeration.GetAll<BillingModeType>();

            Patient =
                new PatientBuilder()
                    .WithAssociate()
                    .WithInsurance()
                    .With(p => p.Remarks = "Mutter von Carla")
                    .With(p => p.SensitiveRemarks = "Ist uneheliches Kind!")
                    .Get();
        }
#endif

        #endregion Methods
    }
}
