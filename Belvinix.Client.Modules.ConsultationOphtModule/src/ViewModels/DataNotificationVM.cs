/*
 * Shows how many entries the device manager currently caches and lets the user open the import
 * dialog. The constructor subscribes to DataChanged, whose handler re-runs LoadData to refresh
 * DeviceDataCount. When the dialog reports that something was imported, the selected patient's id
 * is published again through SelectedPatientChangedEvent.
 */
using System.Threading.Tasks;

using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Modules.ConsultationOphtModule.ChildWindowService;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Devices;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using Microsoft.Practices.Prism.PubSubEvents;
using Ninject;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
	public class DataNotificationVM : ViewModelBase
	{
		private readonly IDeviceManager _deviceManager;
		private readonly IEventAggregator _eventAggregator;
		private readonly IOphtChildWindowService _ophtChildWindowService;
		private readonly IPatientRepository _patientRepository;
		private int _deviceDataCount;
		private RelayCommand _buttonClickCommand;

		public int DeviceDataCount
		{
			get
			{
				return _deviceDataCount;
			}

			set
			{
				if (_deviceDataCount == value)
				{
					return;
				}

				_deviceDataCount = value;
				OnPropertyChanged(nameof(DeviceDataCount));
			}
		}

		public RelayCommand ButtonClickCommand
		{
			get
			{
				return _buttonClickCommand;
			}

			set
			{
				if (_buttonClickCommand == value)
				{
					return;
				}

				_buttonClickCommand = value;
				OnPropertyChanged(nameof(ButtonClickCommand));
			}
		}

		[Inject]
		public DataNotificationVM(
			IDeviceManager deviceManager,
			IEventAggregator eventAggregator,
			IOphtChildWindowService ophtChildWindowService,
			IPatientRepository patientRepository)
		{
			_deviceManager = deviceManager;
			_eventAggregator = eventAggregator;
			_ophtChildWindowService = ophtChildWindowService;
			_patientRepository = patientRepository;

			_deviceManager.DataChanged += OnDeviceDataChanged;

			ButtonClickCommand = new RelayCommand(ButtonClick);
		}

		/// <summary>
		/// Sets only DeviceDataCount to 7; all dependencies and ButtonClickCommand stay null.
		/// </summary>
		public DataNotificationVM()
		{
			GenerateTestData();
		}

		public override Task LoadData()
		{
			DeviceDataCount = _deviceManager.DeviceDataCache.Count;
			return Task.CompletedTask;
		}

		private void OnDeviceDataChanged(object sender, DeviceDataReceivedEventArgs e)
		{
			// The event arguments are ignored: each change re-reads the whole cache count, and the
			// returned task is already complete.
			LoadData();
		}

		private async void ButtonClick()
		{
			// Publishes only when ImportData returns true; a false result leaves subscribers
			// unnotified.
			bool wasActionTaken = await _ophtChildWindowService.ImportData();
			if (wasActionTaken)
			{
				// The id is read from the repository at publish time.
				_eventAggregator.GetEvent<SelectedPatientChangedEvent>().Publish(_patientRepository.SelectedPatientId);
			}
		}

		private void GenerateTestData()
		{
			DeviceDataCount = 7;
		}
	}
}
