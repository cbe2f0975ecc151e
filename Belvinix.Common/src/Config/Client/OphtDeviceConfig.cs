/*
 * Holds a device's serial-port settings. The constructor starts the list empty, so a new instance
 * never has a null SerialSettings.
 */
using System.Collections.Generic;
using Belvinix.Common.Config.Device;

namespace Belvinix.Common.Config.Client
{
    public class OphtDeviceConfig
    {
        public List<SerialSetting> SerialSettings { get; set; }

        public OphtDeviceConfig()
        {
            SerialSettings = new List<SerialSetting>();
        }
    }
}
