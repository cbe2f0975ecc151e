/*
 * Backs a panel that lists appointment reminders that are not yet done, with a picker of staff
 * tokens to narrow the list. LoadData and TickReminder both go through Refresh, which rebuilds the
 * active staff token list, resets the picker to its placeholder entry, and then loads the
 * authenticated user's undone reminders sorted by date. Filter reads the picker and the active
 * token list to build a repository filter and replaces AllItems with the results. Text edits are
 * saved per reminder as they happen. The navigation-only constructor fills sample data in design
 * mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Enums;
using Common.Extensions;
using FizzWare.NBuilder;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using Ninject;
using TestData.Builders;
using System.Threading.Tasks;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
	public class HomeReminderPanelVM : ViewModelBase
	{
		private IEnumerable<IAppointmentReminder> _allItems;
		private IEnumerable<string> _tokens;
		private string _selectedUserToken;
		private readonly IAgendaRepository _agendaRepository;
		private readonly IUserRepository _userRepository;
		private readonly IAuthService _authService;
		private readonly IPatientRepository _patientRepository;
		private readonly IEntityFactory _entityFactory;
		private readonly ICacheRepository _cacheRepository;
		private GalaSoft.MvvmLight.Command.RelayCommand<IAppointmentReminder> _tickReminderCommand;
		private GalaSoft.MvvmLight.Command.RelayCommand _newReminderCommand;
		private GalaSoft.MvvmLight.Command.RelayCommand<IAppointmentReminder> _selectPatientCommand;
		private GalaSoft.MvvmLight.Command.RelayCommand<IAppointmentReminder> _textChangedCommand;
		private GalaSoft.MvvmLight.Command.RelayCommand _filterCommand;
		/// <summary>
		/// Active staff tokens without the placeholder entry, filled by GetAllStaffMembers; Filter
		/// enumerates this list, so GetAllStaffMembers must have run before Filter is called.
		/// </summary>
		private IEnumerable<string> _activeStaffMemberTokens;

		public IEnumerable<IAppointmentReminder> AllItems
		{
			get { return _allItems; }
			set
			{
				// Reference comparison, so assigning a new sequence with the same contents still
				// raises the change notification.
				if (_allItems == value)
					return;
				_allItems = value;
				OnPropertyChanged("AllItems");
			}
		}

		public IEnumerable<string> Tokens
		{
			get { return _tokens; }
			set
			{
				if (_tokens == value)
					return;
				_tokens = value;
				OnPropertyChanged("Tokens");
			}
		}

		public string SelectedUserToken
		{
			get { return _selectedUserToken; }
			set
			{
				// Ordinal comparison, so tokens that differ only in letter case count as a change.
				if (string.Equals(_selectedUserToken, value, StringComparison.Ordinal))
					return;
				_selectedUserToken = value;
				OnPropertyChanged("SelectedUserToken");
			}
		}

		public GalaSoft.MvvmLight.Command.RelayCommand<IAppointmentReminder> TickReminderCommand
		{
			get { return _tickReminderCommand; }
			set
			{
				if (_tickReminderCommand == value)
					return;
				_tickReminderCommand = value;
				OnPropertyChanged("TickReminderCommand");
			}
		}

		public GalaSoft.MvvmLight.Command.RelayCommand NewReminderCommand
		{
			get { return _newReminderCommand; }
			set
			{
				if (_newReminderCommand == value)
					return;
				_newReminderCommand = value;
				OnPropertyChanged("NewReminderCommand");
			}
		}

		public GalaSoft.MvvmLight.Command.RelayCommand<IAppointmentReminder> SelectPatientCommand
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

		public GalaSoft.MvvmLight.Command.RelayCommand<IAppointmentReminder> TextChangedCommand
		{
			get { return _textChangedCommand; }
			set
			{
				if (_textChangedCommand == value)
					return;
				_textChangedCommand = value;
				OnPropertyChanged("TextChangedCommand");
			}
		}

		public GalaSoft.MvvmLight.Command.RelayCommand FilterCommand
		{
			get { return _filterCommand; }
			set
			{
				if (_filterCommand == value)
					return;
				_filterCommand = value;
				OnPropertyChanged("FilterCommand");
			}
		}

		/// <summary>
		/// Ninject uses this constructor because of the Inject attribute; the commands are bound to
		/// the private handlers below before the home panel events are registered.
		/// </summary>
		[Inject]
		public HomeReminderPanelVM(ICacheRepository cacheRepository, IEntityFactory entityFactory, 
			IPatientRepository patientRepository, IAuthService authService, IUserRepository userRepository, IAgendaRepository agendaRepository)
		{
			_cacheRepository = cacheRepository;
			_entityFactory = entityFactory;
			_patientRepository = patientRepository;
			_authService = authService;
			_userRepository = userRepository;
			_agendaRepository = agendaRepository;

            NewReminderCommand = new GalaSoft.MvvmLight.Command.RelayCommand(NewReminder);
            TickReminderCommand = new GalaSoft.MvvmLight.Command.RelayCommand<IAppointmentReminder>(TickReminder);
            SelectPatientCommand = new GalaSoft.MvvmLight.Command.RelayCommand<IAppointmentReminder>(SelectPatient);
            TextChangedCommand = new GalaSoft.MvvmLight.Command.RelayCommand<IAppointmentReminder>(TextChanged);
            FilterCommand = new GalaSoft.MvvmLight.Command.RelayCommand(Filter);

		    RegisterHomePanelEvents();
		}

		/// <summary>
		/// Only NavigationService is set here and every repository field stays null, so only
		/// design-time data and NewReminder can work with an instance built this way.
		/// </summary>
		public HomeReminderPanelVM(INavigationService navigationService)
		{
			NavigationService = navigationService;

			if (IsInDesignMode)
				GenerateTestData();
		}


		/// <summary>
		/// IsBusy is cleared in finally, so the busy state ends even when Refresh throws; any
		/// failure is shown in a loading error window instead of reaching the caller.
		/// </summary>
		public override async Task LoadData()
		{
			try
			{
				IsBusy = true;

				await Refresh();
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
        /// Reminders are always loaded for the authenticated user, whatever token is selected, and
        /// rebuilding the staff list first puts the picker back on its placeholder each time.
        /// </summary>
        private async Task Refresh()
		{
			int staffId = _authService.AuthenticatedUser.Id;

			GetAllStaffMembers();
			await GetReminders(staffId);
		}

		/// <summary>
		/// This is an async void command handler, so every exception has to be caught here because
		/// no caller can observe it.
		/// </summary>
		private async void Filter()
		{ 
		    try
		    {
		        IsBusy = true;

		        var filter = _entityFactory.CreateAppointmentReminderFilter();
		        filter.UserToken = SelectedUserToken;
                // The placeholder and any inactive token are not in the active list, so they send
                // a null UserToken. For example, with active tokens AB and CD, selecting CD keeps
                // CD, while selecting the placeholder sends null.
                if (_activeStaffMemberTokens.All(s => s != filter.UserToken))
                    filter.UserToken = null;

                // Only undone reminders are requested, which matches what the initial load shows.
                filter.IsDone = false;

                var results = await _agendaRepository.GetFilteredAppointmentReminders(filter);
                // ToList materializes the sorted results once, so the bound view does not re-run
                // the sort.
                AllItems = results.OrderBy(r => r.Date).ToList();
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

	    private async Task GetReminders(int userId)
		{
			var reminders = await _agendaRepository.GetUndoneRemindersForUser(userId);
			// The query is left deferred, so it is re-sorted on every enumeration; reminders on
			// the same date are ordered by their user's token.
			AllItems = reminders.OrderBy(x => x.Date).ThenBy(ar => ar.User.Token);
		}

		public void GetAllStaffMembers()
		{
			// Inactive users are dropped, and the remaining tokens are sorted before projection,
			// so the picker lists them in token order.
			_activeStaffMemberTokens = _cacheRepository.AllUsers.Where(s => s.IsInactive == false).OrderBy(s => s.Token)
				.Select(s => s.Token).ToList();

			// A copy is taken so that the placeholder inserted at index 0 never enters
			// _activeStaffMemberTokens, which Filter uses to recognize real tokens.
			var tokens = _activeStaffMemberTokens.ToList();
			tokens.Insert(0, "--- {0} ---".F(Strings.SelectUser));

			Tokens = tokens;
			SelectedUserToken = Tokens.First();
		}

		#region [NewReminderCommand]
		private void NewReminder()
		{
			NavigationService.ToNewReminder();
		}
		#endregion

		#region [SelectPatientCommand]
		private void SelectPatient(IAppointmentReminder reminder)
		{
			// A null reminder or a PatientId of 0 leaves the repository's current patient
			// selection unchanged.
			if (reminder != null && reminder.PatientId != 0)
				_patientRepository.SelectedPatientId = reminder.PatientId;
		}
		#endregion

		#region [TickReminderCommand]
		private async void TickReminder(IAppointmentReminder reminder)
		{
            try
            {
                // Nothing is changed when the user answers no; on yes, the reminder is marked done
                // and the whole panel is reloaded, so it drops out of the undone list.
                if (await ChildWindowService.ShowYesNoWindowAsync(Strings.TickReminderWarning, Strings.TickReminderWarningMessage))
                {
                    await _agendaRepository.TickAppointmentReminder(reminder.Id);

                    await Refresh();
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
		#endregion

        #region TextChangedCommand
	    private void TextChanged(IAppointmentReminder reminder)
	    {
            try
            {
                // Only reminders flagged as changed are written, which avoids a save for every
                // text notification; failures are reported as saving errors rather than loading
                // errors.
                if (reminder != null && reminder.IsChanged)
                    _agendaRepository.SetReminderText(reminder.Id, reminder.Text);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex);
            }
	    }
	    #endregion

		#region [GenerateDesignTimeData]
		/// <summary>
		/// Builds design-time data: five doctors whose tokens follow the placeholder entry, and ten
		/// reminders, each with a newly built patient and the first doctor as its user.
		/// </summary>
		private void GenerateTestData()
		{
			List<Doctor> doctors = new DoctorBuilder().Get(5).ToList();

			List<string> tokens = doctors.Select(d => d.Token).ToList();
			tokens.Insert(0, "--- {0} ---".F(Strings.SelectUser));
			Tokens = tokens;

			AllItems = Builder<AppointmentReminder>
				.CreateListOfSize(10)
				.All()
				.With(r => r.Patient = Builder<Patient>.CreateNew().Build())
				.All()
				.With(r =>
				{
				    r.User = doctors.First();

				    return r.User;
				}).Build();

			SelectedUserToken = Tokens.First();
		}

		#endregion
	}
}
