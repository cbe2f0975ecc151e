using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Client.Modules.AgendaModule;
using Belvinix.Client.Modules.AgendaModule.ViewData.OperationPlanning;
using Belvinix.Client.Modules.AgendaModule.ViewModels;
using Belvinix.Common.Data.BusinessEngines;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Entities.AgendaModule;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Tests.Common;
using Common.Interfaces;
using Moq;
using Xunit;

namespace Belvinix.Tests.Agenda
{
    [Collection(KernelCollection.Name)]
    public class OperationPlanningTests
    {
        [Fact]
        public async Task TheOperationDaysListTheirSlotsAndABookedSlotKeepsOneOperation()
        {
            using (var scope = new KernelScope())
            {
                var doctor = AgendaTests.Doctor(1, "AB");
                var tomorrow = DateTime.Today.AddDays(1);
                // A schema on tomorrow's weekday, 08:00 to 09:00 in half hours.
                var schema = new OperationPlanningSchema { WeekDay = ((int)tomorrow.DayOfWeek + 6) % 7, StartTime = TimeSpan.FromHours(8), EndTime = TimeSpan.FromHours(9), Interval = 30, Title = "OP" };
                var day = new AgendaBusinessEngine().CreateOperationDayOnDate(tomorrow, schema, doctor);
                var patient = new Patient { Id = 9 };
                var agenda = new Mock<IAgendaRepository>();
                agenda.Setup(a => a.GetOperationSchemataForUser(1)).ReturnsAsync(new IOperationPlanningSchema[] { schema });
                agenda.Setup(a => a.GetOperationDaysForUser(1)).ReturnsAsync(new[] { day });
                agenda.Setup(a => a.Get<IPatient>(9)).ReturnsAsync(patient);
                var users = new Mock<IUserRepository>();
                users.Setup(u => u.GetAllActive<IDoctor>()).ReturnsAsync(new IDoctor[] { AgendaTests.Doctor(2, "CD"), doctor });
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
                vm.ChangeSlotTypeCommand.Execute(vm.Slots.First());
                vm.MakeSlotsCommand.Execute(null);

                Assert.Same(doctor, vm.Doctor);
                Assert.IsType<DateLabel>(vm.OperationDates.First());
                Assert.Same(day, vm.SelectedOperationDay);
                // The weekday comes back as a free day a week later.
                Assert.Equal(tomorrow.AddDays(7), vm.OperationDates.OfType<FreeDaySlot>().First().Date);
                Assert.Equal(new[] { TimeSpan.FromHours(8), TimeSpan.Parse("08:30") }, vm.Slots.Select(s => s.Time));
                Assert.Same(patient, vm.Slots.First().Operation.Patient);
                Assert.Equal(2, day.Operations.Count());
                Assert.Equal(1, vm.OperationDates.OfType<OperationDaySlot>().Single().NoFree);
                agenda.Verify(a => a.Add(It.IsAny<IOperation>()), Times.Never);
            }
        }

        [Fact]
        public void AnOperationDaysAgendaIsWrittenForItAndOpened()
        {
            using (var scope = new KernelScope())
            {
                var reporting = new Mock<IReportingRepository>();
                reporting.Setup(r => r.CreateSpecialDocument("OpAgenda", It.Is<Dictionary<string, int>>(v => v.Single().Key == "OperationDay:Day" && v.Single().Value == 4), "de"))
                         .ReturnsAsync("OpAgenda 1.docx");
                var suite = new Mock<IOfficeSuiteHandler>();
                scope.Kernel.Bind<IOfficeSuiteHandler>().ToConstant(suite.Object);
                var vm = new OperationPlanningVM(Mock.Of<IAgendaRepository>(), Mock.Of<IAgendaChildWindowService>(), Mock.Of<IAgendaBusinessEngine>(),
                    Mock.Of<IPatientRepository>(), Mock.Of<IPatientChildWindowService>(), Mock.Of<IUserRepository>(), reporting.Object,
                    Mock.Of<ILanguageService>(l => l.CurrentLanguageStringIso == "de"), Mock.Of<IDateProvider>(), Mock.Of<IAuthService>());

                vm.PrintOperationDayCommand.Execute(new OperationDay { Id = 4 });

                suite.Verify(s => s.OpenFileFaF(It.Is<FileInfo>(f => f.Name == "OpAgenda 1.docx")), Times.Once);
            }
        }

        [Fact]
        public void ANewSchemaIsAddedOnceHoweverOftenItIsSaved()
        {
            using (var scope = new KernelScope())
            {
                var schema = new OperationPlanningSchema();
                scope.Kernel.Bind<IEntityFactory>().ToConstant(Mock.Of<IEntityFactory>(f => f.Create<IOperationPlanningSchema>() == schema));
                var agenda = new Mock<IAgendaRepository>();
                var vm = new OperationSchemasVM(Mock.Of<ICacheRepository>(), agenda.Object, Mock.Of<ILanguageService>(), Mock.Of<IAuthService>());

                vm.NewSchemaCommand.Execute(null);
                vm.SaveCommand.Execute(null);
                vm.SaveCommand.Execute(null);

                Assert.Same(schema, vm.SelectedOperationPlanningSchema);
                agenda.Verify(a => a.Add<IOperationPlanningSchema>(schema), Times.Once);
                agenda.Verify(a => a.Save(), Times.Exactly(2));
            }
        }
    }
}
