/*
 * Keeps a list of appointment reminders in step with the repository. LoadData resets the filter
 * and fetches all future reminders, while the filter command fetches only the reminders that match
 * the current Filter. Both fetches go through Load, which sets IsBusy around the await and shows a
 * loading error window if the query throws. Creating or editing waits for the reminder dialog and
 * then calls LoadData. Deleting asks a yes/no question, removes the reminder, saves and then calls
 * LoadData. After any change the filter is therefore reset and the full future list shows again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
    /// <summary>
    /// All future appointment reminders, narrowed by a filter; reminders are created and edited in
    /// the reminder dialog and deleted after a confirmation.
    /// </summary>
    public class AppointmentReminderOverviewVM : ViewModelBase
    {
        private IEnumerable<IAppointmentReminder> _reminders;
        private IAppointmentReminderFilter _filter;

        private readonly IAgendaRepository _agendaRepository;
        private readonly IEntityFactory _entityFactory;
        private readonly IAgendaChildWindowService _agendaChildWindowService;

        public IEnumerable<IAppointmentReminder> Reminders
        {
            get { return _reminders; }
            set
            {
                if (_reminders == value)
                    return;
                _reminders = value;
                OnPropertyChanged("Reminders");
            }
        }

        public IAppointmentReminderFilter Filter
        {
            get { return _filter; }
            set
            {
                if (_filter == value)
                    return;
                _filter = value;
                OnPropertyChanged("Filter");
            }
        }

        public RelayCommand FilterCommand { get; private set; }

        public RelayCommand NewCommand { get; private set; }

        public RelayCommand<IAppointmentReminder> EditCommand { get; private set; }

        public RelayCommand<IAppointmentReminder> DeleteCommand { get; private set; }

        [Inject]
        public AppointmentReminderOverviewVM(IAgendaRepository agendaRepository, IEntityFactory entityFactory,
            IAgendaChildWindowService agendaChildWindowService)
        {
            _agendaRepository = agendaRepository;
            _entityFactory = entityFactory;
            _agendaChildWindowService = agendaChildWindowService;

            // The lambda reads Filter when the command runs, not when it is built, so the query
            // uses whatever the view has bound into Filter at that moment.
            FilterCommand = new RelayCommand(async () => await Load(() => _agendaRepository.GetFilteredAppointmentReminders(Filter)));
            NewCommand = new RelayCommand(async () => await OpenDetail(FormModeType.New, null));
            // The command needs a non-null reminder, since it reads the Id; only that Id goes to
            // the dialog.
            EditCommand = new RelayCommand<IAppointmentReminder>(async r => await OpenDetail(FormModeType.Edit, r.Id));
            DeleteCommand = new RelayCommand<IAppointmentReminder>(Delete);
        }

        public override Task LoadData()
        {
            // A fresh filter replaces the old one on every load, including the reload after a
            // dialog or a delete, so any filter input is cleared each time.
            Filter = _entityFactory.CreateAppointmentReminderFilter();
            return Load(_agendaRepository.GetAllFutureAppointmentReminders);
        }

        /// <summary>
        /// Takes the query as a delegate so the unfiltered and the filtered fetch share one busy
        /// flag and one error path; if the query fails, Reminders keeps its previous value.
        /// </summary>
        private async Task Load(Func<Task<IEnumerable<IAppointmentReminder>>> query)
        {
            try
            {
                IsBusy = true;
                Reminders = await query();
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex);
            }
            finally
            {
                // Runs after the error window too, so the busy state never stays on.
                IsBusy = false;
            }
        }

        private async Task OpenDetail(FormModeType mode, int? id)
        {
            // The dialog is awaited before the reload, so the list reflects what was saved in it.
            await _agendaChildWindowService.OpenAppointmentReminderDetail(mode, id);
            await LoadData();
        }

        /// <summary>
        /// async void lets this serve directly as the command's action; the whole body sits in the
        /// try, so a failure in the question, the save or the reload ends in the saving error
        /// window.
        /// </summary>
        private async void Delete(IAppointmentReminder reminder)
        {
            try
            {
                // A "no" answer returns before anything is removed or saved.
                if (!await ChildWindowService.ShowYesNoWindowAsync(Strings.DeleteAppointmentReminderWarning,
                        Strings.DeleteAppointmentReminderWarningMessage))
                    return;
                _agendaRepository.Remove(reminder);
                await _agendaRepository.Save();
                // Reloads only once Save has completed, so a failed save skips the reload.
                await LoadData();
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex);
            }
        }
    }
}
