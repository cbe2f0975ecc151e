/*
 * The dialog must run LoadData before Save, since Save reads Reminder and LoadData is what sets
 * it. In Edit mode LoadData fetches the reminder by id; otherwise it creates one with defaults.
 * Save adds the reminder to the repository only in New mode, since an edited reminder came from
 * that same repository, and then saves. Cancel calls the repository's Cancel and closes with
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
    /// <summary>
    /// Dialog model for one appointment reminder. A new reminder is due today, for the signed-in
    /// user and the selected patient; the dialog closes with true once the reminder is saved.
    /// </summary>
    public class AppointmentReminderDetailVM : ViewModelBase
    {
        private IAppointmentReminder _reminder;
        private IEnumerable<IUser> _users;

        private readonly FormModeType _formMode;
        /// <summary>
        /// Read only in Edit mode, where it must have a value, because LoadData uses _id.Value.
        /// </summary>
        private readonly int? _id;
        private readonly IAgendaRepository _agendaRepository;
        private readonly IEntityFactory _entityFactory;
        private readonly ICacheRepository _cacheRepository;
        private readonly IPatientRepository _patientRepository;
        private readonly IAuthService _authService;

        public IAppointmentReminder Reminder
        {
            get { return _reminder; }
            set
            {
                if (_reminder == value)
                    return;
                _reminder = value;
                OnPropertyChanged("Reminder");
            }
        }

        public IEnumerable<IUser> Users
        {
            get { return _users; }
            set
            {
                if (_users == value)
                    return;
                _users = value;
                OnPropertyChanged("Users");
            }
        }

        public RelayCommand SaveCommand { get; private set; }

        public RelayCommand CancelCommand { get; private set; }

        public AppointmentReminderDetailVM(FormModeType mode, int? id, IAgendaRepository agendaRepository,
            IEntityFactory entityFactory, ICacheRepository cacheRepository, IPatientRepository patientRepository,
            IAuthService authService)
        {
            _formMode = mode;
            _id = id;
            _agendaRepository = agendaRepository;
            _entityFactory = entityFactory;
            _cacheRepository = cacheRepository;
            _patientRepository = patientRepository;
            _authService = authService;

            SaveCommand = new RelayCommand(Save);
            CancelCommand = new RelayCommand(Cancel);
        }

        public override async Task LoadData()
        {
            try
            {
                // Active users, ordered by Token, are set before the mode branch so that both
                // modes get the list.
                Users = _cacheRepository.AllUsers.Where(u => !u.IsInactive).OrderBy(u => u.Token).ToList();
                if (_formMode == FormModeType.Edit)
                {
                    // The early return keeps the stored reminder from being overwritten by the
                    // new-reminder defaults below.
                    Reminder = await _agendaRepository.Get<IAppointmentReminder>(_id.Value);
                    return;
                }

                var reminder = _entityFactory.Create<IAppointmentReminder>();
                reminder.Date = DateTime.Today;
                reminder.UserId = _authService.AuthenticatedUser.Id;
                reminder.PatientId = _patientRepository.SelectedPatientId;
                Reminder = reminder;
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex);
            }
        }

        private async void Save()
        {
            try
            {
                // When validation fails, the generic error shows and the dialog stays open with
                // its input kept.
                if (!Reminder.Validate(ChildWindowService))
                {
                    ChildWindowService.ShowGenericValidationError();
                    return;
                }

                // An edited reminder was fetched through this repository, so it is only saved
                // here; a new one has to be added first.
                if (_formMode == FormModeType.New)
                    _agendaRepository.Add(Reminder);
                await _agendaRepository.Save();
                // Reached only after a successful save; a failed save shows the error and leaves
                // the dialog open.
                OnCloseRequested(true);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex);
            }
        }

        private void Cancel()
        {
            // The repository's Cancel runs on this path only, before the dialog closes with false.
            _agendaRepository.Cancel();
            OnCloseRequested(false);
        }
    }
}
