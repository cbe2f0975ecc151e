/*
 * Loads the selected patient's ophthalmic consultations once and flattens their glasses, objective
 * and subjective refractions and keratometries into four lists for the refraction history view.
 * The consultations are sorted newest first, with the higher Id first on a tie. Each list keeps
 * that order, and the entries of one consultation stay together in that consultation's own order.
 * A loading failure shows the error window and keeps the lists assigned before it, and IsBusy is
 * cleared in every case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
	/// <summary>
	/// Refraction history of the selected patient: the glasses, objective and subjective
	/// refractions and keratometries of all consultations, newest consultation first.
	/// </summary>
	public class RefractionHistoryVM : ViewModelBase
	{
		private readonly IConsultationRepository _consultationRepository;
		private readonly IPatientRepository _patientRepository;
		private IEnumerable<IOphtGlasses> glassesValue;
		private IEnumerable<IOphtObjectiveRefraction> objectiveRefractionsValue;
		private IEnumerable<IOphtSubjectiveRefraction> subjectiveRefractionsValue;
		private IEnumerable<IOphtKeratometry> keratometriesValue;

		[Inject]
		public RefractionHistoryVM(IConsultationRepository consultationRepository, IPatientRepository patientRepository)
		{
			_consultationRepository = consultationRepository;
			_patientRepository = patientRepository;
		}

		public IEnumerable<IOphtGlasses> Glasses
		{
			get => glassesValue;
			// These setters raise change notification on every assignment, even when the same list
			// is assigned again.
			set { glassesValue = value; OnPropertyChanged(); }
		}

		public IEnumerable<IOphtObjectiveRefraction> ObjectiveRefractions
		{
			get => objectiveRefractionsValue;
			set { objectiveRefractionsValue = value; OnPropertyChanged(); }
		}

		public IEnumerable<IOphtSubjectiveRefraction> SubjectiveRefractions
		{
			get => subjectiveRefractionsValue;
			set { subjectiveRefractionsValue = value; OnPropertyChanged(); }
		}

		public IEnumerable<IOphtKeratometry> Keratometries
		{
			get => keratometriesValue;
			set { keratometriesValue = value; OnPropertyChanged(); }
		}

		public override async Task LoadData()
		{
			try
			{
				IsBusy = true;
				// Ordering happens before flattening. With consultations on the 3rd and the 1st,
				// all glasses of the 3rd come before those of the 1st.
				var consultations = (await _consultationRepository.GetOphtConsultationsForPatient(_patientRepository.SelectedPatientId))
					.OrderByDescending(c => c.Date).ThenByDescending(c => c.Id).ToList();
				Glasses = consultations.SelectMany(c => c.Glasses).ToList();
				ObjectiveRefractions = consultations.SelectMany(c => c.ObjectiveRefractions).ToList();
				SubjectiveRefractions = consultations.SelectMany(c => c.SubjectiveRefractions).ToList();
				Keratometries = consultations.SelectMany(c => c.Keratometries).ToList();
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
