/*
 * Drives the consultation's device-import badge and selection, the device settings, the patient
 * classifications and the autocomplete settings as view models resolved from a per-test
 * KernelScope. The constructor binds each mocked repository and service as a constant before any
 * test resolves a view model, so every view model the kernel builds shares the same mocks. Dispose
 * tears the scope down after each test. The tests run commands in the order a user would and then
 * verify the repository calls, config saves and published events that follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Client.Libs.DeviceOpht;
using Belvinix.Client.Libs.DeviceOpht.Devices.Nidek.Opht;
using Belvinix.Client.Libs.DeviceOpht.Devices.Topcon.Opht;
using Belvinix.Client.Libs.DeviceOpht.Message.Opht;
using Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Topcon;
using Belvinix.Client.Modules.ConsultationOphtModule.ChildWindowService;
using Belvinix.Client.Modules.ConsultationOphtModule.ViewModels;
using Belvinix.Common.Classes;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Config.Device;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Devices;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Tests.Common;
using Microsoft.Practices.Prism.PubSubEvents;
using Moq;
using Ninject;
using Xunit;

namespace Belvinix.Tests.Consultation
{
    /// <summary>
    /// The consultation's header panels, dialogs and settings as the kernel builds them, over
    /// mocked repositories; the selected patient is 3 and the signed-in user 7.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public sealed class ConsultationDialogTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a fresh instance for each test, so bindings made inside one test never
        /// reach the next.
        /// </summary>
        private readonly KernelScope _scope = new KernelScope();
        private readonly Mock<IConsultationRepository> _repository = new Mock<IConsultationRepository>();
        private readonly Mock<IPatientRepository> _patients = new Mock<IPatientRepository>();
        private readonly Mock<IOphtChildWindowService> _dialogs = new Mock<IOphtChildWindowService>();
        private readonly Mock<IConfigService<BelvinixConfig>> _config = new Mock<IConfigService<BelvinixConfig>>();
        private readonly Mock<IEntityFactory> _factory = new Mock<IEntityFactory>();
        private readonly Doctor _user = new Doctor { Id = 7, Token = "DR" };

        public ConsultationDialogTests()
        {
            // SetupProperty starts SelectedPatientId at 3 and still stores any value set later.
            _patients.SetupProperty(p => p.SelectedPatientId, 3);
            var auth = new Mock<IAuthService>();
            auth.Setup(a => a.AuthenticatedUser).Returns(_user);
            _config.Setup(c => c.GetConfig()).Returns(new BelvinixConfig());
            var kernel = _scope.Kernel;
            kernel.Bind<IConsultationRepository>().ToConstant(_repository.Object);
            kernel.Bind<IPatientRepository>().ToConstant(_patients.Object);
            kernel.Bind<IOphtChildWindowService>().ToConstant(_dialogs.Object);
            kernel.Bind<IConfigService<BelvinixConfig>>().ToConstant(_config.Object);
            kernel.Bind<IEntityFactory>().ToConstant(_factory.Object);
            kernel.Bind<IAuthService>().ToConstant(auth.Object);
        }

        public void Dispose()
        {
            _scope.Dispose();
        }

        /// <summary>
        /// Resolved from the scope's kernel on each use; the tests subscribe and publish through it
        /// to watch and drive the view models.
        /// </summary>
        private IEventAggregator Events => _scope.Kernel.Get<IEventAggregator>();

        [Fact]
        public async Task APendingMeasurementIsImportedIntoTheSelectedPatientAndLeavesTheBadge()
        {
            // A fresh entity on every Create lets the import build both eyes; the verify below
            // expects an OS value with no sphere, since the message carries only OD.
            _factory.Setup(f => f.Create<IOphtGlasses>()).Returns(() => new OphtGlasses());
            _factory.Setup(f => f.Create<IOphtGlassesValue>()).Returns(() => new OphtGlassesValue());
            var runtime = _scope.Kernel.Get<DeviceRuntimeService>();
            var glasses = new GlassesMessage { Guid = Guid.NewGuid(), ImportTimestamp = DateTime.Now, PupillaryDistance = 63.5m, OD = new GlassesValue { Sphere = -1.25m } };
            // The objective message is a minute older, and the selection is expected to list the
            // newer glasses message before it.
            var objective = new ObjectiveMessage { Guid = Guid.NewGuid(), ImportTimestamp = DateTime.Now.AddMinutes(-1) };
            runtime.DeviceDataCache.Add(objective);
            runtime.DeviceDataCache.Add(glasses);
            var badge = _scope.Kernel.Get<DataNotificationVM>();
            var selection = _scope.Kernel.Get<DataSelectionVM>();
            // Both view models read the same runtime cache, so the badge counts 2 before anything
            // is imported.
            await badge.OnNavigatedToAsync(null);
            await selection.OnNavigatedToAsync(null);
            Assert.Equal(2, badge.DeviceDataCount);
            Assert.Equal(new DeviceData[] { glasses, objective }, selection.DeviceData);
            var reloads = new List<int>();
            Events.GetEvent<SelectedPatientChangedEvent>().Subscribe(reloads.Add);
            // The import dialog mock returns whatever the selection currently holds as
            // WasActionTaken, tying the badge click to what was done in the selection.
            _dialogs.Setup(d => d.ImportData()).ReturnsAsync(() => selection.WasActionTaken);

            // Importing the glasses takes it out of the cache at once, dropping the badge to 1;
            // removing the objective then empties the cache without importing it, which the Never
            // verify checks.
            selection.ImportCommand.Execute(glasses);
            Assert.Equal(1, badge.DeviceDataCount);
            selection.RemoveCommand.Execute(objective);
            // The badge click opens the import dialog; since an action was taken,
            // SelectedPatientChangedEvent is published once with patient 3.
            badge.ButtonClickCommand.Execute(null);

            _repository.Verify(r => r.AssignGlassesToPatient(It.Is<IOphtGlasses>(g => g.PupillaryDistance == 63.5m && g.OD.Sphere == -1.25m && g.OS.Sphere == null), 3));
            _repository.Verify(r => r.AssignObjectiveRefractionToPatient(It.IsAny<IOphtObjectiveRefraction>(), It.IsAny<int>()), Times.Never);
            Assert.Empty(runtime.DeviceDataCache);
            Assert.Empty(selection.DeviceData);
            Assert.Equal(0, badge.DeviceDataCount);
            Assert.Equal(new[] { 3 }, reloads);
        }

        [Fact]
        public async Task DeviceSettingsAreSavedToTheConfigAndTheDevicesRestart()
        {
            // The stored config already holds one serial row using the NEW protocol on port 3 at
            // 9600 baud with a carriage return appended; this same object must be saved back.
            var stored = new BelvinixConfig();
            stored.OphtDeviceConfig.SerialSettings.Add(new SerialSetting
            {
                TypeName = typeof(Kr8100P).FullName, ProtocolType = typeof(NewProtocol).FullName, PortNumber = 3, BaudRate = 9600, AppendCr = true
            });
            _config.Setup(c => c.GetConfig()).Returns(stored);
            var manager = new Mock<IDeviceManager>();
            // As adds IRuntimeService to the same mock object, so a restart reaching the bound
            // device manager through that interface is recorded on runtime.
            var runtime = manager.As<IRuntimeService>();
            _scope.Kernel.Bind<IDeviceManager>().ToConstant(manager.Object);
            var settings = _scope.Kernel.Get<OphtDeviceSettingsVM>();
            await settings.OnNavigatedToAsync(null);
            var row = Assert.Single(settings.SerialSettings);
            Assert.Equal("KR-8100P", row.Device.DisplayName);
            // The row lists the device's protocols, matches the stored ProtocolType back to the
            // NEW instance, and shows port number 3 as COM3.
            Assert.Equal(new[] { "EXT", "NEW", "STD1" }, row.Device.Protocols.Select(p => p.Name).OrderBy(n => n));
            Assert.Same(row.Device.Protocols.Single(p => p.Name == "NEW"), row.Protocol);
            Assert.Equal("COM3", row.ComPort);

            // Adding a row, picking a device and a port, then saving appends a second setting to
            // the stored config.
            settings.AddCommand.Execute(null);
            settings.SerialSettingModel.Device = settings.Devices.Single(d => d.Type == typeof(Rt2100));
            settings.SerialSettingModel.ComPort = "COM5";
            settings.SaveCommand.Execute(null);

            _config.Verify(c => c.SaveConfig(stored));
            // The new row keeps no protocol, parses COM5 to port 5, and leaves baud rate 0 and
            // AppendCr false; the empty protocol field in the format string gives the double
            // space.
            Assert.Equal(new[] { typeof(Kr8100P).FullName + " NEW 3 9600 True", typeof(Rt2100).FullName + "  5 0 False" },
                stored.OphtDeviceConfig.SerialSettings.Select(s => $"{s.TypeName} {(s.ProtocolType == null ? "" : "NEW")} {s.PortNumber} {s.BaudRate} {s.AppendCr}"));
            runtime.Verify(r => r.Restart());
        }

        [Fact]
        public async Task ANewNidekRowConnectsWithItsProtocolsParityAndHandshake()
        {
            var settings = _scope.Kernel.Get<OphtDeviceSettingsVM>();
            await settings.OnNavigatedToAsync(null);
            settings.AddCommand.Execute(null);
            settings.SerialSettingModel.Device = settings.Devices.Single(d => d.Type == typeof(Rt2100));
            settings.SerialSettingModel.ComPort = "COM99";
            // Built directly rather than through the kernel, to receive the entity made from the
            // new row.
            var device = new Rt2100();

            // No COM99 port is expected, so Connect throws an IOException, yet the serial setting
            // it took is still set on the device.
            Assert.ThrowsAny<IOException>(() => device.Connect(settings.SerialSettingModel.ToEntity()));

            // The row set neither parity nor handshake, yet the device ends with odd parity and
            // RTS plus XOn/XOff.
            Assert.Equal((Parity.Odd, Handshake.RequestToSendXOnXOff), (device.SerialSetting.Parity, device.SerialSetting.Handshake));
        }

        [Fact]
        public void AClassificationIsAddedToAndRemovedFromTheSelectedPatient()
        {
            // Only GLA is stored at first; loading is triggered by publishing
            // SelectedPatientChangedEvent for patient 3 below.
            _repository.Setup(r => r.GetClassificationsForPatient(3))
                .ReturnsAsync(new IOphtPatientClassification[] { new OphtPatientClassification { InternalName = "GLA" } });
            var classifications = _scope.Kernel.Get<OphtPatientClassificationsVM>();
            var changes = 0;
            // keepSubscriberReferenceAlive makes Prism hold the lambda strongly; a weak
            // subscription to a closure nothing else references could be collected before the
            // events fire.
            Events.GetEvent<ClassificationsChanged>().Subscribe(o => changes++, keepSubscriberReferenceAlive: true);

            Events.GetEvent<SelectedPatientChangedEvent>().Publish(3);
            classifications.SelectCommand.Execute(PatientClassificationType.Cornea);
            classifications.DeselectCommand.Execute(PatientClassificationType.Glaucoma);

            // After both commands the displayed selection is still asserted to be GLA, while the
            // repository receives COR added and GLA removed, and ClassificationsChanged fires once
            // for each.
            Assert.Equal(new[] { "GLA" }, classifications.PatientClassificationTypes.Where(t => t.IsSelected).Select(t => t.DisplayName));
            Assert.DoesNotContain(PatientClassificationType.Undefined, classifications.PatientClassificationTypes);
            _repository.Verify(r => r.AddClassificationToPatient(3, "COR"));
            _repository.Verify(r => r.RemoveClassificationToPatient(3, "GLA"));
            Assert.Equal(2, changes);
        }

        [Fact]
        public async Task ShortcutsAreFilteredAddedAndTheUsersOwnSavedForTheTextFields()
        {
            // The repository returns the staff member first and the signed-in doctor second, yet
            // StaffMembers is expected as DR then MPA.
            var staff = new Staff { Id = 8, Token = "MPA" };
            var userRepository = new Mock<IUserRepository>();
            userRepository.Setup(u => u.GetAllActive<IStaff>()).ReturnsAsync(new IStaff[] { staff, _user });
            _scope.Kernel.Bind<IUserRepository>().ToConstant(userRepository.Object);
            // The full list holds two shortcuts owned by user 7 and one by user 8; the per-user
            // list for 7 is what the helper's entries match after the save.
            _repository.Setup(r => r.GetAllAutocompletes()).ReturnsAsync(new[]
            {
                Shortcut("od", "oculus dexter", 7), Shortcut("os", "oculus sinister", 8), Shortcut("cat", "cataract", 7)
            });
            _factory.Setup(f => f.Create<ITextAutocomplete>()).Returns(() => new TextAutocomplete());
            _factory.Setup(f => f.Create<ITextAutocompleteAssociation>()).Returns(() => new TextAutocompleteAssociation());
            _repository.Setup(r => r.GetAutocompletesForUser(7)).ReturnsAsync(new[]
            {
                Shortcut("cat", "cataract", 7), Shortcut("nv", "no view", 7), Shortcut("od", "oculus dexter", 7)
            });
            var settings = _scope.Kernel.Get<AutocompleteSettingsVM>();
            await settings.OnNavigatedToAsync(null);
            // The list starts limited to the signed-in user's shortcuts, cat and od, out of the
            // full list.
            Assert.Equal(new[] { "cat", "od" }, settings.Autocompletes.Select(a => a.Shortcut));
            Assert.Equal(new[] { "DR", "MPA" }, settings.StaffMembers.Select(s => s.Token));

            // The filter ignores case: OCULUS finds both oculus entries once the owner limit is
            // lifted.
            settings.FilterCommand.Execute("OCULUS");
            settings.ShowOnlyMine = false;
            Assert.Equal(new[] { "od", "os" }, settings.Autocompletes.Select(a => a.Shortcut));
            settings.AddCommand.Execute(null);
            settings.CurrentAutocomplete.Shortcut = "nv";
            settings.CurrentAutocomplete.Text = "no view";
            settings.StaffMember = _user;
            // The association ties the new shortcut to the chosen staff member before Save adds it
            // and saves the repository.
            settings.AddAssociationCommand.Execute(null);
            settings.SaveCommand.Execute(null);

            _repository.Verify(r => r.Add(settings.CurrentAutocomplete));
            _repository.Verify(r => r.Save());
            // After saving, the helper the text fields use holds the signed-in user's shortcuts in
            // the order the repository returns them.
            Assert.Equal(new[] { "cat", "nv", "od" }, AutocompleteHelper.Entries.Select(e => e.Shortcut));
        }

        /// <summary>
        /// Builds a shortcut owned by one user through a single association.
        /// </summary>
        private static ITextAutocomplete Shortcut(string shortcut, string text, int userId)
        {
            var autocomplete = new TextAutocomplete { Shortcut = shortcut, Text = text };
            autocomplete.AddAssociation(new TextAutocompleteAssociation { UserId = userId });
            return autocomplete;
        }
    }
}
