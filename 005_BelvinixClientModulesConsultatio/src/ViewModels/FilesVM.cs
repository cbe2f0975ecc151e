using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
	/// <summary>
	/// Files panel of the consultation screen: the patient's files, newest first.
	/// </summary>
	public class FilesVM : ViewModelBase
	{
		private IEnumerable<IPatientFile> filesValue;

		public FilesVM(ConsultationMainVM main)
		{
			this.Main = main;
		}

		/// <summary>
		/// For the designer.
		/// </summary>
		public FilesVM()
		{
		}

		public ConsultationMainVM Main { get; set; }

		public IEnumerable<IPatientFile> Files
		{
			get => filesValue;
			set
			{
				if (this.filesValue == value)
					return;
				this.filesValue = value;
				this.OnPropertyChanged();
			}
		}

		public override async Task LoadData()
		{
			var files = await this.Main.ConsultationRepository.GetFilesForPatient(this.Main.PatientRepository.SelectedPatientId);
			this.Files = files.OrderByDescending(f => f.Date).ToList();
		}
	}
}
