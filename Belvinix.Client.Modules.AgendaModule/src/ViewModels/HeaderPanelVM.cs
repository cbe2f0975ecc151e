/*
 * Shows one patient's undone appointments, appointment reminders and operations as a single
 * date-ordered list. Refresh reads the selected patient id and starts three independent async
 * loads. Each load clears its own loaded flag, stores its list and sets the flag again, and always
 * calls Eval when it finishes. Eval builds Items only once all three flags are set. Items is the
 * full list when ShowAll is true, or a filtered list otherwise. Loads start from the injected
 * constructor, from a patient change, from a change to an appointment already in the list, or from
 * the refresh command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Modules.AgendaModule.Tools.Models;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Events;
using Belvinix.Common.Extensions;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using Microsoft.Practices.Prism.PubSubEvents;
using Ninject;
using TestData;
using Common.Enums;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
	public class HeaderPanelVM : ViewModelBase
	{
		#region Properties

		private IEnumerable<IAppointmentDisplay> _items;
		public IEnumerable<IAppointmentDisplay> Items
		{
			get
			{
				return _items;
			}
			set
			{
				if (_items == value)
					return;

				_items = value;
				OnPropertyChanged("Items");
			}
		}

		private bool _showAll;
		[TriggerMethod("EvalTrigger")]
		public bool ShowAll
		{
			get
			{
				return _showAll;
			}
			set
			{
				if (_showAll == value)
					return;

				_showAll = value;
				OnPropertyChanged("ShowAll");
			}
		}

		private ILanguageService _languageService;
		public ILanguageService LanguageService
		{
			get
			{
				return _languageService;
			}
			set
			{
				if (_languageService == value)
					return;

				_languageService = value;
				OnPropertyChanged("LanguageService");
			}
		}

		private RelayCommand<PatientAppointmentDisplay> _navigateCommand;
		public RelayCommand<PatientAppointmentDisplay> NavigateCommand
		{
			get
			{
				return _navigateCommand;
			}
			set
			{
				if (_navigateCommand == value)
					return;

				_navigateCommand = value;
				OnPropertyChanged("NavigateCommand");
			}
		}

		private RelayCommand _refreshCommand;
		public RelayCommand RefreshCommand
		{
			get
			{
				return _refreshCommand;
			}
			set
			{
				if (_refreshCommand == value)
					return;

				_refreshCommand = value;
				OnPropertyChanged("RefreshCommand");
			}
		}

		#endregion

		#region Constructors

		[Inject]
		public HeaderPanelVM(IAgendaRepository agendaRepository, IPatientRepository patientRepository, IEventAggregator eventAggregator, IAuthService authService)
		{
			_agendaRepository = agendaRepository;
			_patientRepository = patientRepository;
			_authService=authService;
			NavigateCommand = new RelayCommand<PatientAppointmentDisplay>(Navigate);
			RefreshCommand = new RelayCommand(Refresh);

			eventAggregator.GetEvent<SelectedPatientChangedEvent>()
				.Subscribe(OnPatientChanged);
			// A saved appointment that the panel shows reloads the lists as well.
			eventAggregator.GetEvent<AppointmentChangedEvent>()
				.Subscribe(OnAppointmentChanged);
			// LoadData does nothing, so this is the only initial load outside the designer.
			if (!IsInDesignMode)
				Refresh();
		}

		public HeaderPanelVM()
		{
			if (IsInDesignMode)
				GenerateTestData();
		}

		#endregion

		#region Properties, Fields & Services

		#region Fields

		private readonly IAgendaRepository _agendaRepository;
		private readonly IPatientRepository _patientRepository;
		private readonly IAuthService _authService;

		private IEnumerable<PatientAppointmentDisplay> _allAppointments;
		private IEnumerable<AppointmentReminderDisplay> _allReminders;
		private IEnumerable<OpthOperationDisplay> _allOperations;

		private bool _appointmentsLoaded;
		private bool _remindersLoaded;
		private bool _operationsLoaded;

		#endregion

		#endregion

		#region Methods

		
		/// <summary>
		/// ShowAll's attribute names this method, and it re-merges the lists already loaded without
		/// fetching again.
		/// </summary>
		protected void EvalTrigger()
		{
			Eval();
		}

		public override Task LoadData()
		{
			return Task.CompletedTask;

		}

		public void OnPatientChanged(int patientId)
		{
			Refresh();
		}

		public void Refresh()
		{
			// The id is read once, so all three loads ask for the same patient and compare their
			// result against it.
			var patientId = _patientRepository.SelectedPatientId;

			GetAppointments(patientId);
			GetReminders(patientId);
			GetOperations(patientId);

		}

		/// <summary>
		/// As async void, this method cannot be awaited by Refresh, so the three loads may finish
		/// in any order. Errors are handled here rather than by the caller.
		/// </summary>
		public async void GetAppointments(int patientId)
		{
			try
			{
				// When not authenticated, nothing is fetched and the flag keeps its old value, but
				// Eval still runs in finally.
				if (_authService.IsAuthenticated)
				{
					// Cleared before the await, so an Eval started by another load waits for this
					// fresh list instead of merging the old one.
					_appointmentsLoaded = false;

					var result = (await _agendaRepository.GetUndoneAppointmentsForPatient(patientId)).Select(a => new PatientAppointmentDisplay(a));
					// Drops a result that arrives after the selection moved. For example, a load
					// for patient 7 finishes after patient 9 was selected: the flag stays false,
					// so Eval does not overwrite Items with patient 7's data.
					if (patientId != _patientRepository.SelectedPatientId)
						return;
					_allAppointments = result.ToList();

					_appointmentsLoaded = true;


				}
			}
			catch (Exception ex)
			{
				// After a failure the flag stays false, so Items keeps its previous contents.
				ChildWindowService.ShowLoadingErrorWindow(ex);
			}
			finally
			{
				Eval();
			}
		}

		public void OnAppointmentChanged(int id)
		{
			// Reloads all three lists only when the changed id belongs to an appointment currently
			// loaded.
			if (_allAppointments.Any(a=>a.Id==id))
				Refresh();
		}

		

		public async void GetReminders(int patientId)
		{
			try
			{
				if (_authService.IsAuthenticated)
				{
					_remindersLoaded = false;
					var result = await _agendaRepository.GetAppointmentRemindersForPatient(patientId);
					if (patientId != _patientRepository.SelectedPatientId)
						return;
					_allReminders = result.Select(ar => new AppointmentReminderDisplay(ar));

					_remindersLoaded = true;
				}
			}
			catch (Exception ex)
			{
				ChildWindowService.ShowLoadingErrorWindow(ex);
			}
			finally
			{
				Eval();
			}
        }

		public async void GetOperations(int patientId)
		{
			
			try
			{
				if (_authService.IsAuthenticated)
				{
					_operationsLoaded = false;
					var result = (await _agendaRepository.GetOperationsForPatient(patientId)).Select(o => new OpthOperationDisplay(o));
					if (patientId != _patientRepository.SelectedPatientId)
						return;
					_allOperations = result.ToList();

					_operationsLoaded = true;

				}
			}
			catch (Exception ex)
			{
				ChildWindowService.ShowLoadingErrorWindow(ex);

			}
			finally
			{
				Eval();
			}
		}



		public void Eval()
        {
            try
            {
                // Each of the three loads calls this method when it finishes. The first two calls
                // return here, and the last call builds Items.
                if (!_appointmentsLoaded || !_remindersLoaded || !_operationsLoaded)
                    return;
                if (ShowAll)
                {
                    // The cast to the shared interface lets the three display types be united, and
                    // the result is sorted by Date in ascending order.
                    Items = _allAppointments.Cast<IAppointmentDisplay>().Union(_allReminders).Union(_allOperations).OrderBy(x => x.Date).ToList();
                }
                else
                {
                    // The filtered view keeps appointments dated on or after today minus one
                    // calendar month whose Color is below 3, every reminder, and only operations
                    // dated today or later.
                    Items = _allAppointments.Where(x=>x.Date>=DateTime.Today.AddMonths(-1) && x.Color<3).Cast<IAppointmentDisplay>().Union(_allReminders).Union(_allOperations.Where(o=>o.Date >= DateTime.Today)).OrderBy(x => x.Date).ToList();
                }
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex);
            }
		}

		#endregion

		#region Actions

		public void Navigate(PatientAppointmentDisplay appointment)
		{
            // A null parameter is ignored rather than thrown.
            if (appointment == null) return;
			NavigationService.ToAgendaWithAppointment(appointment.Id);
		}

		#endregion

		#region Testdata

		private void GenerateTestData()
		{
			// Design-time sample: five appointments with Color values 0, 0, 1, 1 and 2, each with
			// a generated assistant as staff.
			Items = Builder<PatientAppointment>.CreateListOfSize(5)
				.TheFirst(2).With(x => x.Color = 0)
				.TheNext(2).With(x => x.Color = 1)
				.TheNext(1).With(x => x.Color = 2)
				.All().With(x => x.Staff = Builder<Assistant>.CreateNew().Build())
				.Build().Select(pa => new PatientAppointmentDisplay(pa));

			// Each later assignment unites newly built items with the current Items. The result
			// adds one reminder and then one operation to the appointments.
			Items = Builder<AppointmentReminder>.CreateListOfSize(1).All()
                .With(x => x.User = Builder<Assistant>.CreateNew().Build())
				.Build().Select(ar => new AppointmentReminderDisplay(ar)).Union(Items).ToList();
			Items = Builder<Operation>.CreateListOfSize(1).All()
                .With(x => x.OperationDay = Builder<OperationDay>.CreateNew().Build())
                .With(x => x.OperationDay.Surgeon = Builder<Doctor>.CreateNew().Build())
				.Build().Select(op => new OpthOperationDisplay(op)).Union(Items).Union(Items).ToList(); 
        }

		#endregion


    }
}
