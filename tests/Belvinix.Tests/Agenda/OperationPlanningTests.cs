/*
 * Checks the operation planning view models: the planning screen, printing an operation day, and
 * the schema editor. The first test builds a real operation day from a schema with
 * AgendaBusinessEngine. It then resolves the view model from a kernel with the agenda module
 * loaded and mocked repositories bound. The second goes through the real settings and reporting
 * repositories over an in-memory database. It writes a docx template into a temporary folder,
 * waits for the office-suite mock to be asked to open the result, and reads the file's texts back.
 * The third checks that saving a new schema twice adds it only once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Client.Modules.AgendaModule;
using Belvinix.Client.Modules.AgendaModule.ViewData.OperationPlanning;
using Belvinix.Client.Modules.AgendaModule.ViewModels;
using Belvinix.Common.Config;
using Belvinix.Common.Data.BusinessEngines;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Entities.AgendaModule;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.DataAccess;
using Belvinix.Tests.Common;
using Belvinix.Tests.DataAccess;
using Common.Interfaces;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.Agenda
{
    /// <summary>
    /// Every test here opens a KernelScope and so has to run alone in the kernel collection.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class OperationPlanningTests
    {
        [Fact]
        public async Task TheOperationDaysListTheirSlotsAndABookedSlotKeepsOneOperation()
        {
            using (var scope = new KernelScope())
            {
                var doctor = AgendaTests.Doctor(1, "AB");
                // DayOfWeek counts Sunday as 0, and the schema's weekday shifts it so Monday is 0.
                // For example, a Tuesday gives (2 + 6) % 7 = 1 and a Sunday gives (0 + 6) % 7 = 6.
                var tomorrow = DateTime.Today.AddDays(1);
                // A schema on tomorrow's weekday, 08:00 to 09:00 in half hours.
                var schema = new OperationPlanningSchema { WeekDay = ((int)tomorrow.DayOfWeek + 6) % 7, StartTime = TimeSpan.FromHours(8), EndTime = TimeSpan.FromHours(9), Interval = 30, Title = "OP" };
                // The day comes from the real engine, so its slots and operations follow the
                // schema as the program would create them.
                var day = new AgendaBusinessEngine().CreateOperationDayOnDate(tomorrow, schema, doctor);
                var patient = new Patient { Id = 9 };
                var agenda = new Mock<IAgendaRepository>();
                agenda.Setup(a => a.GetOperationSchemataForUser(1)).ReturnsAsync(new IOperationPlanningSchema[] { schema });
                agenda.Setup(a => a.GetOperationDaysForUser(1)).ReturnsAsync(new[] { day });
                agenda.Setup(a => a.Get<IPatient>(9)).ReturnsAsync(patient);
                var users = new Mock<IUserRepository>();
                // Two active doctors are offered, and the one expected as vm.Doctor is the
                // authenticated doctor 1.
                users.Setup(u => u.GetAllActive<IDoctor>()).ReturnsAsync(new IDoctor[] { AgendaTests.Doctor(2, "CD"), doctor });
                // These bindings precede the resolve below, so the view model's constructor
                // receives these objects.
                scope.Kernel.Bind<IAgendaRepository>().ToConstant(agenda.Object);
                scope.Kernel.Bind<IUserRepository>().ToConstant(users.Object);
                scope.Kernel.Bind<IReportingRepository>().ToConstant(Mock.Of<IReportingRepository>());
                scope.Kernel.Bind<IPatientRepository>().ToConstant(Mock.Of<IPatientRepository>(p => p.SelectedPatientId == 9));
                scope.Kernel.Bind<IPatientChildWindowService>().ToConstant(Mock.Of<IPatientChildWindowService>());
                scope.Kernel.Bind<ILanguageService>().ToConstant(Mock.Of<ILanguageService>());
                scope.Kernel.Bind<IAuthService>().ToConstant(Mock.Of<IAuthService>(a => a.AuthenticatedUser == doctor));
                scope.Kernel.Bind<IAgendaBusinessEngine>().To<AgendaBusinessEngine>();
                scope.Kernel.Load(new AgendaNinjectModule());
                var vm = scope.Kernel.Get<OperationPlanningVM>();

                await vm.OnNavigatedToAsync(null);
                // The first slot has its type changed before the slots are made. The asserts below
                // then find the selected patient 9 on it.
                vm.ChangeSlotTypeCommand.Execute(vm.Slots.First());
                vm.MakeSlotsCommand.Execute(null);

                Assert.Same(doctor, vm.Doctor);
                // The date list starts with a date label, and the day from the repository is the
                // selected one.
                Assert.IsType<DateLabel>(vm.OperationDates.First());
                Assert.Same(day, vm.SelectedOperationDay);
                // The weekday comes back as a free day a week later.
                Assert.Equal(tomorrow.AddDays(7), vm.OperationDates.OfType<FreeDaySlot>().First().Date);
                // From 08:00 to 09:00 every 30 minutes gives two slots, 08:00 and 08:30; 09:00
                // itself is the end and gets no slot.
                Assert.Equal(new[] { TimeSpan.FromHours(8), TimeSpan.Parse("08:30") }, vm.Slots.Select(s => s.Time));
                Assert.Same(patient, vm.Slots.First().Operation.Patient);
                // The day keeps one operation per slot, two in all, and the changed slot is
                // counted in NoFree as 1. No new operation is added through the repository.
                Assert.Equal(2, day.Operations.Count());
                Assert.Equal(1, vm.OperationDates.OfType<OperationDaySlot>().Single().NoFree);
                agenda.Verify(a => a.Add(It.IsAny<IOperation>()), Times.Never);
            }
        }

        /// <summary>
        /// Through the real reporting repository, on a server configuration whose folders are in
        /// a temporary folder of their own.
        /// </summary>
        [Fact]
        public async Task AnOperationDaysAgendaIsWrittenWithItsOperationsInOrderAndOpened()
        {
            // A folder under a new GUID, so files from other runs cannot be picked up and the
            // finally block deletes only this test's files.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            using (var scope = new KernelScope())
                try
                {
                    var day = new OperationDay { Id = 4 };
                    // The operations are listed with 09:30 first. The document is expected with
                    // 08:00 first, so printing orders them by start time.
                    day.Operations = new List<Operation>
                    {
                        new Operation { Start = TimeSpan.Parse("09:30"), Patient = new PatientBuilder().Get() },
                        new Operation { Start = TimeSpan.FromHours(8), IsFreePatient = true, FreePatientName = "Gast" }
                    };
                    // One in-memory database, seeded with the day, backs the settings, the file
                    // transfer and the reporting repositories alike.
                    var database = new InMemoryContextFactory(day);
                    var settings = new SettingsRepository(database);
                    await settings.SaveServerConfig(new BelvinixServerConfig
                    {
                        BaseDirectory = folder, TemplatesDirectory = "Templates", TemporaryFilesDirectory = "Temp",
                        DocumentConfig = new DocumentConfig { DocumentFormat = "docx" }
                    });
                    // The template path is computed from the configuration read back, so it
                    // matches where the reporting repository will look.
                    var template = FileTransferService.TemplatePath(await settings.GetServerConfig(), "OpAgenda");
                    Directory.CreateDirectory(Path.GetDirectoryName(template));
                    File.WriteAllBytes(template, ReportingRepositoryTests.Docx(new[] { new[] { "{Day.Operations.Start}" }, new[] { "{Day.Operations.PatientField}" } }));
                    // The completion source completes when the office-suite mock is asked to open
                    // a file, and it carries that file.
                    var opened = new TaskCompletionSource<FileInfo>();
                    var suite = new Mock<IOfficeSuiteHandler>();
                    suite.Setup(s => s.OpenFileFaF(It.IsAny<FileInfo>())).Callback<FileInfo>(opened.SetResult);
                    scope.Kernel.Bind<IOfficeSuiteHandler>().ToConstant(suite.Object);
                    // Only the reporting side is real; every other dependency is a mock, and the
                    // language is set to "de".
                    var vm = new OperationPlanningVM(Mock.Of<IAgendaRepository>(), Mock.Of<IAgendaChildWindowService>(), Mock.Of<IAgendaBusinessEngine>(),
                        Mock.Of<IPatientRepository>(), Mock.Of<IPatientChildWindowService>(), Mock.Of<IUserRepository>(),
                        new ReportingRepository(database, new FileTransferService(database), settings),
                        Mock.Of<ILanguageService>(l => l.CurrentLanguageStringIso == "de"), Mock.Of<IDateProvider>(), Mock.Of<IAuthService>());

                    vm.PrintOperationDayCommand.Execute(day);

                    // Printing completes asynchronously, so the test waits up to 60 seconds and
                    // fails if no file was opened by then.
                    Assert.Same(opened.Task, await Task.WhenAny(opened.Task, Task.Delay(60000)));
                    Assert.StartsWith("OpAgenda ", opened.Task.Result.Name);
                    // The start times and patients come out in time order, and the free patient is
                    // shown by its FreePatientName.
                    Assert.Equal(new[] { "08:00:00\n09:30:00", "Gast\nMüsterli Fritz *23.03.1950 00:00:00 (1)" },
                        ReportingRepositoryTests.DocxTexts(File.ReadAllBytes(opened.Task.Result.FullName)));
                }
                finally
                {
                    // Runs even when an assertion above fails, so the temporary folder never
                    // outlives the test.
                    if (Directory.Exists(folder))
                        Directory.Delete(folder, true);
                }
        }

        [Fact]
        public void ANewSchemaIsAddedOnceHoweverOftenItIsSaved()
        {
            using (var scope = new KernelScope())
            {
                var schema = new OperationPlanningSchema();
                // The schema view model takes no entity factory in its constructor, so the factory
                // for new schemas is bound in the kernel.
                scope.Kernel.Bind<IEntityFactory>().ToConstant(Mock.Of<IEntityFactory>(f => f.Create<IOperationPlanningSchema>() == schema));
                var agenda = new Mock<IAgendaRepository>();
                var vm = new OperationSchemasVM(Mock.Of<ICacheRepository>(), agenda.Object, Mock.Of<ILanguageService>(), Mock.Of<IAuthService>());

                vm.NewSchemaCommand.Execute(null);
                vm.SaveCommand.Execute(null);
                vm.SaveCommand.Execute(null);

                Assert.Same(schema, vm.SelectedOperationPlanningSchema);
                agenda.Verify(a => a.Add<IOperationPlanningSchema>(schema), Times.Once);
                // Each SaveCommand saves, but the schema is added only on the first one.
                agenda.Verify(a => a.Save(), Times.Exactly(2));
            }
        }
    }
}
