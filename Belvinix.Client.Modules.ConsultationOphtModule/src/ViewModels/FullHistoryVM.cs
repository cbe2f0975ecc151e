/*
 * Loads the selected patient's ophthalmic consultations and treatments for the full history view.
 * LoadData reads the selected patient id once and sorts the consultations newest first, with the
 * higher Id first when two share a date. It then derives one NumericValuesDay per consultation
 * from that sorted list, so Days follows the same order, while treatments keep the repository's
 * order. A failure shows the loading error window and keeps whatever properties were already
 * assigned, and IsBusy is cleared in every case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Client.Modules.ConsultationOphtModule.Tools;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
	/// <summary>
	/// Full history of the selected patient: the numeric values of every consultation day, newest
	/// first, and the treatments plotted against the consultations.
	/// </summary>
	public class FullHistoryVM : ViewModelBase
	{
		private readonly IConsultationRepository _consultationRepository;
		private readonly IPatientRepository _patientRepository;
		private IEnumerable<NumericValuesDay> daysValue;
		private IEnumerable<IOphtConsultation> consultationsValue;
		private IEnumerable<ITreatmentEntry> treatmentsValue;

		/// <summary>
		/// Ninject builds this view model through this constructor and supplies both repositories.
		/// </summary>
		[Inject]
		public FullHistoryVM(IConsultationRepository consultationRepository, IPatientRepository patientRepository)
		{
			_consultationRepository = consultationRepository;
			_patientRepository = patientRepository;
		}

		public IEnumerable<NumericValuesDay> Days
		{
			get => daysValue;
			set
			{
				// Assigning the same reference raises no change notification, but a new list
				// always does, even when its contents are equal.
				if (daysValue == value)
					return;
				daysValue = value;
				OnPropertyChanged();
			}
		}

		public IEnumerable<IOphtConsultation> Consultations
		{
			get => consultationsValue;
			set
			{
				if (consultationsValue == value)
					return;
				consultationsValue = value;
				OnPropertyChanged();
			}
		}

		public IEnumerable<ITreatmentEntry> Treatments
		{
			get => treatmentsValue;
			set
			{
				if (treatmentsValue == value)
					return;
				treatmentsValue = value;
				OnPropertyChanged();
			}
		}

		public override async Task LoadData()
		{
			try
			{
				IsBusy = true;
				var patientId = _patientRepository.SelectedPatientId;
				Consultations = (await _consultationRepository.GetOphtConsultationsForPatient(patientId))
					.OrderByDescending(c => c.Date).ThenByDescending(c => c.Id).ToList();
				// Reads back the Consultations property, so it must run after that assignment.
				// Date keeps only the calendar day, so a consultation at 14:30 gives that day at
				// midnight, and two consultations on one day still give two entries.
				Days = Consultations.Select(c => new NumericValuesDay { Date = c.Date.Date, Consultation = c }).ToList();
				Treatments = (await _consultationRepository.GetTreatmentsForPatient(patientId)).ToList();
			}
			catch (Exception e)
			{
				ChildWindowService.ShowLoadingErrorWindow(e);
			}
			finally
			{
				IsBusy = false;
			}
		}
	}
}
