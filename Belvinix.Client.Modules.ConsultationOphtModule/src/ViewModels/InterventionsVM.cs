/*
 * Keeps the selected patient's injections, newest first, in an observable collection that the
 * consultation panels reach through Main.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
	/// <summary>
	/// Interventions panel of the consultation screen: the patient's injections, which the
	/// consultation panels show per eye and add to.
	/// </summary>
	public class InterventionsVM : ViewModelBase
	{
		/// <summary>
		/// Starts empty, so bindings have a collection to show before LoadData has run.
		/// </summary>
		private ObservableCollection<IInterventionEntry> injectionsValue = new ObservableCollection<IInterventionEntry>();

		public InterventionsVM(ConsultationMainVM main)
		{
			this.Main = main;
		}

		public ConsultationMainVM Main { get; }

		public ObservableCollection<IInterventionEntry> Injections
		{
			get => injectionsValue;
			set
			{
				if (this.injectionsValue == value)
					return;
				this.injectionsValue = value;
				this.OnPropertyChanged();
			}
		}

		public override async Task LoadData()
		{
			var interventions = await this.Main.ConsultationRepository.GetInterventionsForPatient(this.Main.PatientRepository.SelectedPatientId);
			// A new collection replaces the old one instead of being refilled, so bindings switch
			// over through the Injections change notification. Interventions of every other type
			// are dropped.
			this.Injections = new ObservableCollection<IInterventionEntry>(interventions
				.Where(i => i.InterventionType == InterventionType.Injection).OrderByDescending(i => i.Date));
		}
	}
}
