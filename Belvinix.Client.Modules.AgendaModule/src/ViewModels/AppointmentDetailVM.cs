/*
 * Backs the form for creating or editing a single agenda appointment. One of two injected
 * constructors fixes the mode: New takes a staff id, date and start time, while Edit takes an
 * appointment id. LoadData reads the server's agenda settings. It then starts NewAppointment or
 * EditAppointment and the text-favourite lookup, which fill the staff lists, the appointment and
 * the choice lists through change-notifying properties. In New mode, choosing an AppointmentType
 * rebuilds Appointment as a fresh patient or planning entity that carries over the date, times,
 * staff and comment. Commands save, delete or cancel through the agenda repository and then
 * request the form to close.
 */
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.ViewModel;
using Microsoft.Practices.Prism.PubSubEvents;
using Ninject;
using FizzWare.NBuilder;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Enums;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
    /// <summary>
    /// Each bindable property below uses the same setter shape: it returns early when the new value
    /// equals the current one under ==, so OnPropertyChanged fires only on a real change.
    /// </summary>
    public class AppointmentDetailVM : ViewModelBase
    {
        private IAppointment appointment;
        public IAppointment Appointment
        {
            get { return appointment; }
            set
            {
                if (appointment == value) return;
                appointment = value;
                OnPropertyChanged("Appointment");
            }
        }

        private CultureInfo cultureInfo;
        public CultureInfo CultureInfo
        {
            get { return cultureInfo; }
            set
            {
                if (cultureInfo == value) return;
                cultureInfo = value;
                OnPropertyChanged("CultureInfo");
            }
        }

        private IEnumerable<IStaff> allStaffMembers;
        public IEnumerable<IStaff> AllStaffMembers
        {
            get { return allStaffMembers; }
            set
            {
                if (allStaffMembers == value) return;
                allStaffMembers = value;
                OnPropertyChanged("AllStaffMembers");
            }
        }

        private IEnumerable<IDoctor> allDoctors;
        public IEnumerable<IDoctor> AllDoctors
        {
            get { return allDoctors; }
            set
            {
                if (allDoctors == value) return;
                allDoctors = value;
                OnPropertyChanged("AllDoctors");
            }
        }

        private AppointmentType _appointmentType;
        public AppointmentType AppointmentType
        {
            get { return _appointmentType; }
            set
            {
                // Uses reference identity, so assigning the same enumeration instance again does
                // nothing and does not rebuild the appointment. A null value is ignored entirely,
                // which leaves the previous type and appointment in place.
                if (ReferenceEquals(_appointmentType, value)) return;

                if (value != null)
                {
                    _appointmentType = value;
                    OnPropertyChanged("AppointmentType");

                    // The type change is announced before the appointment is rebuilt. Both switch
                    // methods act only in New mode, so in Edit mode this setter just records the
                    // type.
                    if (value == AppointmentType.PatientAppointment)
                        SwitchToPatientAppointment();

                    if (value == AppointmentType.PlanningAppointment)
                        SwitchToPlanningAppointment();
                }
            }
        }

        /// <summary>
        /// Set to true by NewAppointment and the design data, and to false once EditAppointment has
        /// loaded an existing appointment.
        /// </summary>
        private bool canSwitch;
        public bool CanSwitch
        {
            get { return canSwitch; }
            set
            {
                if (canSwitch == value)
                    return;

                canSwitch = value;
                OnPropertyChanged("CanSwitch");
            }
        }

        /// <summary>
        /// Only the Edit constructor sets this, and nothing in this class resets it.
        /// </summary>
        private bool isEditing;
        public bool IsEditing
        {
            get { return isEditing; }
            set
            {
                if (isEditing == value)
                    return;

                isEditing = value;
                OnPropertyChanged("IsEditing");
            }
        }

        private IAgendaGlobalSetting globalSettings;
        public IAgendaGlobalSetting Settings
        {
            get { return globalSettings; }
            set
            {
                if (globalSettings == value) return;
                globalSettings = value;
                OnPropertyChanged("Settings");
            }
        }

        private IEnumerable<IAppointmentTextFavourite> textFavourites;
        public IEnumerable<IAppointmentTextFavourite> TextFavourites
        {
            get { return textFavourites; }
            set
            {
                if (textFavourites == value) return;
                textFavourites = value;
                OnPropertyChanged("TextFavourites");
            }
        }

        private IEnumerable<SideType> allSides;
        public IEnumerable<SideType> AllSides
        {
            get { return allSides; }
            set
            {
                if (allSides == value) return;
                allSides = value;
                OnPropertyChanged("AllSides");
            }
        }

        /// <summary>
        /// A narrower list than AllSides that holds just Right and Left, in that order.
        /// </summary>
        private IEnumerable<SideType> leftRightOnly;
        public IEnumerable<SideType> LeftRightOnly
        {
            get { return leftRightOnly; }
            set
            {
                if (leftRightOnly == value) return;
                leftRightOnly = value;
                OnPropertyChanged("LeftRightOnly");
            }
        }

        private IEnumerable<OperationVisitType> allVisitTypes;
        public IEnumerable<OperationVisitType> AllVisitTypes
        {
            get { return allVisitTypes; }
            set
            {
                if (allVisitTypes == value) return;
                allVisitTypes = value;
                OnPropertyChanged("AllVisitTypes");
            }
        }

        /// <summary>
        /// This and the following string lists are filled by GetTextFavourites from favourites of
        /// the matching type. They stay null until that lookup has run.
        /// </summary>
        private IEnumerable<string> operationChoices;
        public IEnumerable<string> OperationChoices
        {
            get { return operationChoices; }
            set
            {
                if (operationChoices == value) return;
                operationChoices = value;
                OnPropertyChanged("OperationChoices");
            }
        }

        private IEnumerable<string> operationTargetChoices;
        public IEnumerable<string> OperationTargetChoices
        {
            get { return operationTargetChoices; }
            set
            {
                if (operationTargetChoices == value) return;
                operationTargetChoices = value;
                OnPropertyChanged("OperationTargetChoices");
            }
        }

        private IEnumerable<string> lensChoices;
        public IEnumerable<string> LensChoices
        {
            get { return lensChoices; }
            set
            {
                if (lensChoices == value) return;
                lensChoices = value;
                OnPropertyChanged("LensChoices");
            }
        }

        private IEnumerable<string> drugChoices;
        public IEnumerable<string> DrugChoices
        {
            get { return drugChoices; }
            set
            {
                if (drugChoices == value) return;
                drugChoices = value;
                OnPropertyChanged("DrugChoices");
            }
        }

        private IEnumerable<string> allergyChoices;
        public IEnumerable<string> AllergyChoices
        {
            get { return allergyChoices; }
            set
            {
                if (allergyChoices == value) return;
                allergyChoices = value;
                OnPropertyChanged("AllergyChoices");
            }
        }

        private RelayCommand<IAppointmentTextFavourite> textFavCommand;
        public RelayCommand<IAppointmentTextFavourite> TextFavCommand
        {
            get { return textFavCommand; }
            set
            {
                if (textFavCommand == value) return;
                textFavCommand = value;
                OnPropertyChanged("TextFavCommand");
            }
        }

        private RelayCommand deleteCommand;
        public RelayCommand DeleteCommand
        {
            get { return deleteCommand; }
            set
            {
                if (deleteCommand == value) return;
                deleteCommand = value;
                OnPropertyChanged("DeleteCommand");
            }
        }

        private RelayCommand saveCommand;
        public RelayCommand SaveCommand
        {
            get { return saveCommand; }
            set
            {
                if (saveCommand == value) return;
                saveCommand = value;
                OnPropertyChanged("SaveCommand");
            }
        }

        private RelayCommand cancelCommand;
        public RelayCommand CancelCommand
        {
            get { return cancelCommand; }
            set
            {
                if (cancelCommand == value) return;
                cancelCommand = value;
                OnPropertyChanged("CancelCommand");
            }
        }

        private RelayCommand searchPatientCommand;
        public RelayCommand SearchPatientCommand
        {
            get { return searchPatientCommand; }
            set
            {
                if (searchPatientCommand == value) return;
                searchPatientCommand = value;
                OnPropertyChanged("SearchPatientCommand");
            }
        }

        private RelayCommand clearPatientCommand;
        public RelayCommand ClearPatientCommand
        {
            get { return clearPatientCommand; }
            set
            {
                if (clearPatientCommand == value) return;
                clearPatientCommand = value;
                OnPropertyChanged("ClearPatientCommand");
            }
        }

        /// <summary>
        /// These dependencies are assigned only through the protected constructor. The design-time
        /// constructor leaves all of them null.
        /// </summary>
        private readonly IUserRepository _userRepository;
        private readonly IAgendaRepository _agendaRepository;
        private readonly IPatientRepository _patientRepository;
        private readonly IEntityFactory _entityFactory;
        private readonly IAuthService _authService;
        private readonly IPatientChildWindowService _patientChildWindowService;
        private readonly IEventAggregator _eventAggregator;

        protected AppointmentDetailVM(
            IAgendaRepository agendaRepository,
            IUserRepository userRepository,
            IPatientRepository patientRepository,
            IEntityFactory entityFactory,
            IAuthService authService,
            IPatientChildWindowService patientChildWindowService,
            IEventAggregator eventAggregator,
            ISettingsRepository settingsRepository)
        {
            _eventAggregator = eventAggregator;
            _patientChildWindowService = patientChildWindowService;
            _authService = authService;
            _entityFactory = entityFactory;
            _patientRepository = patientRepository;
            _userRepository = userRepository;
            _agendaRepository = agendaRepository;
            _settingsRepository = settingsRepository;

            // Takes the UI culture of the constructing thread as the default. GenerateTestData
            // replaces it with de-CH.
            CultureInfo = Thread.CurrentThread.CurrentUICulture;

            // Appends the chosen favourite's text to the patient appointment's Status. An empty or
            // whitespace status is replaced outright; otherwise the text follows a comma, so a
            // status "A" and a favourite "B" give "A, B". Planning appointments are left
            // unchanged.
            TextFavCommand = new RelayCommand<IAppointmentTextFavourite>(
                tf =>
                    {
                        if (Appointment is IPatientAppointment)
                        {
                            var patAppointment = Appointment as IPatientAppointment;
                            if (string.IsNullOrWhiteSpace(patAppointment.Status))
                                patAppointment.Status = tf.Text;
                            else
                                patAppointment.Status += string.Format(", {0}", tf.Text);
                        }
                    });

            DeleteCommand = new RelayCommand(Delete);
            SaveCommand = new RelayCommand(Save);
            CancelCommand = new RelayCommand(Cancel);
            SearchPatientCommand = new RelayCommand(SearchPatient);
            ClearPatientCommand = new RelayCommand(ClearPatient);

            // The side and visit-type lists come from Enumeration.GetAll, so they are fixed at
            // construction and not loaded from the server.
            AllSides = Enumeration.GetAll<SideType>();
            LeftRightOnly = new[] { SideType.Right, SideType.Left };
            AllVisitTypes = Enumeration.GetAll<OperationVisitType>();
        }

        /// <summary>
        /// _formMode is fixed by whichever public constructor ran. _date, _staffId and the times
        /// start with the New constructor's values, and the switch methods overwrite them with the
        /// current appointment's values before each rebuild.
        /// </summary>
        private readonly FormModeType _formMode;
        private readonly ISettingsRepository _settingsRepository;
        private readonly int _id;
        private DateTime _date;
        private int _staffId;
        private TimeSpan _startTime;
        private TimeSpan? _endTime;

        // NEW
        [Inject]
        public AppointmentDetailVM(
            int staffId,
            DateTime date,
            TimeSpan startTime,
            IAgendaRepository agendaRepository,
            IUserRepository userRepository,
            IPatientRepository patientRepository,
            IEntityFactory entityFactory,
            IAuthService authService,
            ISettingsRepository settingsRepository,
            IPatientChildWindowService patientChildWindowService,
            IEventAggregator eventAggregator)
            : this(
            agendaRepository,
            userRepository,
            patientRepository,
            entityFactory,
            authService,
            patientChildWindowService,
            eventAggregator,
            settingsRepository)
        {
            _staffId = staffId;
            _date = date;
            _startTime = startTime;
            // A null end time makes the switch methods derive a default length from the start
            // time.
            _endTime = null;
            _formMode = FormModeType.New;
        }

        // EDIT
        [Inject]
        public AppointmentDetailVM(
            int id,
            IAgendaRepository agendaRepository,
            IUserRepository userRepository,
            IPatientRepository patientRepository,
            IEntityFactory entityFactory,
            IAuthService authService,
            ISettingsRepository settingsRepository,
            IPatientChildWindowService patientChildWindowService,
            IEventAggregator eventAggregator)
            : this(
            agendaRepository,
            userRepository,
            patientRepository,
            entityFactory,
            authService,
            patientChildWindowService,
            eventAggregator,
            settingsRepository)
        {
            // _date, _staffId and the times keep their defaults here, because Edit mode takes them
            // from the stored appointment.
            _id = id;
            _formMode = FormModeType.Edit;
            IsEditing = true;
        }

        // DESIGNDATA
        public AppointmentDetailVM()
        {
            // Builds its own kernel so the binding setup runs without the application's container.
            // The repository and service fields stay null on this path, so only the values from
            // GenerateTestData are available.
            var kernel = new StandardKernel();
            BelvinixInject.Initialize(kernel);
            GenerateTestData();
        }

        public override async Task LoadData()
        {
            try
            {
                IsBusy = true;

                var serverConfig = await _settingsRepository.GetServerConfig();
                // Only the AgendaConfig section of the server configuration is kept.
                Settings = serverConfig.AgendaConfig;

                // NewAppointment, EditAppointment and GetTextFavourites are async void and are not
                // awaited, so they return to this method at their first await. NewAppointment and
                // EditAppointment each clear IsBusy and report loading errors in their own
                // try/catch.
                if (_formMode == FormModeType.New)
                    NewAppointment();
                else
                    EditAppointment();

                GetTextFavourites();
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async void GetTextFavourites()
        {
            // Fetches all favourites once into a list. The Where filters below are deferred and
            // run over this list each time a bound control enumerates them.
            var allTextFavs = (await _agendaRepository.GetAll<IAppointmentTextFavourite>()).ToList();

            // Favourites are stored under the display name of their AgendaFavouriteType.
            TextFavourites = allTextFavs.Where(x => x.Type == "Status");
            // The Status favourites above stay as entities because TextFavCommand needs their
            // Text, while the lists from here on are reduced to plain strings.
            OperationChoices = allTextFavs.Where(x => x.Type == AgendaFavouriteType.Operation.DisplayName).Select(x => x.Text);
            OperationTargetChoices = allTextFavs.Where(x => x.Type == AgendaFavouriteType.OperationTarget.DisplayName).Select(x => x.Text);
            LensChoices = allTextFavs.Where(x => x.Type == AgendaFavouriteType.Lense.DisplayName).Select(x => x.Text);
            DrugChoices = allTextFavs.Where(x => x.Type == AgendaFavouriteType.Drug.DisplayName).Select(x => x.Text);
            AllergyChoices = allTextFavs.Where(x => x.Type == AgendaFavouriteType.Allergy.DisplayName).Select(x => x.Text);
        }

        private async void EditAppointment()
        {
            try
            {
                // Staff are sorted by Token, and AllDoctors is then taken from that sorted list,
                // so every doctor offered is also an active staff member.
                AllStaffMembers =
                    (await _userRepository.GetAllActive<IStaff>())
                        .ToList()
                        .OrderBy(x => x.Token)
                        .ToList();

                AllDoctors = AllStaffMembers.OfType<IDoctor>().OrderBy(x => x.Token).ToList();

                Appointment = await _agendaRepository.GetAppointmentForEdit(_id);

                // Setting AppointmentType here only updates the selector: the switch methods act
                // only in New mode, so the loaded appointment is kept. An appointment of neither
                // kind leaves AppointmentType unset.
                if (Appointment is IPatientAppointment)
                    AppointmentType = AppointmentType.PatientAppointment;
                else if (Appointment is IPlanningAppointment)
                    AppointmentType = AppointmentType.PlanningAppointment;

                // Turns off the type switch for an appointment that already exists.
                CanSwitch = false;
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async void NewAppointment()
        {
            try
            {
                // Setting the type first runs SwitchToPatientAppointment. That builds the initial
                // patient appointment from the constructor's staff id, date and start time before
                // the staff lists arrive.
                AppointmentType = AppointmentType.PatientAppointment;
                IEnumerable<IStaff> staffMembers = await _userRepository.GetAllActive<IStaff>();
                AllStaffMembers = staffMembers.OrderBy(x => x.Token).ToList();
                AllDoctors = AllStaffMembers.OfType<IDoctor>().OrderBy(x => x.Token).ToList();
                CanSwitch = true;
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        // SAVE
        private async void Save()
        {
            try
            {
                // When Validate fails, nothing is written and the generic validation message is
                // shown instead.
                if (Appointment.Validate(ChildWindowService))
                {
                    if (Appointment is IPatientAppointment)
                    {
                        var pa = Appointment as IPatientAppointment;
                        // Reduces the patient link to its id. The id comes from the loaded Patient
                        // when one is present, or else from the existing PatientId. A patient
                        // picked through SearchPatient, or preselected when the appointment was
                        // built, is therefore kept as an id while the Patient object is dropped.
                        int? patId = pa.Patient == null ? pa.PatientId : pa.Patient.Id;
                        pa.Patient = null;
                        pa.PatientId = patId;
                    }

                    // Only a new appointment gets a creator, a creation time and an Add to the
                    // repository. An edited appointment is written by the Save call alone.
                    if (_formMode == FormModeType.New)
                    {
                        Appointment.CreatorId = _authService.AuthenticatedUser.Id;
                        Appointment.Created = DateTime.Now;
                        _agendaRepository.Add(Appointment);
                    }
                    // IsBusy is raised only for the save call itself, after validation and after
                    // the patient link has been reduced.
                    IsBusy = true;
                    await _agendaRepository.Save();

                    // After saving, the patient repository is notified and the form is closed with
                    // true. AppointmentChangedEvent is then published with the appointment's id
                    // for other listeners.
                    _patientRepository.SelectedPatientChanged();
                    OnCloseRequested(true);

                    _eventAggregator.GetEvent<AppointmentChangedEvent>().Publish(Appointment.Id);
                }
                else
                {
                    ChildWindowService.ShowGenericValidationError();
                }
            }
            catch (Exception genericError)
            {
                ChildWindowService.ShowSavingErrorWindow(genericError, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async void Delete()
        {
            try
            {
                // Asks for a yes/no confirmation first. A No answer leaves both the appointment
                // and the form as they are.
                bool deleteConfirmed =
                    await
                    ChildWindowService.ShowYesNoWindowAsync(
                        "Möchten Sie den Termin wirklich löschen?",
                        "Er kann nachher nicht mehr wiederhergestellt werden.");

                if (deleteConfirmed)
                {
                    // The removal is saved at once, and the form closes with false, the same
                    // result as Cancel.
                    _agendaRepository.Remove(Appointment);
                    await _agendaRepository.Save();
                    OnCloseRequested(false);
                }
            }
            catch (Exception genericError)
            {
                ChildWindowService.ShowSavingErrorWindow(genericError, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void Cancel()
        {
            // Calls Cancel on the repository before the close request, which also passes false.
            _agendaRepository.Cancel();
            base.OnCloseRequested(false);
        }

        private void ClearPatient()
        {
            // Both Patient and PatientId are cleared because Save falls back to PatientId when
            // Patient is null; clearing only one of them would keep the old link.
            if (Appointment is IPatientAppointment)
            {
                var appointment = Appointment as IPatientAppointment;
                appointment.Patient = null;
                appointment.PatientId = null;
            }
        }

        private async void SearchPatient()
        {
            try
            {
                // Nothing changes when the search returns no id or when the appointment is a
                // planning one. Otherwise the patient is loaded through the agenda repository, and
                // both the id and the object are set.
                int? patientId = await _patientChildWindowService.ShowPatientSearch();
                if (patientId.HasValue)
                {
                    var appointment = Appointment as IPatientAppointment;
                    if (appointment != null)
                    {
                        IPatient patient = await _agendaRepository.Get<IPatient>(patientId.Value);
                        appointment.PatientId = patient.Id;
                        appointment.Patient = patient;
                    }
                }
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async void SwitchToPatientAppointment()
        {
            try
            {
                // Only New mode rebuilds, so in Edit mode the loaded appointment is never
                // replaced.
                if (_formMode == FormModeType.New)
                {
                    string comment = "";
                    // When an appointment exists, its date, times, staff and comment are copied
                    // into the fields first, so switching types keeps what was already entered.
                    // With no appointment yet, the constructor's values are used and the comment
                    // is empty.
                    if (Appointment != null)
                    {
                        _date = Appointment.Date;
                        _startTime = Appointment.StartTime;
                        _endTime = Appointment.EndTime;
                        _staffId = Appointment.StaffId;
                        comment = Appointment.Comment;
                    }

                    IPatientAppointment patAppointment = _entityFactory.Create<IPatientAppointment>();
                    patAppointment.Date = _date;
                    patAppointment.StartTime = _startTime;
                    // With no stored end time, a patient appointment lasts 20 minutes, so a start
                    // of 09:00 gives an end of 09:20. When an earlier appointment existed, its end
                    // time is copied instead.
                    patAppointment.EndTime = !_endTime.HasValue ? _startTime.Add(new TimeSpan(0, 20, 0)) : _endTime.Value;
                    patAppointment.StaffId = _staffId;
                    patAppointment.Comment = comment;
                    // The patient type is created with color 0 here, and the planning type with
                    // color 4.
                    patAppointment.Color = 0;
                    // Preselects the patient held by the patient repository's SelectedPatientId.
                    patAppointment.Patient = await _patientRepository.Get<IPatient>(_patientRepository.SelectedPatientId);
                    // Appointment is assigned last, once every field is set, so bindings see the
                    // complete entity.
                    Appointment = patAppointment;
                }
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void SwitchToPlanningAppointment()
        {
            if (_formMode == FormModeType.New)
            {
                string comment = "";
                if (Appointment != null)
                {
                    _date = Appointment.Date;
                    _startTime = Appointment.StartTime;
                    _endTime = Appointment.EndTime;
                    _staffId = Appointment.StaffId;
                    comment = Appointment.Comment;
                }

                var planningAppointment = _entityFactory.Create<IPlanningAppointment>();
                planningAppointment.Date = _date;
                planningAppointment.StartTime = _startTime;
                // The planning default is 10 minutes, so a start of 09:00 with no end time gives
                // 09:10. Once a first appointment exists in New mode, each further switch copies
                // its end time, so the end time already set is kept.
                planningAppointment.EndTime = _endTime.HasValue ? _endTime.Value : _startTime.Add(new TimeSpan(0, 10, 0));
                planningAppointment.StaffId = _staffId;
                planningAppointment.Comment = comment;
                planningAppointment.Color = 4;

                Appointment = planningAppointment;
            }
        }

        private void GenerateTestData()
        {
            // Fills doctors and a patient appointment with NBuilder-generated values for
            // design-time display. The appointment then gets fixed times from 11:50 to 12:00
            // today.
            AppointmentType = AppointmentType.PatientAppointment;

            // The two lists are separate generated sets of five doctors each, so here AllDoctors
            // is not derived from AllStaffMembers as it is at runtime.
            AllStaffMembers = Builder<Common.Data.Entities.Doctor>.CreateListOfSize(5).Build();
            AllDoctors = Builder<Common.Data.Entities.Doctor>.CreateListOfSize(5).Build();

            Appointment =
                Builder<Common.Data.Entities.PatientAppointment>.CreateNew()
                                                                 .With(x => x.Color = 2)
                                                                 .With(x => x.Created = DateTime.Now)
                                                                 .With(x => x.CreatorId = 1)
                                                                 .With(x => x.Date = DateTime.Today)
                                                                 .With(x => x.EndTime = TimeSpan.Parse("12:00"))
                                                                 .With(x => x.StartTime = TimeSpan.Parse("11:50"))
                                                                 .Build();

            Settings = new Common.Config.Agenda.AgendaConfig
            {
                DefaultLength = 2,
                StartTime = TimeSpan.Parse("07:00"),
                EndTime = TimeSpan.Parse("18:00"),
                Interval = 10
            };

            CanSwitch = true;
            // Fixes the culture and choice lists to constant sample values, so the designer does
            // not depend on the machine's settings.
            CultureInfo = new CultureInfo("de-CH");

            OperationChoices = new[] { "Option 1", "Option 2", "Option 3" };
            OperationTargetChoices = new[] { "Option 1", "Option 2", "Option 3" };
            LensChoices = new[] { "Option 1", "Option 2", "Option 3" };
            DrugChoices = new[] { "Option 1", "Option 2" };
            AllergyChoices = new[] { "Option 1", "Option 2", "Option 3" };
        }
    }
}
