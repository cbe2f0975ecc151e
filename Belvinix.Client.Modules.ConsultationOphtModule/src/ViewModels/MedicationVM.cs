using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
	/// <summary>
	/// Medication panel of the consultation screen: the patient's eye drops, which the consultation
	/// panels list per eye and the time plot draws against the consultations.
	/// </summary>
	public class MedicationVM : ViewModelBase
	{
		private ObservableCollection<ITreatmentEntry> ophtDrugsValue = new ObservableCollection<ITreatmentEntry>();

		public MedicationVM(ConsultationMainVM main)
		{
			this.Main = main;
		}

		/// <summary>
		/// For the designer.
		/// </summary>
		public MedicationVM()
		{
		}

		public ConsultationMainVM Main { get; set; }

		/// <summary>
		/// The ophthalmic drug treatments; a drop added in a consultation panel is added here.
		/// </summary>
		public ObservableCollection<ITreatmentEntry> OphtDrugs
		{
			get => ophtDrugsValue;
			set
			{
				if (this.ophtDrugsValue == value)
					return;
				this.ophtDrugsValue = value;
				this.OnPropertyChanged();
				this.OnPropertyChanged(nameof(this.Drops));
			}
		}

		/// <summary>
		/// The drops the consultation panels show.
		/// </summary>
		public IEnumerable<ITreatmentEntry> Drops => this.OphtDrugs;

		public override async Task LoadData()
		{
			var treatments = await this.Main.ConsultationRepository.GetTreatmentsForPatient(this.Main.PatientRepository.SelectedPatientId);
			this.OphtDrugs = new ObservableCollection<ITreatmentEntry>(treatments
				.Where(t => t.TreatmentType == TreatmentType.OphthalmicDrugTreatment).OrderBy(t => t.Start));
		}
	}
}
