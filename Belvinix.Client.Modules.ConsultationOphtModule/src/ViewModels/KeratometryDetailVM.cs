/*
 * Backs the keratometry dialog by exposing the edited entity and keeping a drawable copy of each
 * eye's radii, dioptres and axes in OD and OS. Both copies are rebuilt whenever either eye's
 * values raise PropertyChanged. Save adds the keratometry and both eye values to the repository
 * only in New mode, and in either mode closes with true. Cancel closes with false and leaves the
 * repository untouched.
 */
using System.Threading.Tasks;
using Belvinix.Client.Modules.ConsultationOphtModule.Tools;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using GalaSoft.MvvmLight.Command;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
	/// <summary>
	/// Dialog to enter or edit a keratometry; each eye is drawn with its astigmatism as the values
	/// change. Saving a new keratometry adds it to the repository; closes with true on save.
	/// </summary>
	public class KeratometryDetailVM : ViewModelBase
	{
		private readonly FormModeType _formMode;
		private readonly IConsultationRepository _repository;
		private KeratometryValue odValue;
		private KeratometryValue osValue;

		public KeratometryDetailVM(FormModeType formMode, IOphtKeratometry keratometry, IConsultationRepository repository)
		{
			_formMode = formMode;
			_repository = repository;
			Keratometry = keratometry;
			SaveCommand = new RelayCommand(Save);
			CancelCommand = new RelayCommand(() => OnCloseRequested(false));

			// A property change on either eye rebuilds both drawings. The call after the
			// subscriptions fills OD and OS before the dialog is first shown.
			keratometry.OD.PropertyChanged += (s, e) => Draw();
			keratometry.OS.PropertyChanged += (s, e) => Draw();
			Draw();
		}

		public IOphtKeratometry Keratometry { get; }

		public KeratometryValue OD
		{
			get => odValue;
			// The setter raises change notification on every call, since each Draw builds new
			// objects anyway.
			private set { odValue = value; OnPropertyChanged(); }
		}

		public KeratometryValue OS
		{
			get => osValue;
			private set { osValue = value; OnPropertyChanged(); }
		}

		public RelayCommand SaveCommand { get; }

		public RelayCommand CancelCommand { get; }

		public override Task LoadData()
		{
			return Task.CompletedTask;
		}

		private void Draw()
		{
			OD = Drawing(Keratometry.OD);
			OS = Drawing(Keratometry.OS);
		}

		private static KeratometryValue Drawing(IOphtKeratometryValue value)
		{
			return new KeratometryValue
			{
				R1mm = value.Radius1,
				R2mm = value.Radius2,
				R1dpt = value.Dioptrine1,
				R2dpt = value.Dioptrine2,
				Angle1 = value.Axis1,
				Angle2 = value.Axis2
			};
		}

		private void Save()
		{
			if (_formMode == FormModeType.New)
			{
				// The eye values are added next to the keratometry itself. In edit mode nothing is
				// added, and the edited entity is left as it stands.
				_repository.Add(Keratometry);
				_repository.Add(Keratometry.OD);
				_repository.Add(Keratometry.OS);
			}
			OnCloseRequested(true);
		}
	}
}
