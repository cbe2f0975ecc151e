/*
 * Lists the appointments of patients who are currently present and opens a patient's consultation
 * screen when one is picked. LoadData asks the agenda repository for present patients and orders
 * them by start time, and RefreshCommand simply runs it again. SelectPatientCommand stores the
 * chosen appointment's patient id in the patient repository and navigates to that patient. The
 * parameterless constructor fills the list from a test builder instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.ViewModel;
using Ninject;
using TestData.Builders;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
	public class PresentPatientsVM : ViewModelBase
	{
		#region Fields and Properties

		private IEnumerable<IPatientAppointment> _patientAppointments;
		public IEnumerable<IPatientAppointment> PatientAppointments
		{
			get { return _patientAppointments; }
			set
			{
				if (_patientAppointments == value) {
					return;
				}

				_patientAppointments = value;
				OnPropertyChanged(() => PatientAppointments);
			}
		}

		private readonly IAgendaRepository _agendaRepository;
		private readonly IPatientRepository _patientRepository;

		private RelayCommand<IPatientAppointment> _selectPatientCommand;
		public RelayCommand<IPatientAppointment> SelectPatientCommand
		{
			get { return _selectPatientCommand; }
			set
			{
				if (_selectPatientCommand == value)
				{
					return;
				}

				_selectPatientCommand = value;
				OnPropertyChanged(() => SelectPatientCommand);
			}
		}

		private RelayCommand _refreshCommand;
		public RelayCommand RefreshCommand
		{
			get { return _refreshCommand; }
			set
			{
				if (_refreshCommand == value)
				{
					return;
				}

				_refreshCommand = value;
				OnPropertyChanged(() => RefreshCommand);
			}
		}

		#endregion

		#region Constructor/Destructor

		[Inject]
		public PresentPatientsVM(IAgendaRepository agendaRepository, IPatientRepository patientRepository)
		{
			_agendaRepository = agendaRepository;
			_patientRepository = patientRepository;

			SelectPatientCommand = new RelayCommand<IPatientAppointment>(Select);
			// The lambda awaits LoadData, whose own catch shows any loading error, so a failed
			// refresh ends in the error window.
			RefreshCommand = new RelayCommand(async () => await LoadData());
			// A home panel loads each time the home screen is shown.
			RegisterHomePanelEvents();
		}

	    public PresentPatientsVM()
	    {
	        GenerateTestData();
	    }

		#endregion

		public override async Task LoadData()
		{
			IsBusy = true;

			try
			{
			    var presentPatients = await _agendaRepository.GetPresentPatients();
			    // Sorted ascending by StartTime so the earliest appointment comes first; OrderBy
			    // is deferred and is evaluated when the list is enumerated.
			    PatientAppointments = presentPatients.OrderBy(x => x.StartTime);
			}
			catch (Exception exc) {
				ChildWindowService.ShowLoadingErrorWindow(exc);
			}
			finally {
				IsBusy = false;
			}
		}

		private void Select(IPatientAppointment appointment)
		{
			if (appointment == null) {
				throw new ArgumentNullException("appointment");
			}

			// Appointments without a patient id are ignored; otherwise the id is stored as the
			// selected patient before navigating to that patient's consultation screen.
			if (appointment.PatientId != null) {
				_patientRepository.SelectedPatientId = appointment.PatientId.Value;
				NavigationService.ToConsultationMain(appointment.PatientId.Value);
			}
		}

		#region Designtime Data

		private void GenerateTestData()
		{
            // Five sample appointments; no repositories are set on this constructor path.
            PatientAppointments = new PatientAppointmentBuilder().Get(5);
		}

		#endregion
	}
}
