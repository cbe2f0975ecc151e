/*
 * Starts one serial device per configured setting, keeps their readings in an observable cache and
 * passes each reading on through DataChanged. Start builds the devices from type names found in
 * this assembly, connects them and subscribes OnMessageReceived. Stop disconnects them and empties
 * the device list and the cache, and Restart runs Stop then Start. The device and device-info
 * lists are static, so all instances share them and each construction replaces them.
 * GetDevicesWithExport and Send use what the last Start registered, and Send finds a device by the
 * Guid Start gave it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Belvinix.Client.Libs.DeviceOpht.Attributes;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;
using Belvinix.Client.Libs.DeviceOpht.Message.Opht;
using Belvinix.Client.Libs.DeviceOpht.Model;
using Belvinix.Common.Classes;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Enums;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Events;
using Belvinix.Common.Extensions;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Devices;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Services;
using Ninject;
using Common.Enums;
using Belvinix.Common.Ninject;

namespace Belvinix.Client.Libs.DeviceOpht
{
    public class DeviceRuntimeService : IDeviceManager, IRuntimeService
    {

        private readonly IConfigService<BelvinixConfig> _configService;
        private readonly ILoggingService _loggingService;
        private static List<ISerialDevice> _devices;
        private static List<IDeviceInfo> _deviceInfos;
        public ObservableCollection<DeviceData> DeviceDataCache { get; }
        public event EventHandler<DeviceDataReceivedEventArgs> DataChanged;

        [Inject]
        public DeviceRuntimeService(IConfigService<BelvinixConfig> configService, ILoggingService loggingService)
        {
            _configService = configService;
            _loggingService = loggingService;
            DeviceDataCache = new ObservableCollection<DeviceData>();

            _devices = new List<ISerialDevice>();
            _deviceInfos = new List<IDeviceInfo>();
            // Rebinding to this constant makes later kernel requests for IDeviceManager return
            // this instance.
            BelvinixInject.Kernel.Rebind<IDeviceManager>().ToConstant(this);
        }

        public RuntimeServiceType Type => RuntimeServiceType.Device;
        public string Name => "DeviceService";

        public void Start()
        {
            try
            {
                _loggingService.Log($"Starting Opht-Device Runtime Service ... ");
                var config = _configService.GetConfig().OphtDeviceConfig;
                // Clearing first keeps a second Start, as in Restart, from adding devices twice.
                _deviceInfos.Clear();
                _devices.Clear();
                foreach(var serialSetting in config.SerialSettings)
                {
                    // Only types in this service's own assembly are found, and an unresolved name
                    // is logged and skipped without ending the loop.
                    var deviceType = GetType().Assembly.GetType(serialSetting.TypeName);
                    if(deviceType == null)
                    {
                        _loggingService.Log($"Could not find device with type: '{serialSetting.TypeName}'", LogLevel.Warning);
                        continue;
                    }
                    var deviceGuid = Guid.NewGuid();
                    _loggingService.Log($"Creating SerialDevice for {deviceType.Name}");
                    // The type needs a public parameterless constructor and must implement
                    // ISerialDevice, or the exception ends the loop in the catch below.
                    var device = (ISerialDevice) Activator.CreateInstance(deviceType);
                    device.Guid = deviceGuid;
                    device.Connect(serialSetting);
                    _devices.Add(device);

                    // Cache device.
                    var attribute = deviceType.GetCustomAttribute<DeviceAttribute>();
                    // The name joins model and port, e.g. Model "AR" with PortNumber 3 gives "AR
                    // (COM3)"; a type without DeviceAttribute throws here and also ends the loop.
                    _deviceInfos.Add(new DeviceInfo
                    {
                        Guid = deviceGuid,
                        Name = $"{device.Model} (COM{serialSetting.PortNumber})",
                        Type = attribute.Type
                    });

                    device.MessageReceived += OnMessageReceived;
                }
                _loggingService.Log("Opht-Device Runtime Service startup completed!");

            }
            catch (Exception ex)
            {
                // Errors are logged but not rethrown, so devices added before the failure stay
                // connected and listed.
                _loggingService.Log(ex, LogLevel.Error);
            }

        }
        /// <summary>
        /// Each non-null reading gets a fresh Guid, which is the key Remove looks up, and
        /// subscribers are notified even when the data is null.
        /// </summary>
        private void OnMessageReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                e.Data.Guid = Guid.NewGuid();
                DeviceDataCache.Add(e.Data);
            }
            DataChanged?.Invoke(this, new DeviceDataReceivedEventArgs(e.Data));
        }

        public void Stop()
        {
            try
            {
                foreach (var device in _devices)
                {
                    device.Disconnect();
                }
                // Device infos stay until the next Start clears them, so GetDevicesWithExport
                // still lists them after Stop.
                _devices.Clear();
                DeviceDataCache.Clear();
            }
            catch (Exception ex)
            {
                _loggingService.Log(ex, LogLevel.Error);
                throw;
            }

        }

        public void Restart()
        {
            try
            {
                Stop();
                Start();
            }
            catch (Exception ex)
            {
                _loggingService.Log(ex, LogLevel.Error);
                throw;
            }
        }

        /// <summary>
        /// An unknown Guid removes nothing and raises no event; a hit raises DataChanged with null
        /// data.
        /// </summary>
        public void Remove(Guid guid)
        {
            lock (DeviceDataCache)
            {
                var itemToRemove = DeviceDataCache.FirstOrDefault(c => c.Guid.Equals(guid));
                if (itemToRemove != null)
                {
                    DeviceDataCache.Remove(itemToRemove);
                    DataChanged?.Invoke(this, new DeviceDataReceivedEventArgs(null));
                }
            }
        }

        public IEnumerable<IDeviceInfo> GetDevicesWithExport()
        {
            return _deviceInfos.Where(x => x.Type == DeviceType.Export);
        }

        public Task Send(Guid guid, IOphtObjectiveRefraction ophtObjectiveRefraction)
        {
            // Single throws before any task starts if no device, or more than one, has the Guid;
            // errors from the send itself surface through the returned task.
            var device = _devices.Single(x => x.Guid == guid);
            return Task.Run(() =>
            {
                device.Send(new ObjectiveMessage(ophtObjectiveRefraction));
            });
        }
    }
}
