/*
 * Tests device handling without hardware. A Kr8100P subclass is fed device text directly and
 * raises the messages parsed from it. DeviceRuntimeService registers itself as the device manager
 * and removes cached measurements. An objective message with one eye becomes an entity with both
 * eyes, through an entity factory bound in the kernel. Each test gets its own KernelScope,
 * disposed after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Belvinix.Client.Libs.DeviceOpht;
using Belvinix.Client.Libs.DeviceOpht.Core;
using Belvinix.Client.Libs.DeviceOpht.Devices.Topcon.Opht;
using Belvinix.Client.Libs.DeviceOpht.Message.Opht;
using Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Topcon;
using Belvinix.Common.Classes;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Config.Device;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Devices;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Tests.Common;
using Moq;
using Xunit;

namespace Belvinix.Tests.Devices
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time; this class and ProtocolTests both work
    /// on the kernel through KernelScope.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public sealed class DeviceTests : IDisposable
    {
        /// <summary>
        /// Mono cannot open a pseudo-terminal as a serial port (its modem-control ioctls fail), so
        /// the test hands the device what its poll loop would have read.
        /// </summary>
        private class ReadKr8100P : Kr8100P
        {
            /// <summary>
            /// Hands the text, parsed by AsciiChar.Parse, to the handler the poll loop would call.
            /// </summary>
            public void Read(string data) => OnDataRead(AsciiChar.Parse(data));
        }

        private readonly KernelScope _scope = new KernelScope();

        public void Dispose()
        {
            _scope.Dispose();
        }

        private DeviceRuntimeService CreateRuntime()
        {
            var config = new Mock<IConfigService<BelvinixConfig>>();
            config.Setup(c => c.GetConfig()).Returns(new BelvinixConfig());
            // The config mock returns a default BelvinixConfig, and logging goes to the scope's
            // mock.
            return new DeviceRuntimeService(config.Object, _scope.Logging.Object);
        }

        [Fact]
        public void ADeviceUsesTheConfiguredProtocolAndRaisesEachMessageItReads()
        {
            var device = new ReadKr8100P();
            var received = new List<DeviceData>();
            device.MessageReceived += (s, e) => received.Add(e.Data);

            // Port 99 cannot be opened, yet Connect keeps the setting, and the protocol named by
            // its full type name parses the later Read.
            Assert.ThrowsAny<IOException>(() => device.Connect(new SerialSetting { PortNumber = 99, ProtocolType = typeof(Std1Protocol).FullName, BaudRate = 9600 }));
            device.Read("CL[CR]FR- 1.25+ 0.50 90[CR]FL- 2.00+ 0.75180[CR]AR+ 2.00[CR]AL+ 2.25[CR]PD63.5    [CR]*[CR][EOT]");

            Assert.False(device.IsConnected);
            Assert.Equal(9600, device.SerialSetting.BaudRate);
            // DataBits and Encoding are not set above, so 8 and ASCII are the defaults.
            Assert.Equal(8, device.SerialSetting.DataBits);
            Assert.Equal(Encoding.ASCII.WebName, device.SerialSetting.Encoding.WebName);
            var glasses = Assert.IsType<GlassesMessage>(Assert.Single(received));
            Assert.Equal(63.5m, glasses.PupillaryDistance);
            Assert.NotEqual(default(DateTime), glasses.ImportTimestamp);
        }

        [Fact]
        public void TheRuntimeServesItselfAsDeviceManagerAndDiscardsAMeasurement()
        {
            // A first runtime is created and dropped; the manager resolved below is the second, so
            // a later runtime takes over the registration.
            CreateRuntime();
            var runtime = CreateRuntime();
            var changes = new List<DeviceDataReceivedEventArgs>();
            runtime.DataChanged += (s, e) => changes.Add(e);
            var measurement = new ObjectiveMessage { Guid = Guid.NewGuid() };
            runtime.DeviceDataCache.Add(measurement);

            runtime.Start();
            // Removing by Guid empties the cache and raises DataChanged once, with no data.
            runtime.Remove(measurement.Guid);

            Assert.Same(runtime, BelvinixInject.Get<IDeviceManager>());
            Assert.Empty(runtime.DeviceDataCache);
            Assert.Null(Assert.Single(changes).DeviceData);
            Assert.Empty(runtime.GetDevicesWithExport());
        }

        [Fact]
        public void AMeasurementWithOneEyeBecomesAnEntityWithBothEyes()
        {
            var factory = new Mock<IEntityFactory>();
            factory.Setup(f => f.Create<IOphtObjectiveRefraction>()).Returns(() => new Mock<IOphtObjectiveRefraction>().SetupAllProperties().Object);
            factory.Setup(f => f.Create<IOphtObjectiveRefractionValue>()).Returns(() => new Mock<IOphtObjectiveRefractionValue>().SetupAllProperties().Object);
            // ToEntity takes no factory argument, so it gets this one from the kernel;
            // SetupAllProperties lets the mocks keep the values written to them.
            _scope.Kernel.Bind<IEntityFactory>().ToConstant(factory.Object);
            var message = new ObjectiveMessage { OD = new ObjectiveValue(-1.25m, -0.5m, 90), PupillaryDistance = 64.5m };

            var entity = message.ToEntity();

            Assert.Equal(64.5m, entity.PupillaryDistance);
            Assert.Equal(new decimal?[] { -1.25m, -0.5m, 90 }, new[] { entity.OD.Sphere, entity.OD.Cylinder, entity.OD.Axis });
            // OS was never set on the message, yet the entity has an OS value with empty fields.
            Assert.Null(entity.OS.Sphere);
        }
    }
}
