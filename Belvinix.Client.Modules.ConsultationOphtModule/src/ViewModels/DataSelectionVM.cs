/*
 * Lists the device readings held in the device manager's cache and lets the user import one into
 * the selected patient's data or discard it. LoadData copies the cache newest first and runs again
 * on every DataChanged from the manager. Import converts a reading to an entity according to its
 * concrete message type and passes it, with the selected patient id, to the matching
 * IConsultationRepository method. It then removes the reading from the cache by Guid and sets
 * WasActionTaken. CloseCommand closes the window without a result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Common.Extensions;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Libs.DeviceOpht.Message.Opht;
using Belvinix.Common.Classes;
using Belvinix.Common.Interfaces.Devices;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
	public class DataSelectionVM : ViewModelBase
	{
		private readonly IDeviceManager _deviceManager;
		private readonly IPatientRepository _patientRepository;
		private readonly IConsultationRepository _consultationRepository;

		private List<DeviceData> _deviceData;
		private RelayCommand _closeCommand;
		private RelayCommand<DeviceData> _importCommand;
		private RelayCommand<DeviceData> _removeCommand;
		/// <summary>
		/// Becomes true after the first completed import and is never reset in this class, so it
		/// records whether anything was imported during this instance's lifetime.
		/// </summary>
		private bool _wasActionTaken;

		public List<DeviceData> DeviceData
		{
			get
			{
				return _deviceData;
			}

			set
			{
				if (_deviceData == value)
				{
					return;
				}

				_deviceData = value;
				OnPropertyChanged(nameof(DeviceData));
			}
		}

		public RelayCommand CloseCommand
		{
			get
			{
				return _closeCommand;
			}

			set
			{
				if (_closeCommand == value)
				{
					return;
				}

				_closeCommand = value;
				OnPropertyChanged(nameof(CloseCommand));
			}
		}

		public RelayCommand<DeviceData> ImportCommand
		{
			get
			{
				return _importCommand;
			}

			set
			{
				if (_importCommand == value)
				{
					return;
				}

				_importCommand = value;
				OnPropertyChanged(nameof(ImportCommand));
			}
		}

		public RelayCommand<DeviceData> RemoveCommand
		{
			get
			{
				return _removeCommand;
			}

			set
			{
				if (_removeCommand == value)
				{
					return;
				}

				_removeCommand = value;
				OnPropertyChanged(nameof(RemoveCommand));
			}
		}

		public bool WasActionTaken
		{
			get
			{
				return _wasActionTaken;
			}

			private set
			{
				if (_wasActionTaken == value)
				{
					return;
				}

				_wasActionTaken = value;
				OnPropertyChanged(nameof(WasActionTaken));
			}
		}

		[Inject]
		public DataSelectionVM(
			IDeviceManager deviceManager,
			IPatientRepository patientRepository,
			IConsultationRepository consultationRepository)
		{
			_deviceManager = deviceManager;
			_patientRepository = patientRepository;
			_consultationRepository = consultationRepository;

			_deviceManager.DataChanged += OnDeviceDataChanged;

			CloseCommand = new RelayCommand(Close);
			ImportCommand = new RelayCommand<DeviceData>(Import);
			RemoveCommand = new RelayCommand<DeviceData>(Remove);
		}

		/// <summary>
		/// Leaves the device manager and commands null and subscribes to nothing; DeviceData is
		/// filled with four sample messages instead.
		/// </summary>
		public DataSelectionVM(
			IPatientRepository patientRepository,
			IConsultationRepository consultationRepository)
		{
			_patientRepository = patientRepository;
			_consultationRepository = consultationRepository;

			GenerateTestData();
		}

		public override Task LoadData()
		{
			// Newest ImportTimestamp comes first, with ties broken by message type name ascending,
			// so a GlassesMessage comes before a KeratometryMessage with the same timestamp.
			// ToList builds a new list each time, so the property always notifies.
			DeviceData = _deviceManager
				.DeviceDataCache
				.OrderByDescending(x => x.ImportTimestamp)
				.ThenBy(x => x.GetType().Name)
				.ToList();

			return Task.CompletedTask;
		}

		private void OnDeviceDataChanged(object sender, Common.Events.DeviceDataReceivedEventArgs e)
		{
			// The event arguments are ignored; the whole list is rebuilt from the cache.
			LoadData();
		}

		private void Close()
		{
			// Closes with a null result whether or not anything was imported; the import outcome
			// is kept only in WasActionTaken.
			OnCloseRequested(default(bool?));
		}

		private async void Import(DeviceData data)
		{
			// A null reading does nothing and leaves IsBusy untouched.
			if (data == null)
			{
				return;
			}

			try
			{
				IsBusy = true;

				// The selected patient id is read once, before any await, so the assignment
				// targets the patient selected when the import started.
				int patientId = _patientRepository.SelectedPatientId;
				// Each type is tested separately: a reading of none of the four types reaches no
				// repository call but is still removed and still sets WasActionTaken.
				if (data is GlassesMessage glasses)
				{
					await _consultationRepository.AssignGlassesToPatient(glasses.ToEntity(), patientId);
				}

				if (data is KeratometryMessage keratometry)
				{
					await _consultationRepository.AssignKeratometryToPatient(keratometry.ToEntity(), patientId);
				}

				if (data is ObjectiveMessage objective)
				{
					await _consultationRepository.AssignObjectiveRefractionToPatient(objective.ToEntity(), patientId);
				}

				if (data is SubjectiveMessage subjective)
				{
					await _consultationRepository.AssignSubjectiveRefractionToPatient(subjective.ToEntity(), patientId);
				}

				// Runs only after the repository call has completed; if that call throws, the
				// catch skips removal and WasActionTaken, so the reading stays in the list for
				// another attempt.
				Remove(data);

				WasActionTaken = true;
			}
			catch (Exception e)
			{
				ChildWindowService.ShowSavingErrorWindow(e);
			}
			finally
			{
				IsBusy = false;
			}
		}

		private void Remove(DeviceData data)
		{
			if (data == null)
			{
				return;
			}

			// Removal is by Guid through the device manager; the list here is refreshed only if
			// the manager raises DataChanged, and RemoveCommand never sets WasActionTaken.
			_deviceManager.Remove(data.Guid);
		}

		private void GenerateTestData()
		{
			// Shared constants give the glasses, objective and subjective samples the same sphere
			// and axis per eye.
			const decimal sphereOD = 1;
			const decimal axisOD = 20;

			const decimal sphereOS = 2;
			const decimal axisOS = 55;

			DeviceData = new List<DeviceData>
			{
				new KeratometryMessage()
				{
					OD = new KeratometryValue(
						radius1: 8,
						radius2: (decimal)8.1,
						dioptre1: 41,
						dioptre2: 42,
						axis1: 20,
						axis2: 90
					),
					OS = new KeratometryValue(
						radius1: (decimal)7.9,
						radius2: (decimal)8.2,
						dioptre1: 40,
						dioptre2: 43,
						axis1: 70,
						axis2: 160
					),
					ImportTimestamp = DateTime.Now,
				},
				new GlassesMessage
				{
					OD = new GlassesValue(
						sph: sphereOD,
						cyl: (decimal)1.1,
						ax: axisOD,
						addition: (decimal)1.5,
						prismH: default(decimal?),
						prismHBase: default(char?),
						prismV: default(decimal?),
						prismVBase: default(char?)
					),
					OS = new GlassesValue(
						sph: sphereOS,
						cyl: (decimal)2.1,
						ax: axisOS,
						addition: (decimal)1.0,
						prismH: default(decimal?),
						prismHBase: default(char?),
						prismV: default(decimal?),
						prismVBase: default(char?)
					),
					ImportTimestamp = DateTime.Now,
				},
				new ObjectiveMessage()
				{
					OD = new ObjectiveValue(
						sph: sphereOD,
						cyl: (decimal)1.1,
						ax: axisOD
					),
					OS = new ObjectiveValue(
						sph: sphereOS,
						cyl: (decimal)2.1,
						ax: axisOS
					),
					ImportTimestamp = DateTime.Now,
				},
				new SubjectiveMessage
				{
					OD = new SubjectiveValue(
						sphereOD,
						(decimal)1.1,
						axisOD,
						(decimal)1.5,
						sphereOD,
						default(decimal?),
						default(char?),
						default(decimal?),
						default(char?)
					),
					OS = new SubjectiveValue(
						sphereOS,
						(decimal)2.1,
						axisOS,
						(decimal)1.0,
						(decimal)0.8,
						default(decimal?),
						default(char?),
						default(decimal?),
						default(char?)
					),
					ImportTimestamp = DateTime.Now,
				},
			};
		}
	}
}
