using System;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// A connected device: its id in the runtime, its name and its kind.
  /// </summary>
  public interface IDeviceInfo
  {
    Guid Guid { get; set; }
    string Name { get; set; }
    DeviceType Type { get; set; }
  }
}
