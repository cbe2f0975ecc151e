using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Belvinix.Common.Classes;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Interfaces.Devices
{
  /// <summary>
  /// The connected devices: the data they sent that is not yet taken over, and the export to them.
  /// </summary>
  public interface IDeviceManager
  {
    ObservableCollection<DeviceData> DeviceDataCache { get; }

    event EventHandler<DeviceDataReceivedEventArgs> DataChanged;

    void Remove(Guid guid);

    IEnumerable<IDeviceInfo> GetDevicesWithExport();

    Task Send(Guid guid, IOphtObjectiveRefraction ophtObjectiveRefraction);
  }
}
