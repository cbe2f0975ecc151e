using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Libs.Controls.AgendaControl;
using Belvinix.Client.Libs.Controls.AgendaControl.DataStructures;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Tools;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
    /// <summary>
    /// The day agenda: the appointments of the staff selected for the agenda on one date. It opens
    /// on the date the navigation asks for, and new or edited appointments go through the
    /// appointment dialog. The agenda control's commands store what is done in a day and reload
    /// it; an appointment kept in the temporary storage (StoredAppointment) stays there while the
    /// date changes.
    /// </summary>
    public class AgendaMainVM : ViewModelBase
    {
        private DateTime _selectedDate;
        private IAgendaSummary _summary;
        private object _storedAppointment;
        private CommandPackage _package;

        private readonly IAgendaRepository _agendaRepository;
        private readonly ICacheRepository _cacheRepository;
        private readonly IAgendaChildWindowService _agendaChildWindowService;
        private readonly ILanguageService _languageService;

        /// <summary>
        /// Setting this property makes Refresh run, which loads the agenda of that date.
        /// </summary>
        [TriggerMethod("Refresh")]
        public DateTime SelectedDate
        {
            get { return _selectedDate; }
            set
            {
                if (_selectedDate == value)
                    return;
                _selectedDate = value;
                OnPropertyChanged("SelectedDate");
            }
        }

        public IAgendaSummary Summary
        {
            get { return _summary; }
            set
            {
                if (_summary == value)
                    return;
                _summary = value;
                OnPropertyChanged("Summary");
            }
        }

        /// <summary>
        /// The BelvinixAppointment in the temporary storage, which the view shows as it is.
        /// </summary>
        public object StoredAppointment
        {
            get { return _storedAppointment; }
            set
            {
                if (_storedAppointment == value)
                    return;
                _storedAppointment = value;
                OnPropertyChanged("StoredAppointment");
            }
        }

        public RelayCommand<NewAppointmentArgs> NewAppointmentCommand { get; private set; }

        public RelayCommand<IAgendaAppointmentSummary> EditAppointmentCommand { get; private set; }

        public RelayCommand<IAgendaAppointmentSummary> EditRecurringAppointmentCommand { get; private set; }

        public RelayCommand<IAgendaAppointmentSummary> PatientInCommand { get; private set; }

        public RelayCommand<IAgendaAppointmentSummary> PatientChangeCommand { get; private set; }

        public RelayCommand<IAgendaAppointmentSummary> PatientOutCommand { get; private set; }

        public RelayCommand<IAgendaAppointmentSummary> PatientResetCommand { get; private set; }

        public RelayCommand<IAgendaAppointmentSummary> PatientSelectCommand { get; private set; }

        public RelayCommand<IAgendaAppointmentSummary> NewPatientCommand { get; private set; }

        public RelayCommand<IAgendaAppointmentSummary> NotifyCommentChangeCommand { get; private set; }

        public RelayCommand<IAgendaAppointmentSummary> NotifyTimeChangeCommand { get; private set; }

        public RelayCommand<IAgendaAppointmentSummary> RequestSaveCommand { get; private set; }

        public RelayCommand<AppointmentData> UpdateAppointmentCommand { get; private set; }

        /// <summary>
        /// The agenda control's command package: the commands above, the drop's copy switch and
        /// the temporary storage. Made when the view first asks for it; PrintAgenda stays unset.
        /// </summary>
        public CommandPackage Package
        {
            get
            {
                return _package ?? (_package = new CommandPackage
                {
                    NewAppointmentCommand = NewAppointmentCommand,
                    EditAppointmentCommand = EditAppointmentCommand,
                    EditRecurringAppointmentCommand = EditRecurringAppointmentCommand,
                    PatientInCommand = PatientInCommand,
                    PatientChangeCommand = PatientChangeCommand,
                    PatientOutCommand = PatientOutCommand,
                    PatientResetCommand = PatientResetCommand,
                    PatientSelectCommand = PatientSelectCommand,
                    NewPatientCommand = NewPatientCommand,
                    NotifyCommentChangeCommand = NotifyCommentChangeCommand,
                    NotifyTimeChangeCommand = NotifyTimeChangeCommand,
                    RequestSaveCommand = RequestSaveCommand,
                    UpdateAppointmentCommand = UpdateAppointmentCommand,
                    DepositAppointment = new RelayCommand<BelvinixAppointment>(a =>
                    {
                        a.IsInTemporaryStorage = true;
                        StoredAppointment = a;
                    }),
                    WithdrawAppointment = new RelayCommand<BelvinixAppointment>(a =>
                    {
                        a.IsInTemporaryStorage = false;
                        StoredAppointment = null;
                    }),
                    IsContainerOccupied = () => StoredAppointment != null
                });
            }
        }

        [Inject]
        public AgendaMainVM(IAgendaRepository agendaRepository, ICacheRepository cacheRepository,
            IAgendaChildWindowService agendaChildWindowService, ILanguageService languageService)
        {
            _agendaRepository = agendaRepository;
            _cacheRepository = cacheRepository;
            _agendaChildWindowService = agendaChildWindowService;
            _languageService = languageService;

            NewAppointmentCommand = new RelayCommand<NewAppointmentArgs>(
                a => Change(() => _agendaChildWindowService.NewAppointment(a.StaffId, SelectedDate, a.Time)));
            EditAppointmentCommand = new RelayCommand<IAgendaAppointmentSummary>(
                a => Change(() => _agendaChildWindowService.EditAppointment(a.Id)));
            EditRecurringAppointmentCommand = new RelayCommand<IAgendaAppointmentSummary>(
                a => NavigationService.ToEditRecurring(a.RecurringAppointmentId));
            // Colours: 0 not arrived, 1 and 2 present, 3 left.
            PatientInCommand = SetColor(a => 1);
            PatientChangeCommand = SetColor(a => a.Color == 1 ? 2 : 1);
            PatientOutCommand = SetColor(a => 3);
            PatientResetCommand = SetColor(a => 0);
            PatientSelectCommand = new RelayCommand<IAgendaAppointmentSummary>(a => NavigationService.ToConsultationMain(a.PatientId));
            NewPatientCommand = new RelayCommand<IAgendaAppointmentSummary>(a => NavigationService.ToNewPatient(a.Id));
            // The comment is stored at each keystroke: the day is not reloaded under the box
            // being typed in.
            NotifyCommentChangeCommand = new RelayCommand<IAgendaAppointmentSummary>(
                a => Change(() => _agendaRepository.SetComment(a.Id, a.Comment), false));
            NotifyTimeChangeCommand = new RelayCommand<IAgendaAppointmentSummary>(
                a => Change(() => _agendaRepository.SetAppointmentTime(a.Id, a.StartTime, a.EndTime)));
            RequestSaveCommand = new RelayCommand<IAgendaAppointmentSummary>(a => Change(() => _agendaRepository.SaveAgendaSummary(a)));
            UpdateAppointmentCommand = new RelayCommand<AppointmentData>(d => Change(() =>
                _agendaRepository.UpdateAppointment(d.Id, d.Date, d.Start, d.End, d.StaffId, _package?.CopyOnDrop == true)));
        }

        /// <summary>
        /// The navigation type picks the date: today, the given date, the date of the given
        /// appointment, or else the date shown last.
        /// </summary>
        public override async Task LoadData()
        {
            try
            {
                var parameters = NavigationContext?.Parameters;
                var type = parameters?[NavigationParameterNames.AgendaNavigationType] as AgendaNavigationType;
                DateTime date;
                if (type == AgendaNavigationType.Today)
                    date = DateTime.Today;
                else if (type == AgendaNavigationType.SpecificDate)
                    date = (DateTime)parameters[NavigationParameterNames.AgendaMainDate];
                else if (type == AgendaNavigationType.ToAppointment)
                    date = (await _agendaRepository.GetAppointmentForEdit((int)parameters[NavigationParameterNames.AgendaMainAppointmentId])).Date;
                else
                    date = _cacheRepository.AgendaLastSelectedDate ?? DateTime.Today;

                // Set through the field so that the same date is loaded again as well.
                _selectedDate = date.Date;
                OnPropertyChanged("SelectedDate");
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex);
            }
        }

        private int _refreshVersion;

        private async void Refresh()
        {
            var version = ++_refreshVersion;
            try
            {
                IsBusy = true;
                // The date is remembered for the next visit without a date.
                _cacheRepository.AgendaLastSelectedDate = SelectedDate;
                var summary = await _agendaRepository.GetAgendaSummary(SelectedDate,
                    _cacheRepository.AgendaStaffMemberSelection, _languageService.CurrentLanguageStringIso);
                // A reload started meanwhile shows its own, newer summary.
                if (version == _refreshVersion)
                    Summary = summary;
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
        /// The appointment control shows the summary's new colour as soon as the command returns.
        /// The command keeps its closure over color alive: RelayCommand holds its action weakly.
        /// </summary>
        private RelayCommand<IAgendaAppointmentSummary> SetColor(Func<IAgendaAppointmentSummary, int> color)
        {
            return new RelayCommand<IAgendaAppointmentSummary>(a =>
            {
                a.Color = color(a);
                Change(() => _agendaRepository.SetAppointmentColor(a.Id, a.Color));
            }, true);
        }

        /// <summary>
        /// Runs a change (a dialog or a store), then reloads the day, also after a failed store,
        /// so that it shows what is stored.
        /// </summary>
        private async void Change(Func<Task> change, bool reload = true)
        {
            try
            {
                await change();
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex);
            }

            if (reload)
                Refresh();
        }
    }
}
