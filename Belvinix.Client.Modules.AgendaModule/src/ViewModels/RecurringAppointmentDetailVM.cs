/*
 * Backs the detail form for a recurring appointment series, in new or edit mode as given by the
 * navigation parameters. LoadData reads the active staff from the cache and picks the mode. It
 * then either loads the stored series with its staff selection from the agenda repository or
 * creates a fresh weekly one, and starts fetching the agenda settings from the server. The six Is*
 * flags act as one radio group over Periodicity, which also decides whether weekday choices are
 * shown. Save copies the chosen periodicity into the entity, validates it, stores it and applies
 * it to the selected staff; Delete asks for confirmation before calling the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Config;
using Belvinix.Common.Config.Agenda;
using Belvinix.Common.Extensions;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Tools;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
    /// <summary>
    /// Every property setter raises its change notification only when the value actually differs,
    /// so re-assigning the same value leaves bindings untouched.
    /// </summary>
    public class RecurringAppointmentDetailVM : ViewModelBase
    {
        #region Fields

        private IRecurringAppointment _recurringAppointment;
        private IEnumerable<IStaff> _allStaffMembers;
        /// <summary>
        /// The selected recurrence kind. It is copied into RecurringAppointment.Periodicity only on
        /// Save, so the entity keeps its stored value while the user switches options.
        /// </summary>
        private PeriodicityType _periodicity;
        /// <summary>
        /// The agenda window and slot interval in minutes: constructor defaults at first, then
        /// replaced by the server config in GetGlobalSettings.
        /// </summary>
        private TimeSpan _agendaStartTime;
        private TimeSpan _agendaEndTime;
        private int _agendaInterval;
        private string _name;
        private bool _canDelete;
        private bool _showWeekdays;
        private readonly IAgendaRepository _agendaRepository;
        private readonly ISettingsRepository _settingsRepository;
        private readonly IEntityFactory _entityFactory;
        private readonly ICacheRepository _cacheRepository;
        /// <summary>
        /// Both are read from the navigation parameters in LoadData; _id is read only in Edit mode
        /// and stays null otherwise.
        /// </summary>
        private FormModeType _formMode;
        private int? _id;

        #endregion
        #region Properties

        public IRecurringAppointment RecurringAppointment
        {
            get { return _recurringAppointment; }
            set
            {
                if (_recurringAppointment != value)
                {
                    _recurringAppointment = value;
                    OnPropertyChanged("RecurringAppointment");
                }
            }
        }

        public IEnumerable<IStaff> AllStaffMembers
        {
            get { return _allStaffMembers; }
            set
            {
                if (_allStaffMembers != value)
                {
                    _allStaffMembers = value;
                    OnPropertyChanged("AllStaffMembers");
                }
            }
        }

        public PeriodicityType Periodicity
        {
            get { return _periodicity; }
            set
            {
                // Besides Periodicity, every Is* flag is raised too, since each flag is computed
                // from this value and one change turns one flag off and another on.
                if (!ReferenceEquals(_periodicity, value))
                {
                    _periodicity = value;
                    OnPropertyChanged("IsOnce");
                    OnPropertyChanged("IsWeekly");
                    OnPropertyChanged("IsBiweekly");
                    OnPropertyChanged("IsDaily");
                    OnPropertyChanged("IsMonthly");
                    OnPropertyChanged("IsYearly");
                    OnPropertyChanged("Periodicity");
                }
            }
        }

        public TimeSpan AgendaStartTime
        {
            get { return _agendaStartTime; }
            set
            {
                if (_agendaStartTime != value)
                {
                    _agendaStartTime = value;
                    OnPropertyChanged("AgendaStartTime");
                }
            }
        }

        public TimeSpan AgendaEndTime
        {
            get { return _agendaEndTime; }
            set
            {
                if (_agendaEndTime != value)
                {
                    _agendaEndTime = value;
                    OnPropertyChanged("AgendaEndTime");
                }
            }
        }

        public int AgendaInterval
        {
            get { return _agendaInterval; }
            set
            {
                if (_agendaInterval != value)
                {
                    _agendaInterval = value;
                    OnPropertyChanged("AgendaInterval");
                }
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public bool CanDelete
        {
            get { return _canDelete; }
            set
            {
                if (_canDelete != value)
                {
                    _canDelete = value;
                    OnPropertyChanged("CanDelete");
                }
            }
        }

        /// <summary>
        /// Set by the Is* setters: true only when Weekly or Biweekly is chosen.
        /// </summary>
        public bool ShowWeekdays
        {
            get { return _showWeekdays; }
            set
            {
                if (_showWeekdays != value)
                {
                    _showWeekdays = value;
                    OnPropertyChanged("ShowWeekdays");
                }
            }
        }

        /// <summary>
        /// Setting true selects Once and hides the weekdays. Setting false leaves Periodicity
        /// untouched and only re-raises the flag, so unchecking an option never leaves no option
        /// chosen; only checking another one moves Periodicity. The other five flags follow the
        /// same pattern.
        /// </summary>
        public bool IsOnce
        {
            get { return Periodicity == PeriodicityType.Once; }
            set
            {
                if (IsOnce != value)
                {
                    if (value)
                    {
                        Periodicity = PeriodicityType.Once;
                        OnPropertyChanged(() => IsOnce);
                        OnPropertyChanged(() => Periodicity);
                        ShowWeekdays = false;
                    }
                    OnPropertyChanged("IsOnce");
                }
            }
        }

        /// <summary>
        /// Weekly and Biweekly are the only two options that switch the weekday choices on.
        /// </summary>
        public bool IsWeekly
        {
            get { return Periodicity == PeriodicityType.Weekly; }
            set
            {
                if (IsWeekly != value)
                {
                    if (value == true)
                    {
                        Periodicity = PeriodicityType.Weekly;
                        OnPropertyChanged(() => IsWeekly);
                        OnPropertyChanged(() => Periodicity);
                        ShowWeekdays = true;
                    }
                    OnPropertyChanged("IsWeekly");
                }
            }
        }

        public bool IsBiweekly
        {
            get { return Periodicity == PeriodicityType.Biweekly; }
            set
            {
                if (IsBiweekly != value)
                {
                    if (value == true)
                    {
                        Periodicity = PeriodicityType.Biweekly;
                        OnPropertyChanged(() => IsBiweekly);
                        OnPropertyChanged(() => Periodicity);
                        ShowWeekdays = true;
                    }
                    OnPropertyChanged("IsBiweekly");
                }
            }
        }

        public bool IsDaily
        {
            get { return Periodicity == PeriodicityType.Daily; }
            set
            {
                if (IsDaily != value)
                {
                    if (value == true)
                    {
                        Periodicity = PeriodicityType.Daily;
                        OnPropertyChanged(() => IsDaily);
                        OnPropertyChanged(() => Periodicity);
                        ShowWeekdays = false;
                    }
                    OnPropertyChanged("IsDaily");
                }
            }
        }

        public bool IsMonthly
        {
            get { return Periodicity == PeriodicityType.Monthly; }
            set
            {
                if (IsMonthly != value)
                {
                    if (value == true)
                    {
                        Periodicity = PeriodicityType.Monthly;
                        OnPropertyChanged(() => IsMonthly);
                        OnPropertyChanged(() => Periodicity);
                        ShowWeekdays = false;
                    }
                    OnPropertyChanged("IsMonthly");
                }
            }
        }

        public bool IsYearly
        {
            get { return Periodicity == PeriodicityType.Yearly; }
            set
            {
                if (IsYearly != value)
                {
                    if (value == true)
                    {
                        Periodicity = PeriodicityType.Yearly;
                        OnPropertyChanged(() => IsYearly);
                        OnPropertyChanged(() => Periodicity);
                        ShowWeekdays = false;
                    }
                    OnPropertyChanged("IsYearly");
                }
            }
        }

        #endregion
        #region Commands

        private RelayCommand _saveCommand;
        public RelayCommand SaveCommand
        {
            get { return _saveCommand; }
            set
            {
                if (_saveCommand != value)
                {
                    _saveCommand = value;
                    OnPropertyChanged("SaveCommand");
                }
            }
        }

        private RelayCommand _deleteCommand;
        public RelayCommand DeleteCommand
        {
            get { return _deleteCommand; }
            set
            {
                if (_deleteCommand != value)
                {
                    _deleteCommand = value;
                    OnPropertyChanged("DeleteCommand");
                }
            }
        }

        #endregion

        /// <summary>
        /// Ninject uses this constructor. The agenda window starts as 08:00 to 19:00 with interval
        /// 1 until GetGlobalSettings replaces it with the server's values.
        /// </summary>
        [Inject]
        public RecurringAppointmentDetailVM(IEntityFactory entityFactory, IAgendaRepository agendaRepository, INavigationService navigationService, ISettingsRepository settingsRepository, ICacheRepository cacheRepository)
            : base()
        {
            _entityFactory = entityFactory;
            _agendaRepository = agendaRepository;
            _settingsRepository = settingsRepository;
            _cacheRepository = cacheRepository;     //To get all users;
            NavigationService = navigationService;

            AgendaStartTime = TimeSpan.Parse("08:00");
            AgendaEndTime = TimeSpan.Parse("19:00");
            AgendaInterval = 1;

            SaveCommand = new RelayCommand(Save);
            DeleteCommand = new RelayCommand(Delete);
        }

        /// <summary>
        /// Builds the view model with no repositories, navigation service or commands; only
        /// GenerateTestData runs.
        /// </summary>
        public RecurringAppointmentDetailVM()
        {
            GenerateTestData();
        }

        private void GenerateTestData()
        {
        }

        /// <summary>
        /// The order matters. Staff are loaded before EditRecurringAppointment, because it marks
        /// selected staff inside AllStaffMembers. Periodicity starts as Weekly, with its weekdays
        /// shown, so a load that fails or skips both branches still shows a valid option.
        /// </summary>
        public override async Task LoadData()
        {
            AllStaffMembers = _cacheRepository.AllUsers.OfType<IStaff>().Where(x => !x.IsInactive).ToList();
            // The cached staff objects carry the week view's selection too; the series starts
            // with none of it, so only its own staff are marked below.
            foreach (var staff in AllStaffMembers)
                staff.IsSelected = false;
            // The Mode parameter is unboxed straight into FormModeType, so whoever navigates here
            // has to supply it.
            _formMode = (FormModeType)NavigationContext.Parameters[NavigationParameterNames.Mode];
            if (_formMode == FormModeType.Edit)
                _id = (int?)NavigationContext.Parameters[NavigationParameterNames.Id];

            IsWeekly = true;

            // Edit without an id, or any mode other than Edit and New, skips both branches: no
            // entity is loaded or created and CanDelete keeps its previous value.
            if (_formMode == FormModeType.Edit && _id.HasValue)
            {
                CanDelete = true;
                await EditRecurringAppointment(_id.Value);
            }
            else if (_formMode == FormModeType.New)
            {
                CanDelete = false;
                NewRecurringAppointment();
            }

            // Async void and not awaited, so Refresh runs and LoadData returns before the server
            // answers; the agenda times change whenever the settings arrive.
            GetGlobalSettings();

            // Rebuilds AllStaffMembers from the cache and clears IsBusy again.
            Refresh();
        }

        /// <summary>
        /// Replaces the agenda window with the server config. For a new series it also resets the
        /// appointment times: start at the agenda start, end DefaultLength intervals later.
        /// Example: start 08:00, DefaultLength 4, Interval 15 gives 4 × 15 = 60 minutes, so 08:00
        /// to 09:00. An edited series keeps its stored times.
        /// </summary>
        private async void GetGlobalSettings()
        {
            //Get the agenda settings
            try
            {
                var settings = await _settingsRepository.GetServerConfig();
                var agendaSettings = settings.AgendaConfig;

                AgendaStartTime = agendaSettings.StartTime;
                AgendaEndTime = agendaSettings.EndTime;
                AgendaInterval = agendaSettings.Interval;

                //Default appointment start end end times here, since we have to wait for the server.
                if (RecurringAppointment != null && _formMode == FormModeType.New)
                {
                    RecurringAppointment.StartTime = AgendaStartTime;
                    RecurringAppointment.EndTime =
                        AgendaStartTime.Add(new TimeSpan(0, agendaSettings.DefaultLength * AgendaInterval, 0));
                }
            }
            catch (Exception exc)
            {
                // A failed config fetch shows the loading error and keeps the current times;
                // IsBusy is cleared either way.
                ChildWindowService.ShowLoadingErrorWindow(exc);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Creates a blank series from today to one year ahead, 09:00 to 10:00, weekly. The times
        /// are placeholders until GetGlobalSettings overwrites them with server-based ones.
        /// </summary>
        private void NewRecurringAppointment()
        {
            RecurringAppointment = _entityFactory.Create<IRecurringAppointment>();
            RecurringAppointment.StartTime = TimeSpan.Parse("09:00");
            RecurringAppointment.EndTime = TimeSpan.Parse("10:00");
            RecurringAppointment.StartDate = DateTime.Today;
            RecurringAppointment.EndDate = DateTime.Today.AddYears(1);
            // The entity stores the raw Value while the view model holds the PeriodicityType; Save
            // and ApplyAppointmentToBooleans convert between the two.
            RecurringAppointment.Periodicity = PeriodicityType.Weekly.Value;
            IsWeekly = true;
        }

        /// <summary>
        /// Loads the series and marks its staff inside AllStaffMembers, which must already be
        /// filled. Any failure shows the loading error and leaves the form with whatever was
        /// applied so far.
        /// </summary>
        private async Task EditRecurringAppointment(int id)
        {
            try
            {
                var appointment = await _agendaRepository.GetRecurringAppointmentForEdit(id);
                ApplyAppointmentToBooleans(appointment);
                IEnumerable<int> selectedStaffIds = await _agendaRepository.GetStaffMembersForRecurringAppointment(id);
                foreach (var staffId in selectedStaffIds)
                {
                    // Single requires each id to match exactly one active staff member. Otherwise
                    // it throws, the catch shows the loading error, and the remaining ids stay
                    // unmarked.
                    AllStaffMembers.Single(st => st.Id == staffId).IsSelected = true;
                }
            }
            catch (Exception exc)
            {
                ChildWindowService.ShowLoadingErrorWindow(exc);
            }
            finally
            {
                IsBusy = false;
            }
            
        }

        /// <summary>
        /// Each flag is set from the stored value. False assignments don't move Periodicity, and
        /// the one true assignment selects the match. Example: a stored Daily value sets IsOnce
        /// false (no change) and IsDaily true (Periodicity becomes Daily, weekdays hidden);
        /// IsWeekly = false then only re-raises the flag. A value matching none of the six leaves
        /// the Weekly default from LoadData.
        /// </summary>
        private void ApplyAppointmentToBooleans(IRecurringAppointment appointment)
        {
            IsOnce = appointment.Periodicity == PeriodicityType.Once.Value;
            IsDaily = appointment.Periodicity == PeriodicityType.Daily.Value;
            IsWeekly = appointment.Periodicity == PeriodicityType.Weekly.Value;
            IsBiweekly = appointment.Periodicity == PeriodicityType.Biweekly.Value;
            IsMonthly = appointment.Periodicity == PeriodicityType.Monthly.Value;
            IsYearly = appointment.Periodicity == PeriodicityType.Yearly.Value;
            // Assigned last, after the flags, so the bound appointment appears together with its
            // matching option.
            RecurringAppointment = appointment;
        }

        /// <summary>
        /// Reloads the active staff list from the cache; a failure shows the loading error and the
        /// previous list stays.
        /// </summary>
        public void Refresh()
        {
            IsBusy = true;
            try
            {
                AllStaffMembers = _cacheRepository.AllUsers.OfType<IStaff>().Where(x => !x.IsInactive).ToList();
            }
            catch (Exception exc)
            {
                ChildWindowService.ShowLoadingErrorWindow(exc);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Async void, so callers can't await it; every error ends in the catch, which shows the
        /// saving error window.
        /// </summary>
        public async void Save()
        {
            try
            {
                IsBusy = true;

                // The only place the chosen option reaches the entity, done before validation so
                // Validate sees the current choice.
                RecurringAppointment.Periodicity = Periodicity.Value;

                // Staff ids are gathered from the IsSelected marks on AllStaffMembers; an empty
                // selection gives an empty array.
                int[] ids = AllStaffMembers.Where(s => s.IsSelected).Select(s => s.Id).ToArray();

                if (RecurringAppointment.Validate(ChildWindowService))
                {
                    // Only a new series is added to the repository; in Edit mode the series loaded
                    // by GetRecurringAppointmentForEdit is saved as it is.
                    if (_formMode == FormModeType.New)
                        _agendaRepository.Add(RecurringAppointment);

                    // The series is saved first and only then handed to ApplyRecurringAppointment
                    // with the staff ids. Navigation happens only when both succeed, landing on
                    // the series' start date.
                    await _agendaRepository.Save();
                    await _agendaRepository.ApplyRecurringAppointment(RecurringAppointment, ids);
                    NavigationService.ToAgenda(RecurringAppointment.StartDate);
                }
                else
                {
                    // Validation failure keeps the user on the form with all edits intact; nothing
                    // is sent to the repository.
                    ChildWindowService.ShowGenericValidationError();
                }
            }
            catch (Exception exc)
            {
                ChildWindowService.ShowSavingErrorWindow(exc);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Deletes the series and its children after a yes/no prompt, then opens the agenda at the
        /// current time. CanDelete is true only in Edit mode, where RecurringAppointment was loaded
        /// by id.
        /// </summary>
        public async void Delete()
        {
            try
            {
                // The dialog's bool result: true goes ahead, false leaves the form open with
                // nothing deleted.
                var result = await ChildWindowService.ShowYesNoWindowAsync(Strings.ReallyDelete, Strings.ChangesRejected);
                
                if (result)
                {
                    // IsBusy is raised only after confirmation, so the form doesn't look busy
                    // while the dialog is open.
                    IsBusy = true;
                    await _agendaRepository.DeleteRecurringAppointmentWithChildren(RecurringAppointment.Id);
                    NavigationService.ToAgenda(DateTime.Now);
                };
            }
            catch (Exception exc)
            {
                ChildWindowService.ShowSavingErrorWindow(exc);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
