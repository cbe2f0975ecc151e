using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.ViewModel;
using GalaSoft.MvvmLight.Command;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
	/// <summary>
	/// Files panel of the consultation screen: the patient's files, newest first, each opened in
	/// the program its extension has.
	/// </summary>
	public class FilesVM : ViewModelBase
	{
		private IEnumerable<IPatientFile> filesValue;

		public FilesVM(ConsultationMainVM main)
		{
			this.Main = main;
			this.OpenCommand = new RelayCommand<IPatientFile>(this.Open);
		}

		/// <summary>
		/// For the designer.
		/// </summary>
		public FilesVM()
		{
		}

		public ConsultationMainVM Main { get; set; }

		public RelayCommand<IPatientFile> OpenCommand { get; }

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

		/// <summary>
		/// An editable file (a report) is opened for editing and stored again when it is saved;
		/// any other file is opened to be read.
		/// </summary>
		private async void Open(IPatientFile file)
		{
			try
			{
				if (file.IsEditable)
					await this.Main.DocumentService.EditDocument(file);
				else
					await this.Main.DocumentService.OpenDocument(file);
			}
			catch (Exception ex)
			{
				ChildWindowService.ShowLoadingErrorWindow(ex);
			}
		}
	}
}
