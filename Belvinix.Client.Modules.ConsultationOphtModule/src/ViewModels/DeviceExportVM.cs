/*
 * Lets the user pick one export-capable device and closes the dialog with that choice. LoadData
 * fills DeviceInfos from the injected device manager. ExportCommand then stores the clicked device
 * in Result and requests a close with true, while CancelCommand clears Result and requests a close
 * with false. The parameterless constructor only fills sample devices, leaving the device manager
 * and both commands unset, so LoadData and the commands do not work on that instance.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Enums;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Libs.DeviceOpht.Model;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Devices;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
    public class DeviceExportVM : ViewModelBase
    {
        private IEnumerable<IDeviceInfo> _deviceInfos;
        /// <summary>
        /// Holds the device passed to Export, or null after Cancel.
        /// </summary>
        private IDeviceInfo _result;

        private readonly IDeviceManager _deviceManager;

        public IEnumerable<IDeviceInfo> DeviceInfos
        {
            get { return _deviceInfos; }
            set
            {
                // This compares references, so assigning the same collection instance raises no
                // change notification even if its contents changed.
                if (_deviceInfos == value)
                {
                    return;
                }
                _deviceInfos = value;
                OnPropertyChanged(nameof(DeviceInfos));
            }
        }

        public IDeviceInfo Result
        {
            get { return _result; }
            set
            {
                if (_result == value)
                {
                    return;
                }
                _result = value;
                OnPropertyChanged(nameof(Result));
            }
        }


        private RelayCommand<IDeviceInfo> _exportCommand;
        public RelayCommand<IDeviceInfo> ExportCommand
        {
            get { return _exportCommand; }
            set
            {
                if (_exportCommand == value)
                {
                    return;
                }
                _exportCommand = value;
                OnPropertyChanged(nameof(ExportCommand));
            }
        }

        private RelayCommand _cancelCommand;
        public RelayCommand CancelCommand
        {
            get { return _cancelCommand; }
            set
            {
                if (_cancelCommand == value)
                {
                    return;
                }
                _cancelCommand = value;
                OnPropertyChanged(nameof(CancelCommand));
            }
        }


        [Inject]
        public DeviceExportVM(IDeviceManager deviceManager)
        {
            _deviceManager = deviceManager;
            // The device to export arrives as the command parameter, so the view binds the
            // parameter to the clicked item.
            ExportCommand = new RelayCommand<IDeviceInfo>(Export);
            CancelCommand = new RelayCommand(Cancel);
        }
        
        // For XAML Designer
        public DeviceExportVM()
        {
            GenerateTestData();
        }


        public override async Task LoadData()
        {
            try
            {
                // IsBusy is reset in the finally block, so the busy state clears whether the query
                // succeeds or throws.
                IsBusy = true;

                // The manager's result is assigned as is; a null return leaves DeviceInfos null.
                DeviceInfos = _deviceManager.GetDevicesWithExport();
                
            }
            catch (System.Exception e)
            {
                // The error is shown instead of rethrown, so LoadData completes normally and
                // DeviceInfos keeps its previous value.
                await ChildWindowService.ShowLoadingErrorWindowAsync(e, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void Export(IDeviceInfo device)
        {
            // Result is set before the close is requested, so the chosen device is already in
            // place when the close is raised.
            Result = device;

            OnCloseRequested(true);
        }

        private void Cancel()
        {
            // Clearing Result ensures that a device chosen earlier does not survive a cancel.
            Result = null;

            OnCloseRequested(false);
        }

        private void GenerateTestData()
        {
            // Each sample gets a fresh random Guid, so the identifiers differ for every designer
            // instance.
            DeviceInfos = new List<IDeviceInfo>
            {
                new DeviceInfo
                {
                    Guid = System.Guid.NewGuid(),
                    Name = "Lütek TM-3000 XXL",
                    Type = DeviceType.TonometerX,
                },
                new DeviceInfo
                {
                    Guid = System.Guid.NewGuid(),
                    Name = "Simutron TRACTOR (1958 edition)",
                    Type = DeviceType.TonometerX,
                }
            };
        }
    }
}
