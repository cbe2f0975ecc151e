/*
 * Tests the agenda's view models against Moq repositories, caches and services: the week view, the
 * appointment and recurring-appointment detail forms, the patient header panel and the agenda main
 * view. Each test builds its mocks, drives a view model through navigation, property changes or
 * commands, and then checks what it loaded, saved or shows with Verify and asserts. Three tests
 * install a RecordingContext as the current SynchronizationContext, hold one repository call open
 * on a TaskCompletionSource and complete it after a newer call. This checks that a late result
 * does not replace newer data, and each of these tests restores the previous context in a finally
 * block. Every test runs inside a KernelScope, and the class is in the KernelCollection test
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belvinix.Client.Modules.AgendaModule;
using Belvinix.Client.Modules.AgendaModule.Tools.Models;
using Belvinix.Client.Modules.AgendaModule.ViewModels;
using Belvinix.Common.Config;
using Belvinix.Common.Config.Agenda;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Extensions;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Tools;
using Belvinix.Tests.Common;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Moq;
using Xunit;

namespace Belvinix.Tests.Agenda
{
    /// <summary>
    /// The agenda's view models with mocked repositories. Paths that open a dialog before their
    /// work (deleting, ticking a reminder) reach the window service, which is null here (it has a WPF type, which Mono cannot load),
    /// and are left to reading.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class AgendaTests
    {
        /// <summary>
        /// HasAgenda is set to true so that the doctor is listed by the week view, which leaves out
        /// the user without an agenda (id 3) in the first test; Id and Token are the values the
        /// assertions compare.
        /// </summary>
        internal static Doctor Doctor(int id, string token) => new Doctor { Id = id, Token = token, HasAgenda = true };

        /// <summary>
        /// The agenda runs from 7:00 to 18:00 in 10-minute steps with a default length of 2. The
        /// expected end of a new appointment at 8:00 matches this: 8:00 + 2 × 10 minutes = 8:20.
        /// The recurring test reads the 7:00 start back as AgendaStartTime.
        /// </summary>
        internal static Mock<ISettingsRepository> Settings()
        {
            var settings = new Mock<ISettingsRepository>();
            // A fresh configuration on each call, as the server sends it.
            settings.Setup(s => s.GetServerConfig()).ReturnsAsync(() => new BelvinixServerConfig
            {
                AgendaConfig = new AgendaConfig { StartTime = TimeSpan.FromHours(7), EndTime = TimeSpan.FromHours(18), Interval = 10, DefaultLength = 2 }
            });
            return settings;
        }


        /// <summary>
        /// Takes alternating names and values, so the count must be even and every name a string: a
        /// lone last name makes pairs[i + 1] throw, and a non-string name fails the cast. The
        /// navigation service and URI are null, so only the parameters carry data.
        /// </summary>
        private static NavigationContext Parameters(params object[] pairs)
        {
            var parameters = new NavigationParameters();
            for (var i = 0; i < pairs.Length; i += 2)
                parameters.Add((string)pairs[i], pairs[i + 1]);
            return new NavigationContext(null, null, parameters);
        }

        /// <summary>
        /// Expects three week loads, in this order: this week's Monday with staff [1] from the
        /// cached selection, next week's Monday with [1] after the date change, and next week's
        /// Monday with [1, 2] after the second doctor is checked.
        /// </summary>
        [Fact]
        public async Task TheWeekReloadsForTheChosenWeekAndTheCheckedStaff()
        {
            using (new KernelScope())
            {
                var first = Doctor(1, "AB");
                var second = Doctor(2, "CD");
                var cache = new Mock<ICacheRepository>();
                // The third user has no agenda and is expected to be missing from StaffMembers,
                // which lists only AB and CD.
                cache.Setup(c => c.AllUsers).Returns(new IUser[] { first, second, new Doctor { Id = 3, HasAgenda = false } });
                // SetupProperty keeps whatever the view model writes, so the updated selection can
                // be read back from the cache later in the test.
                cache.SetupProperty(c => c.AgendaStaffMemberSelection, new[] { 1 });
                var agenda = new Mock<IAgendaRepository>();
                // Each call's Monday and staff ids are recorded in call order, and every call
                // returns the same booked appointment.
                var loads = new List<Tuple<DateTime, int[]>>();
                var booked = new PatientAppointment { Staff = first, Date = DateTime.Today, StartTime = TimeSpan.FromHours(9), EndTime = TimeSpan.FromHours(10), Color = 2 };
                agenda.Setup(a => a.GetAppointmentsForWeek(It.IsAny<DateTime>(), It.IsAny<int[]>()))
                      .Callback<DateTime, int[]>((day, ids) => loads.Add(Tuple.Create(day, ids)))
                      .ReturnsAsync(new IAppointment[] { booked });
                var vm = new WeekViewVM(cache.Object, agenda.Object);

                await vm.OnNavigatedToAsync(null);
                vm.SelectedDate = DateTime.Today.AddDays(7);
                vm.CheckedCommand.Execute(second);

                // StartOfWeek gives the Monday of today's week; for example, a Wednesday gives the
                // Monday two days before it, and the later loads use the Monday seven days after
                // that.
                var monday = DateTime.Today.StartOfWeek(DayOfWeek.Monday);
                Assert.Equal(new[] { "AB", "CD" }, vm.StaffMembers.Select(s => s.Token));
                Assert.Equal(new[] { monday, monday.AddDays(7), monday.AddDays(7) }, loads.Select(l => l.Item1));
                // The staff ids of each load are joined into a string: only "1" before the check,
                // then "1,2" after it.
                Assert.Equal(new[] { "1", "1", "1,2" }, loads.Select(l => string.Join(",", l.Item2)));
                Assert.Equal(new[] { 1, 2 }, cache.Object.AgendaStaffMemberSelection);
                // The booked appointment and one 12:00 marker on Monday per checked staff member.
                Assert.Equal(3, vm.Entries.Count());
                // The 12:00 markers are the entries other than the booked 9:00 appointment; one is
                // expected for each checked id, 1 and 2.
                Assert.Equal(new[] { 1, 2 }, vm.Entries.Where(e => e.Start == TimeSpan.FromHours(12)).Select(e => e.Staff.Id));
            }
        }

        [Fact]
        public void AWeekLoadThatEndsAfterTheNextWeeksLoadIsDropped()
        {
            using (new KernelScope())
            {
                // The test swaps in its own context and puts the previous one back in the finally
                // block, so later tests keep the context they had.
                var previous = SynchronizationContext.Current;
                var context = new RecordingContext();
                SynchronizationContext.SetSynchronizationContext(context);
                try
                {
                    var doctor = Doctor(1, "AB");
                    var cache = new Mock<ICacheRepository>();
                    cache.Setup(c => c.AllUsers).Returns(new IUser[] { doctor });
                    cache.SetupProperty(c => c.AgendaStaffMemberSelection, new[] { 1 });
                    var monday = DateTime.Today.StartOfWeek(DayOfWeek.Monday);
                    // This week's load stays pending until SetResult is called, while next week's
                    // load completes at once with no appointments.
                    var thisWeek = new TaskCompletionSource<IEnumerable<IAppointment>>();
                    var agenda = new Mock<IAgendaRepository>();
                    agenda.Setup(a => a.GetAppointmentsForWeek(monday, It.IsAny<int[]>())).Returns(thisWeek.Task);
                    agenda.Setup(a => a.GetAppointmentsForWeek(monday.AddDays(7), It.IsAny<int[]>())).ReturnsAsync(new IAppointment[0]);
                    var vm = new WeekViewVM(cache.Object, agenda.Object);

                    // LoadData is not awaited, so this week's load is still open when the date
                    // moves to next week.
                    vm.LoadData();
                    vm.SelectedDate = DateTime.Today.AddDays(7);
                    // The stale week's appointment arrives after the newer load has finished; no
                    // entry is expected on this week's days.
                    thisWeek.SetResult(new IAppointment[] { new PatientAppointment { Staff = doctor, Date = DateTime.Today, StartTime = TimeSpan.FromHours(9), EndTime = TimeSpan.FromHours(10) } });

                    // Only the chosen week's 12:00 marker for the checked doctor.
                    Assert.Equal(new[] { monday.AddDays(7) }, vm.Entries.Select(e => e.Day));
                    // An exception from the late continuation would show up as a recorded error,
                    // so none is expected.
                    Assert.Empty(context.Errors);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(previous);
                }
            }
        }

        /// <summary>
        /// Opens two dialogs for staff 3 today at 8:00 with the same mocks. The first saves as a
        /// patient appointment for selected patient 9, created by the authenticated user 5. The
        /// second is switched to a planning appointment before saving.
        /// </summary>
        [Fact]
        public async Task ANewAppointmentIsSavedForTheSelectedPatientOrAsAPlanning()
        {
            using (var scope = new KernelScope())
            {
                var patient = new Patient { Id = 9 };
                var agenda = new Mock<IAgendaRepository>();
                agenda.Setup(a => a.GetAll<IAppointmentTextFavourite>()).ReturnsAsync(new IAppointmentTextFavourite[]
                {
                    new AppointmentTextFavourite { Title = "Late", Type = AgendaFavouriteType.Status.DisplayName, Text = "late" },
                    new AppointmentTextFavourite { Title = "Cataract", Type = AgendaFavouriteType.Operation.DisplayName, Text = "Phaco" }
                });
                var users = new Mock<IUserRepository>();
                users.Setup(u => u.GetAllActive<IStaff>()).ReturnsAsync(new IStaff[] { Doctor(3, "AB") });
                var patients = new Mock<IPatientRepository>();
                patients.Setup(p => p.SelectedPatientId).Returns(9);
                patients.Setup(p => p.Get<IPatient>(9)).ReturnsAsync(patient);
                var factory = new Mock<IEntityFactory>();
                // A Func passed to Returns is run on every call, so each dialog gets its own new
                // entity and the two saves do not share one.
                factory.Setup(f => f.Create<IPatientAppointment>()).Returns(() => new PatientAppointment());
                factory.Setup(f => f.Create<IPlanningAppointment>()).Returns(() => new PlanningAppointment());
                var auth = new Mock<IAuthService>();
                auth.Setup(a => a.AuthenticatedUser).Returns(Doctor(5, "EF"));
                // Collects the DialogResult of every CloseRequested event; both dialogs are
                // expected to close with true.
                var closed = new List<bool?>();
                Func<AppointmentDetailVM> open = () =>
                {
                    var detail = new AppointmentDetailVM(3, DateTime.Today, TimeSpan.FromHours(8), agenda.Object, users.Object, patients.Object,
                        factory.Object, auth.Object, Settings().Object, Mock.Of<IPatientChildWindowService>(), scope.Kernel.Get<IEventAggregator>());
                    detail.CloseRequested += (s, e) => closed.Add(e.DialogResult);
                    detail.OnNavigatedTo(null);
                    return detail;
                };

                var vm = open();
                vm.SaveCommand.Execute(null);
                var planning = open();
                planning.AppointmentType = AppointmentType.PlanningAppointment;
                planning.SaveCommand.Execute(null);

                // Favourites are found under the type names they are stored with.
                Assert.Equal(new[] { "late" }, vm.TextFavourites.Select(f => f.Text));
                // Only the favourite stored under the Operation type name is expected as a choice;
                // the Status favourite appears only among TextFavourites.
                Assert.Equal(new[] { "Phaco" }, vm.OperationChoices);
                agenda.Verify(a => a.Add<IAppointment>(It.Is<IPatientAppointment>(p => p.PatientId == 9 && p.StaffId == 3
                    && p.StartTime == TimeSpan.FromHours(8) && p.EndTime == TimeSpan.Parse("08:20") && p.CreatorId == 5)), Times.Once);
                // The planning keeps the times the patient appointment had.
                agenda.Verify(a => a.Add<IAppointment>(It.Is<IPlanningAppointment>(p => p.StaffId == 3 && p.Color == 4
                    && p.StartTime == TimeSpan.FromHours(8) && p.EndTime == TimeSpan.Parse("08:20"))), Times.Once);
                // One repository Save and one SelectedPatientChanged call are expected for each of
                // the two dialogs.
                agenda.Verify(a => a.Save(), Times.Exactly(2));
                patients.Verify(p => p.SelectedPatientChanged(), Times.Exactly(2));
                Assert.Equal(new bool?[] { true, true }, closed);
            }
        }

        [Fact]
        public void ASavedAppointmentThatTheHeaderShowsReloadsIt()
        {
            using (var scope = new KernelScope())
            {
                var appointment = new PatientAppointment { Id = 7, Date = DateTime.Today, StartTime = TimeSpan.FromHours(9), EndTime = TimeSpan.FromHours(10), PatientId = 9 };
                var agenda = new Mock<IAgendaRepository>();
                agenda.Setup(a => a.GetUndoneAppointmentsForPatient(9)).ReturnsAsync(new IPatientAppointment[] { appointment });
                agenda.Setup(a => a.GetAppointmentForEdit(7)).ReturnsAsync(appointment);
                var patients = new Mock<IPatientRepository>();
                patients.Setup(p => p.SelectedPatientId).Returns(9);
                var auth = new Mock<IAuthService>();
                auth.Setup(a => a.IsAuthenticated).Returns(true);
                var events = scope.Kernel.Get<IEventAggregator>();
                // The header and the detail share the kernel's event aggregator; that shared
                // aggregator is the only link between them in this test.
                var header = new HeaderPanelVM(agenda.Object, patients.Object, events, auth.Object);
                var detail = new AppointmentDetailVM(7, agenda.Object, Mock.Of<IUserRepository>(), patients.Object, Mock.Of<IEntityFactory>(),
                    auth.Object, Settings().Object, Mock.Of<IPatientChildWindowService>(), events);
                detail.OnNavigatedTo(null);

                detail.SaveCommand.Execute(null);

                Assert.Equal(7, header.Items.OfType<PatientAppointmentDisplay>().Single().Id);
                agenda.Verify(a => a.Add<IAppointment>(It.IsAny<IAppointment>()), Times.Never);
                // In total, across building the header and saving, patient 9's undone appointments
                // are expected to be fetched twice. Editing appointment 7 is expected to add
                // nothing new.
                agenda.Verify(a => a.GetUndoneAppointmentsForPatient(9), Times.Exactly(2));
            }
        }

        [Fact]
        public void AnAppointmentSavedAgainAfterAFailedSaveKeepsItsPatient()
        {
            using (var scope = new KernelScope())
            {
                var previous = SynchronizationContext.Current;
                var context = new RecordingContext();
                SynchronizationContext.SetSynchronizationContext(context);
                try
                {
                    // The appointment carries both the Patient object and PatientId 9, and the
                    // assert below checks that the id survives the failed save.
                    var appointment = new PatientAppointment { Id = 7, Date = DateTime.Today, StartTime = TimeSpan.FromHours(9), EndTime = TimeSpan.FromHours(10),
                        Patient = new Patient { Id = 9 }, PatientId = 9 };
                    var agenda = new Mock<IAgendaRepository>();
                    agenda.Setup(a => a.GetAppointmentForEdit(7)).ReturnsAsync(appointment);
                    // SetupSequence makes the first Save throw a TimeoutException and the second
                    // one complete.
                    agenda.SetupSequence(a => a.Save()).ThrowsAsync(new TimeoutException()).Returns(Task.CompletedTask);
                    var detail = new AppointmentDetailVM(7, agenda.Object, Mock.Of<IUserRepository>(), Mock.Of<IPatientRepository>(), Mock.Of<IEntityFactory>(),
                        Mock.Of<IAuthService>(), Settings().Object, Mock.Of<IPatientChildWindowService>(), scope.Kernel.Get<IEventAggregator>());
                    detail.OnNavigatedTo(null);

                    // The first save fails (its error window is null here); the user saves again.
                    detail.SaveCommand.Execute(null);
                    detail.SaveCommand.Execute(null);

                    agenda.Verify(a => a.Save(), Times.Exactly(2));
                    Assert.Equal(9, appointment.PatientId);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(previous);
                }
            }
        }

        [Fact]
        public void TheHeaderKeepsTheNewPatientsAppointmentsWhenTheOldPatientsLoadEndsLast()
        {
            using (var scope = new KernelScope())
            {
                var previous = SynchronizationContext.Current;
                var context = new RecordingContext();
                SynchronizationContext.SetSynchronizationContext(context);
                try
                {
                    // Patient 8's load stays open until SetResult, which comes after patient 9's
                    // appointments have already arrived.
                    var oldLoad = new TaskCompletionSource<IEnumerable<IPatientAppointment>>();
                    var agenda = new Mock<IAgendaRepository>();
                    agenda.Setup(a => a.GetUndoneAppointmentsForPatient(8)).Returns(oldLoad.Task);
                    agenda.Setup(a => a.GetUndoneAppointmentsForPatient(9)).ReturnsAsync(new IPatientAppointment[]
                        { new PatientAppointment { Id = 2, Date = DateTime.Today, PatientId = 9 } });
                    var patients = new Mock<IPatientRepository>();
                    // The header is built while patient 8 is selected, so its first load is for
                    // patient 8.
                    patients.SetupProperty(p => p.SelectedPatientId, 8);
                    var auth = new Mock<IAuthService>();
                    auth.Setup(a => a.IsAuthenticated).Returns(true);
                    var header = new HeaderPanelVM(agenda.Object, patients.Object, scope.Kernel.Get<IEventAggregator>(), auth.Object);

                    // Patient 9 is chosen while patient 8's appointments are still loading.
                    patients.Object.SelectedPatientId = 9;
                    // Patient 9's appointments complete at once, so patient 8's result arrives
                    // last.
                    header.OnPatientChanged(9);
                    oldLoad.SetResult(new IPatientAppointment[] { new PatientAppointment { Id = 1, Date = DateTime.Today, PatientId = 8 } });

                    // Only patient 9's appointment (Id 2) is expected, so the late result for
                    // patient 8 must not replace it.
                    Assert.Equal(new[] { 2 }, header.Items.OfType<PatientAppointmentDisplay>().Select(a => a.Id));
                    Assert.Empty(context.Errors);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(previous);
                }
            }
        }

        [Fact]
        public async Task ARecurringAppointmentIsAppliedToItsOwnStaffOnly()
        {
            using (new KernelScope())
            {
                // The week view left the first doctor checked on the shared cached object.
                var shown = Doctor(1, "AB");
                // The series belongs to staff 2 only, yet doctor 1 is left selected;
                // ApplyRecurringAppointment is expected with [2] alone.
                shown.IsSelected = true;
                var cache = new Mock<ICacheRepository>();
                cache.Setup(c => c.AllUsers).Returns(new IUser[] { shown, Doctor(2, "CD") });
                // The series is monthly and runs six months from today; Periodicity is stored as
                // the enumeration's Value, which the view model is expected to show as IsMonthly.
                var series = new RecurringAppointment { Id = 5, Comment = "OP", Periodicity = PeriodicityType.Monthly.Value, StartDate = DateTime.Today, EndDate = DateTime.Today.AddMonths(6) };
                var agenda = new Mock<IAgendaRepository>();
                agenda.Setup(a => a.GetRecurringAppointmentForEdit(5)).ReturnsAsync(series);
                agenda.Setup(a => a.GetStaffMembersForRecurringAppointment(5)).ReturnsAsync(new[] { 2 });
                var navigation = new Mock<INavigationService>();
                var vm = new RecurringAppointmentDetailVM(Mock.Of<IEntityFactory>(), agenda.Object, navigation.Object, Settings().Object, cache.Object);

                await vm.OnNavigatedToAsync(Parameters(NavigationParameterNames.Mode, FormModeType.Edit, NavigationParameterNames.Id, (int?)5));
                vm.SaveCommand.Execute(null);

                Assert.True(vm.IsMonthly);
                Assert.Equal(TimeSpan.FromHours(7), vm.AgendaStartTime);
                agenda.Verify(a => a.ApplyRecurringAppointment(series, new[] { 2 }), Times.Once);
                // After saving, navigation is expected to return to the agenda on the series'
                // start date, which is today.
                navigation.Verify(n => n.ToAgenda(DateTime.Today), Times.Once);
            }
        }

        [Fact]
        public async Task AWeeklySeriesShowsItsWeekdaysNewOrEdited()
        {
            using (new KernelScope())
            {
                var agenda = new Mock<IAgendaRepository>();
                // The edited series is weekly and has no staff members; the new one comes from the
                // factory mock.
                agenda.Setup(a => a.GetRecurringAppointmentForEdit(5)).ReturnsAsync(new RecurringAppointment { Id = 5, Periodicity = PeriodicityType.Weekly.Value });
                agenda.Setup(a => a.GetStaffMembersForRecurringAppointment(5)).ReturnsAsync(new int[0]);
                var factory = Mock.Of<IEntityFactory>(f => f.Create<IRecurringAppointment>() == new RecurringAppointment());
                // An empty user list lets the detail form load without any staff.
                var cache = Mock.Of<ICacheRepository>(c => c.AllUsers == new IUser[0]);
                var created = new RecurringAppointmentDetailVM(factory, agenda.Object, Mock.Of<INavigationService>(), Settings().Object, cache);
                var edited = new RecurringAppointmentDetailVM(factory, agenda.Object, Mock.Of<INavigationService>(), Settings().Object, cache);

                await created.OnNavigatedToAsync(Parameters(NavigationParameterNames.Mode, FormModeType.New));
                await edited.OnNavigatedToAsync(Parameters(NavigationParameterNames.Mode, FormModeType.Edit, NavigationParameterNames.Id, (int?)5));

                // Both paths, a new series and an edited one, are expected to show the weekday
                // choice.
                Assert.True(created.IsWeekly && created.ShowWeekdays);
                Assert.True(edited.IsWeekly && edited.ShowWeekdays);
            }
        }

        [Fact]
        public async Task TheAgendaOpensOnTheDateItIsNavigatedToAndRemembersIt()
        {
            using (new KernelScope())
            {
                var cache = new Mock<ICacheRepository>();
                // The cached last date is three days ago, and the first navigation, which has no
                // parameters, is expected to open on it.
                cache.SetupProperty(c => c.AgendaLastSelectedDate, DateTime.Today.AddDays(-3));
                cache.Setup(c => c.AgendaStaffMemberSelection).Returns(new[] { 1, 2 });
                var agenda = new Mock<IAgendaRepository>();
                var appointmentDay = DateTime.Today.AddDays(10);
                // The appointment's Date carries 9:00, while the expected SelectedDate is the bare
                // day, so the time of day must be dropped.
                agenda.Setup(a => a.GetAppointmentForEdit(7)).ReturnsAsync(new PatientAppointment { Date = appointmentDay.AddHours(9) });
                var summary = Mock.Of<IAgendaSummary>();
                // The summary is found only for staff [1, 2], the cached selection, and the
                // language code "de".
                agenda.Setup(a => a.GetAgendaSummary(It.IsAny<DateTime>(), new[] { 1, 2 }, "de")).ReturnsAsync(summary);
                var language = Mock.Of<ILanguageService>(l => l.CurrentLanguageStringIso == "de");
                var vm = new AgendaMainVM(agenda.Object, cache.Object, Mock.Of<IAgendaChildWindowService>(), language);

                await vm.OnNavigatedToAsync(null);
                var lastDate = vm.SelectedDate;
                // Navigating to appointment 7 moves the view to that appointment's day and stores
                // the day in the cache.
                await vm.OnNavigatedToAsync(Parameters(NavigationParameterNames.AgendaNavigationType, AgendaNavigationType.ToAppointment,
                    NavigationParameterNames.AgendaMainAppointmentId, 7));
                // The same date again is loaded again.
                await vm.OnNavigatedToAsync(Parameters(NavigationParameterNames.AgendaNavigationType, AgendaNavigationType.SpecificDate,
                    NavigationParameterNames.AgendaMainDate, appointmentDay));

                Assert.Equal(DateTime.Today.AddDays(-3), lastDate);
                Assert.Equal(appointmentDay, vm.SelectedDate);
                Assert.Equal(appointmentDay, cache.Object.AgendaLastSelectedDate);
                Assert.Same(summary, vm.Summary);
                // Two summary loads are expected for that day: one for the navigation to the
                // appointment and one for the specific-date navigation to the same day.
                agenda.Verify(a => a.GetAgendaSummary(appointmentDay, new[] { 1, 2 }, "de"), Times.Exactly(2));
            }
        }
    }
}
