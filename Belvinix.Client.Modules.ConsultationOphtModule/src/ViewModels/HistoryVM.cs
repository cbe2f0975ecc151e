using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Client.Modules.ConsultationOphtModule.Tools;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.ViewModel;
using GalaSoft.MvvmLight.Command;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
	/// <summary>
	/// History panel of the consultation screen: pressure and visual acuity of each eye at each
	/// consultation, measured against the patient's target pressure, and the way to the full and
	/// the refraction history.
	/// </summary>
	public class HistoryVM : ViewModelBase
	{
		private IEnumerable<EyeStatistic> statisticsValue;

		public HistoryVM(ConsultationMainVM main) : this()
		{
			this.Main = main;
		}

		public HistoryVM()
		{
			this.ShowFullHistoryCommand = new RelayCommand(() => this.NavigationService.ToFullHistory());
			this.ShowRefractionHistoryCommand = new RelayCommand(() => this.NavigationService.ToRefractionHistory());
		}

		public ConsultationMainVM Main { get; set; }

		/// <summary>
		/// Oldest first, the right eye (OD) before the left (OS) on each date.
		/// </summary>
		public IEnumerable<EyeStatistic> Statistics
		{
			get => statisticsValue;
			set
			{
				if (this.statisticsValue == value)
					return;
				this.statisticsValue = value;
				this.OnPropertyChanged();
			}
		}

		public RelayCommand ShowFullHistoryCommand { get; }

		public RelayCommand ShowRefractionHistoryCommand { get; }

		public override async Task LoadData()
		{
			var target = await this.Main.ConsultationRepository.GetPressureTarget(this.Main.PatientRepository.SelectedPatientId);
			this.Statistics = this.Main.Consultations.OrderBy(c => c.Date)
				.SelectMany(c => new[] { Statistic(c, c.OD, "OD", target), Statistic(c, c.OS, "OS", target) })
				.ToList();
		}

		private static EyeStatistic Statistic(IOphtConsultation consultation, IOphtNumericValue eye, string side, ITargetPressure target)
		{
			return new EyeStatistic
			{
				Date = consultation.Date,
				Pressure = eye?.IntraocularPressure,
				VA = eye?.BestCorrectedVisualAcuity,
				PressureTarget = target,
				Side = side
			};
		}
	}
}
