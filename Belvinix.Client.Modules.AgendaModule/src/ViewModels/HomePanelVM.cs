/*
 * Shows the authenticated user's appointments for today. The list is fetched through LoadData or
 * the refresh command, and IsBusy stays set while the fetch runs. One command selects an
 * appointment's patient and opens the consultation screen, and another opens the appointment in
 * the agenda. The parameterless constructor fills the list with generated sample items.
 */
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TestData.Builders;
using Common.Enums;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
	public class HomePanelVM : ViewModelBase
	{

		#region Properties

		private IEnumerable<IDateable> _allItems;
		public IEnumerable<IDateable> AllItems
		{
			get
			{
				return _allItems;
			}
			set
			{
				if (_allItems == value)
					return;

				_allItems = value;
				OnPropertyChanged("AllItems");
			}
		}

		private RelayCommand<IAppointment> _gotoCommand;
		public RelayCommand<IAppointment> GotoCommand
		{
			get
			{
				return _gotoCommand;
			}
			set
			{
				if (_gotoCommand == value)
					return;

				_gotoCommand = value;
				OnPropertyChanged("GotoCommand");
			}
		}

		private RelayCommand<IPatientAppointment> _selectCommand;
		public RelayCommand<IPatientAppointment> SelectCommand
		{
			get
			{
				return _selectCommand;
			}
			set
			{
				if (_selectCommand == value)
					return;

				_selectCommand = value;
				OnPropertyChanged("SelectCommand");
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

		#region Properties, Fields & Services

		#region Fields

		private readonly IAgendaRepository _agendaRepository;
		private readonly IPatientRepository _patientRepository;

		#endregion

		#endregion

		#region Constructors

		[Inject]
		public HomePanelVM(IAgendaRepository agendaRepository,
			IPatientRepository patientRepository)
		{
			_agendaRepository = agendaRepository;
			_patientRepository = patientRepository;
			GotoCommand = new RelayCommand<IAppointment>(Goto);
			SelectCommand = new RelayCommand<IPatientAppointment>(Select);
			RefreshCommand = new RelayCommand(Refresh);
			// A home panel loads each time the home screen is shown.
			RegisterHomePanelEvents();
		}

		public HomePanelVM()
		{
			// This constructor never assigns the repositories, and it builds sample data without
			// any design-mode check.
			GenerateTestData();
		}

		#endregion

		#region Methods

		public override async Task LoadData()
		{
			// Set before the await, and cleared in GetAppointments' finally whether the fetch
			// succeeds or fails.
			IsBusy = true;
			await GetAppointments();
		}


		/// <summary>
		/// The refresh command runs the same fetch as LoadData, without letting the command await
		/// it.
		/// </summary>
		private async void Refresh()
		{
			IsBusy = true;
			await GetAppointments();
		}

		private async Task GetAppointments()
		{
			try
			{

				// The fetch replaces the whole list, and a failure leaves the previous items in
				// place.
				AllItems =
					await _agendaRepository.GetTodaysAppointmentForAuthenticatedUser();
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

		private void Select(IPatientAppointment appointment)
		{
			// A null appointment throws here, whereas the header panel's Navigate ignores null.
			if (appointment == null) throw new ArgumentNullException("appointment");
			if (appointment.PatientId.HasValue)
			{
				// The selected patient is set before navigating, and the same id is passed to the
				// consultation screen. An appointment without a patient id does nothing.
				_patientRepository.SelectedPatientId = appointment.PatientId.Value;
				NavigationService.ToConsultationMain(appointment.PatientId);
			}
		}

		private void Goto(IAppointment appointment)
		{
			if (appointment == null) throw new ArgumentNullException("appointment");
			// Only patient appointments that carry a patient id navigate, and any other
			// appointment kind is ignored.
			var pa = appointment as IPatientAppointment;
			if (pa == null || !pa.PatientId.HasValue) return;
			NavigationService.ToAgendaWithAppointment(pa.Id);
		}
		#endregion

		#region Testdata

		private void GenerateTestData()
		{
			var appointments = new PatientAppointmentBuilder().Get(2);

			var plannings = new PlanningAppointmentBuilder().Get(2);

			var reminders = new AppointmentReminderBuilder().Get(2);

			// Two items each of patient appointments, plannings and reminders, combined under
			// IDateable.
			AllItems = appointments.Cast<IDateable>().Union(plannings).Union(reminders);
		}

		#endregion



	}
}
