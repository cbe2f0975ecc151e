using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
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
    /// appointment dialog.
    /// </summary>
    public class AgendaMainVM : ViewModelBase
    {
        private DateTime _selectedDate;
        private IAgendaSummary _summary;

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

        public RelayCommand<IAgendaDaySummary> NewAppointmentCommand { get; private set; }

        public RelayCommand<IAgendaAppointmentSummary> EditAppointmentCommand { get; private set; }

        public RelayCommand<IAgendaAppointmentSummary> EditRecurringAppointmentCommand { get; private set; }

        [Inject]
        public AgendaMainVM(IAgendaRepository agendaRepository, ICacheRepository cacheRepository,
            IAgendaChildWindowService agendaChildWindowService, ILanguageService languageService)
        {
            _agendaRepository = agendaRepository;
            _cacheRepository = cacheRepository;
            _agendaChildWindowService = agendaChildWindowService;
            _languageService = languageService;

            NewAppointmentCommand = new RelayCommand<IAgendaDaySummary>(NewAppointment);
            EditAppointmentCommand = new RelayCommand<IAgendaAppointmentSummary>(EditAppointment);
            EditRecurringAppointmentCommand = new RelayCommand<IAgendaAppointmentSummary>(
                a => NavigationService.ToEditRecurring(a.RecurringAppointmentId));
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

        private async void Refresh()
        {
            try
            {
                IsBusy = true;
                // The date is remembered for the next visit without a date.
                _cacheRepository.AgendaLastSelectedDate = SelectedDate;
                Summary = await _agendaRepository.GetAgendaSummary(SelectedDate,
                    _cacheRepository.AgendaStaffMemberSelection, _languageService.CurrentLanguageStringIso);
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

        private async void NewAppointment(IAgendaDaySummary day)
        {
            // The dialog starts the appointment at the beginning of the agenda; its times can be
            // changed there.
            await _agendaChildWindowService.NewAppointment(day.StaffId, day.Date, Summary.StartTime);
            Refresh();
        }

        private async void EditAppointment(IAgendaAppointmentSummary appointment)
        {
            await _agendaChildWindowService.EditAppointment(appointment.Id);
            Refresh();
        }
    }
}
