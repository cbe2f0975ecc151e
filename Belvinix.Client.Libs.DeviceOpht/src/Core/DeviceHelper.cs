/*
 * Builds one instance of each concrete ISerialDevice type in this assembly and returns them sorted
 * by model.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Belvinix.Client.Libs.DeviceOpht.Interfaces;

namespace Belvinix.Client.Libs.DeviceOpht.Core
{
    public static class DeviceHelper
    {
        public static IEnumerable<ISerialDevice> GetAllDevices()
        {
            // CreateInstance throws for an implementing type without a public parameterless
            // constructor.
            return typeof(DeviceHelper).Assembly.GetTypes().Where(x => x.GetInterfaces().Contains(typeof(ISerialDevice)))
                .Where(x => x.IsAbstract == false).ToList().Select(x => Activator.CreateInstance(x)).Cast<ISerialDevice>().OrderBy(x => x.Model).ToList();
        }
    }
}
