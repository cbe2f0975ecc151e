/*
 * Edits the list of serial-port settings for ophthalmic devices and writes it back to the client
 * configuration. LoadData reads the stored settings and finds device and protocol types by their
 * attributes in the assembly that holds DeviceRuntimeService. It then wraps each stored setting in
 * a SerialSettingModel that can look up those devices and protocols. Add and Delete change only
 * the in-memory collection. Save turns every row back into an entity, saves the whole config and
 * restarts the device service when it can. Reset discards unsaved edits by loading again.
 */
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.CommandWpf;
using Belvinix.Client.Libs.DeviceOpht;
using Belvinix.Client.Libs.DeviceOpht.Attributes;
using Belvinix.Client.Libs.DeviceOpht.Devices.Nidek.Opht;
using Belvinix.Client.Libs.DeviceOpht.Devices.Topcon.Opht;
using Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Nidek;
using Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Topcon;
using Belvinix.Client.Modules.ConsultationOphtModule.Model;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Config.Device;
using Belvinix.Common.Interfaces.Devices;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.ViewModel;
using Ninject;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
    public class OphtDeviceSettingsVM : ViewModelBase
    {
        #region Properties

        #region Serial

        /// <summary>
        /// Backing field for the rows being edited; LoadData replaces it with a new collection
        /// rather than refilling it, and the injected constructor leaves it null until LoadData has
        /// run.
        /// </summary>
        private ObservableCollection<SerialSettingModel> serialSettings;

        /// <summary>
        /// Add and Delete work on this collection directly, so they need LoadData to have finished
        /// first.
        /// </summary>
        public ObservableCollection<SerialSettingModel> SerialSettings
        {
            get { return serialSettings; }
            set
            {
                if (serialSettings == value) { return; }

                serialSettings = value;
                OnPropertyChanged(nameof(SerialSettings));
            }
        }

        /// <summary>
        /// Backing field for the selected row; Add points it at the new row, while Delete leaves it
        /// unchanged even when that row is removed.
        /// </summary>
        private SerialSettingModel serialSettingModel;

        public SerialSettingModel SerialSettingModel
        {
            get { return serialSettingModel; }
            set
            {
                if (serialSettingModel == value) { return; }

                serialSettingModel = value;
                OnPropertyChanged(nameof(SerialSettingModel));
            }
        }

        #endregion

        #region Devices

        /// <summary>
        /// Backing field for the device types found by LoadData, each built with the full protocol
        /// list.
        /// </summary>
        private List<Device> devices;

        public List<Device> Devices
        {
            get { return devices; }
            set
            {
                if (devices == value) { return; }

                devices = value;
                OnPropertyChanged(nameof(Devices));
            }
        }

        #endregion

        #region Serial Settings

        #region Com Ports

        /// <summary>
        /// Backing field for the port names read once in the constructor; a port that appears later
        /// is listed only in a newly built view model.
        /// </summary>
        private List<string> comPorts;

        public List<string> ComPorts
        {
            get { return comPorts; }
            set
            {
                if (comPorts == value) { return; }

                comPorts = value;
                OnPropertyChanged(nameof(ComPorts));
            }
        }

        #endregion

        #region Baud Rates

        private List<int> baudRates;

        public List<int> BaudRates
        {
            get { return baudRates; }
            set
            {
                if (baudRates == value) { return; }

                baudRates = value;
                OnPropertyChanged(nameof(BaudRates));
            }
        }

        #endregion

        #region Data Bits

        private List<int> dataBits;

        public List<int> DataBits
        {
            get { return dataBits; }
            set
            {
                if (dataBits == value) { return; }

                dataBits = value;
                OnPropertyChanged(nameof(DataBits));
            }
        }

        #endregion

        #region Stop Bits

        private List<StopBits> stopBits;

        public List<StopBits> StopBits
        {
            get { return stopBits; }
            set
            {
                if (stopBits == value) { return; }

                stopBits = value;
                OnPropertyChanged(nameof(StopBits));
            }
        }

        #endregion

        #region Parity

        private List<Parity> parities;

        public List<Parity> Parities
        {
            get { return parities; }
            set
            {
                if (parities == value) { return; }

                parities = value;
                OnPropertyChanged(nameof(Parities));
            }
        }

        #endregion

        #region Handshake

        private List<Handshake> handshakes;

        public List<Handshake> Handshakes
        {
            get { return handshakes; }
            set
            {
                if (handshakes == value) { return; }

                handshakes = value;
                OnPropertyChanged(nameof(Handshakes));
            }
        }

        #endregion

        #endregion

        #endregion

        #region Commands

        private GalaSoft.MvvmLight.Command.RelayCommand addCommand;

        public GalaSoft.MvvmLight.Command.RelayCommand AddCommand
        {
            get { return addCommand; }
            set
            {
                if (addCommand == value) { return; }

                addCommand = value;
                OnPropertyChanged(nameof(AddCommand));
            }
        }

        private GalaSoft.MvvmLight.Command.RelayCommand saveCommand;

        public GalaSoft.MvvmLight.Command.RelayCommand SaveCommand
        {
            get { return saveCommand; }
            set
            {
                if (saveCommand == value) { return; }

                saveCommand = value;
                OnPropertyChanged(nameof(SaveCommand));
            }
        }

        private GalaSoft.MvvmLight.Command.RelayCommand resetCommand;

        public GalaSoft.MvvmLight.Command.RelayCommand ResetCommand
        {
            get { return resetCommand; }
            set
            {
                if (resetCommand == value) { return; }

                resetCommand = value;
                OnPropertyChanged(nameof(ResetCommand));
            }
        }

        private GalaSoft.MvvmLight.Command.RelayCommand<SerialSettingModel> deleteCommand;

        public GalaSoft.MvvmLight.Command.RelayCommand<SerialSettingModel> DeleteCommand
        {
            get { return deleteCommand; }
            set
            {
                if (deleteCommand == value) { return; }

                deleteCommand = value;
                OnPropertyChanged(nameof(DeleteCommand));
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Set only by the injected constructor; the parameterless one leaves it null, so LoadData
        /// and Save need the injected instance.
        /// </summary>
        private readonly IConfigService<BelvinixConfig> _configService;

        #endregion


        /// <summary>
        /// Ninject uses this constructor, which fills the option lists but not the rows; LoadData
        /// must be awaited afterwards to get the stored settings.
        /// </summary>
        [Inject]
        public OphtDeviceSettingsVM(IConfigService<BelvinixConfig> configService)
        {
            _configService = configService;

            AddCommand = new GalaSoft.MvvmLight.Command.RelayCommand(Add);
            SaveCommand = new GalaSoft.MvvmLight.Command.RelayCommand(Save);
            ResetCommand = new GalaSoft.MvvmLight.Command.RelayCommand(Reset);
            DeleteCommand = new GalaSoft.MvvmLight.Command.RelayCommand<SerialSettingModel>(Delete);

            // The OS port names as they are at construction time, e.g. COM1 and COM3 when only
            // those two exist.
            ComPorts = SerialPort.GetPortNames().ToList();
            BaudRates = new List<int> { 50, 300, 600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 230400 };
            // Only 7 and 8 are offered here, while the sample data below offers 6 to 9.
            DataBits = new List<int> { 7, 8 };
            // Every member of the framework enum is listed, so these three lists follow
            // System.IO.Ports as it stands.
            StopBits = Enum.GetValues(typeof(StopBits)).Cast<StopBits>().ToList();
            Parities = Enum.GetValues(typeof(Parity)).Cast<Parity>().ToList();
            Handshakes = Enum.GetValues(typeof(Handshake)).Cast<Handshake>().ToList();
        }

        /// <summary>
        /// Parameterless constructor that builds fixed sample rows without a config service.
        /// </summary>
        public OphtDeviceSettingsVM()
        {
            GenerateTestData();
        }

        #region Methods
        public override async Task LoadData()
        {
            try
            {
                IsBusy = true;

                // GetConfig runs synchronously before the await, because Task.FromResult hands
                // back a task that has already completed.
                var ophtConfig = await Task.FromResult(_configService.GetConfig().OphtDeviceConfig);
                // Every type in the DeviceRuntimeService assembly that carries ProtocolAttribute
                // becomes one Protocol; Assembly.GetTypes can throw, and the catch below handles
                // that.
                var protocols = typeof(DeviceRuntimeService).Assembly.GetTypes().Where(t => t.GetCustomAttribute(typeof(ProtocolAttribute)) != null).Select(t => new Protocol(t)).ToList();
                // Devices must be set before the next line, which passes it to every row.
                Devices = typeof(DeviceRuntimeService).Assembly.GetTypes().Where(t => t.GetCustomAttribute(typeof(DeviceAttribute)) != null).Select(t => new Device(t, protocols)).ToList();
                // Each stored SerialSetting becomes a model that can look up its device and
                // protocol; a null OphtDeviceConfig or SerialSettings throws here and goes to the
                // catch.
                var settings = ophtConfig.SerialSettings.Select(s => new SerialSettingModel(s, Devices, protocols)).ToList();
                SerialSettings = new ObservableCollection<SerialSettingModel>(settings);
            }
            catch (Exception e)
            {
                // Properties set before the failure keep their new values; for example, if the
                // settings line throws, Devices is already new while SerialSettings still holds
                // the previous rows.
                ChildWindowService.ShowLoadingErrorWindow(e);
            }
            finally { IsBusy = false; }
        }

        /// <summary>
        /// Appends an empty row and selects it, so the editor shows the new row at once.
        /// </summary>
        private void Add()
        {
            var model = new SerialSettingModel();
            SerialSettings.Add(model);
            SerialSettingModel = model;
        }

        /// <summary>
        /// Persists every row and then restarts the device service; the restart happens only if the
        /// save succeeds.
        /// </summary>
        private void Save()
        {
            try
            {
                IsBusy = true;
                var config = _configService.GetConfig();
                // The stored list is replaced as a whole, so rows removed with Delete vanish from
                // the config here and not before.
                config.OphtDeviceConfig.SerialSettings = SerialSettings.Select(s => s.ToEntity()).ToList();
                // If SaveConfig throws, control jumps to the catch and the restart below never
                // runs.
                _configService.SaveConfig(config);

                (BelvinixInject.Get<IDeviceManager>() as IRuntimeService)?.Restart();
                // This message is logged even when the resolved IDeviceManager is not an
                // IRuntimeService and no restart took place.
                LoggingService.Log("Restarted device service.");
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

        /// <summary>
        /// Uses async void because the command takes an Action; LoadData catches its own
        /// exceptions, so none reach this await.
        /// </summary>
        private async void Reset()
        {
            await LoadData();
        }

        /// <summary>
        /// A null parameter from the binding is ignored; a row that is not in the collection is
        /// simply not removed.
        /// </summary>
        private void Delete(SerialSettingModel setting)
        {
            if (setting == null) { return; }
            SerialSettings.Remove(setting);
        }
        #endregion
        /// <summary>
        /// Builds two sample rows from fixed device and protocol types and selects the first,
        /// without reading config or scanning assemblies.
        /// </summary>
        private void GenerateTestData()
        {
            var protocols = new List<Protocol>
            {
                new Protocol(typeof(NidekProtocol)),
                new Protocol(typeof(Ncp10Protocol)),
                new Protocol(typeof(NewProtocol)),
                new Protocol(typeof(ExtProtocol))
            };

            Devices = new List<Device>
            {
                new Device(typeof(Rt2100), protocols),
                new Device(typeof(Kr8100P), protocols)
            };

            ComPorts = new List<string> { "COM1", "COM2", "COM3" };
            BaudRates = new List<int> { 50, 300, 600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 230400 };
            DataBits = new List<int> { 6, 7, 8, 9 };
            StopBits = Enum.GetValues(typeof(StopBits)).Cast<StopBits>().ToList();
            Parities = Enum.GetValues(typeof(Parity)).Cast<Parity>().ToList();
            Handshakes = Enum.GetValues(typeof(Handshake)).Cast<Handshake>().ToList();
            var settings = new List<SerialSettingModel>
            {
                new SerialSettingModel(new SerialSetting { BaudRate = 2400, DataBits = 7, Encoding = Encoding.ASCII, Handshake = Handshake.RequestToSendXOnXOff, Parity = Parity.Odd, PortNumber = 1, ProtocolType = typeof(NidekProtocol).FullName, TypeName = typeof(Rt2100).FullName, StopBits = System.IO.Ports.StopBits.One}, Devices, protocols),
                new SerialSettingModel(new SerialSetting { BaudRate = 4800, DataBits = 8, Encoding = Encoding.ASCII, Handshake = Handshake.RequestToSendXOnXOff, Parity = Parity.Even, PortNumber = 2, ProtocolType = typeof(NewProtocol).FullName, TypeName = typeof(Kr8100P).FullName, StopBits = System.IO.Ports.StopBits.One}, Devices, protocols)
            };
            SerialSettings = new ObservableCollection<SerialSettingModel>(settings);
            // First cannot fail here because the list above always has two rows.
            SerialSettingModel = SerialSettings.First();
        }
    }
}
