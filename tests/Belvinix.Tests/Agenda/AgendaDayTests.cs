/*
 * Runs the day agenda's commands on a real AgendaRepository over an in-memory context seeded with
 * a doctor, an assistant, a patient and the stored appointment. Open builds AgendaMainVM with a
 * mocked cache, dialogs and language, selects today and waits for the day to load. Reloaded runs a
 * command and waits for the next Summary change. After that, the tests read both the stored row
 * and what the day shows. xUnit makes a new instance for each test, so each starts from the
 * 9:00–9:20 appointment.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belvinix.Client.Libs.Controls.AgendaControl.DataStructures;
using Belvinix.Client.Modules.AgendaModule;
using Belvinix.Client.Modules.AgendaModule.ViewModels;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.DataAccess;
using Belvinix.Tests.Common;
using Belvinix.Tests.DataAccess;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.Agenda
{
    /// <summary>
    /// The day agenda's command package as the agenda control runs it, on the real agenda
    /// repository over stored rows: today, doctor 1 has appointment 7 of patient 3 at 9:00.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class AgendaDayTests
    {
        private static readonly DateTime Today = DateTime.Today;

        /// <summary>
        /// How long a load may take: the first query of a test process has EF compile the SQL
        /// Server model, which takes seconds on a slow, busy machine.
        /// </summary>
        private const int Patience = 60000;
        /// <summary>
        /// The builder's doctor is both the appointment's staff and the user that the repository's
        /// auth service reports.
        /// </summary>
        private readonly Doctor _doctor = new DoctorBuilder().Get();
        private readonly PatientAppointment _stored;
        private readonly AgendaRepository _repository;
        private readonly Mock<IAgendaChildWindowService> _dialogs = new Mock<IAgendaChildWindowService>();

        public AgendaDayTests()
        {
            var patient = new PatientBuilder().With(p => p.Id = 3).Get();
            _stored = new PatientAppointment
            {
                Id = 7, Date = Today, StartTime = TimeSpan.FromHours(9), EndTime = TimeSpan.Parse("09:20"),
                Staff = _doctor, StaffId = 1, Patient = patient, PatientId = 3
            };
            var database = new InMemoryContextFactory(_doctor, new AssistantBuilder().With(a => a.Id = 2).Get(), patient, _stored);
            _repository = new AgendaRepository(database, AgendaTests.Settings().Object, Mock.Of<IAuthService>(a => a.AuthenticatedUser == _doctor));
        }

        private async Task<AgendaMainVM> Open()
        {
            // Staff 1 and 2 are selected, so the day has a column for each and an appointment can
            // move to column 2.
            var cache = Mock.Of<ICacheRepository>(c => c.AgendaStaffMemberSelection == new[] { 1, 2 });
            var vm = new AgendaMainVM(_repository, cache, _dialogs.Object, Mock.Of<ILanguageService>(l => l.CurrentLanguageStringIso == "de"));
            await Reloaded(vm, () => vm.SelectedDate = Today);
            return vm;
        }

        /// <summary>
        /// Runs a command of the day and waits until the day is loaded again.
        /// </summary>
        private static async Task Reloaded(AgendaMainVM vm, Action command)
        {
            // The handler is attached before the command runs, so a reload that ends at once is
            // not missed. TrySetResult ignores any later Summary changes.
            var reloaded = new TaskCompletionSource<bool>();
            vm.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "Summary")
                    reloaded.TrySetResult(true);
            };
            command();
            // If the delay wins, the day did not reload within Patience, and the assertion fails
            // instead of the test hanging.
            Assert.Same(reloaded.Task, await Task.WhenAny(reloaded.Task, Task.Delay(Patience)));
        }

        /// <summary>
        /// Single fails if the staff member's column shows no appointment or more than one.
        /// </summary>
        private static IAgendaAppointmentSummary Shown(AgendaMainVM vm, int staffId)
        {
            return vm.Summary.AgendaDays.Single(d => d.StaffId == staffId).Appointments.Single();
        }

        /// <summary>
        /// Each step checks the stored colour, the colour shown after the reload, and whether the
        /// patient is present. In, change and change back keep the patient present with 1, 2, 1.
        /// Out sets 3 and ends presence, and reset sets 0.
        /// </summary>
        [Fact]
        public async Task PatientInChangeOutAndResetStoreTheColoursThatThePresentPatientsListReads()
        {
            using (new KernelScope())
            {
                var vm = await Open();
                foreach (var step in new[]
                {
                    Tuple.Create(vm.PatientInCommand, 1, true), Tuple.Create(vm.PatientChangeCommand, 2, true),
                    Tuple.Create(vm.PatientChangeCommand, 1, true), Tuple.Create(vm.PatientOutCommand, 3, false),
                    Tuple.Create(vm.PatientResetCommand, 0, false)
                })
                {
                    // Shown is read inside the lambda, so each step acts on the summary from the
                    // previous reload.
                    await Reloaded(vm, () => step.Item1.Execute(Shown(vm, 1)));

                    Assert.Equal(step.Item2, _stored.Color);
                    Assert.Equal(step.Item2, Shown(vm, 1).Color);
                    Assert.Equal(step.Item3, (await _repository.GetPresentPatients()).Contains(_stored));
                }
            }
        }

        /// <summary>
        /// The drop's staff 2 and its 10:00 to 10:20 times are stored, and the appointment then
        /// shows in column 2 only. The resize then stores the end that the control already set on
        /// the shown summary.
        /// </summary>
        [Fact]
        public async Task ADropMovesTheAppointmentToTheRowsTimeAndTheColumnsStaffAndAResizeStoresTheEnd()
        {
            using (new KernelScope())
            {
                var vm = await Open();

                await Reloaded(vm, () => vm.UpdateAppointmentCommand.Execute(new AppointmentData
                {
                    Id = 7, Date = Today, Start = TimeSpan.FromHours(10), End = TimeSpan.Parse("10:20"), StaffId = 2
                }));
                Assert.Equal((2, TimeSpan.FromHours(10), TimeSpan.Parse("10:20")), (_stored.StaffId, _stored.StartTime, _stored.EndTime));
                Assert.Equal(7, Shown(vm, 2).Id);
                Assert.Empty(vm.Summary.AgendaDays.Single(d => d.StaffId == 1).Appointments);

                // The control has already stretched the end by one interval.
                var resized = Shown(vm, 2);
                resized.EndTime = TimeSpan.Parse("10:30");
                await Reloaded(vm, () => vm.NotifyTimeChangeCommand.Execute(resized));
                Assert.Equal(TimeSpan.Parse("10:30"), _stored.EndTime);
            }
        }

        [Fact]
        public async Task ACommentIsStoredWithoutReloadingTheDayThatIsTypedIn()
        {
            using (new KernelScope())
            {
                var vm = await Open();
                var shown = vm.Summary;

                Shown(vm, 1).Comment = "Tropfen";
                vm.NotifyCommentChangeCommand.Execute(Shown(vm, 1));

                // The comment is stored without a reload. So the row is polled until it has the
                // comment and IsChanged is false, and Summary must still be the same object.
                Assert.True(SpinWait.SpinUntil(() => _stored.Comment == "Tropfen" && !_stored.IsChanged, Patience));
                Assert.Same(shown, vm.Summary);
            }
        }

        /// <summary>
        /// A free 11:30 row in column 2 opens the new-appointment dialog for staff 2, today and
        /// that time. The patient name opens the consultation for patient 3, and the new-patient
        /// command passes appointment 7.
        /// </summary>
        [Fact]
        public async Task AFreeRowOpensTheNewAppointmentAtItsTimeAndThePatientNameOpensThePatientOrTheNewPatient()
        {
            using (var scope = new KernelScope())
            {
                var vm = await Open();

                await Reloaded(vm, () => vm.NewAppointmentCommand.Execute(new NewAppointmentArgs { StaffId = 2, Time = TimeSpan.Parse("11:30") }));
                vm.PatientSelectCommand.Execute(Shown(vm, 1));
                vm.NewPatientCommand.Execute(Shown(vm, 1));

                _dialogs.Verify(d => d.NewAppointment(2, Today, TimeSpan.Parse("11:30")), Times.Once);
                scope.Navigation.Verify(n => n.ToConsultationMain(3), Times.Once);
                scope.Navigation.Verify(n => n.ToNewPatient(7), Times.Once);
            }
        }
    }
}
