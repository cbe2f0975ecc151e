/*
 * Drives the agenda module's panel view models against Moq repositories and checks what they load,
 * save and navigate to. Each test opens a KernelScope, which gives it a fresh shared kernel with a
 * singleton event aggregator and a navigation mock. It then builds its view model by hand and
 * triggers it through the home-screen event, navigation or its commands. Last, it verifies the
 * repository and navigation calls. The class is in the kernel collection, so its tests run one at
 * a time against that shared kernel.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Client.Modules.AgendaModule;
using Belvinix.Client.Modules.AgendaModule.ViewModels;
using Belvinix.Common.Config;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Tests.Common;
using Microsoft.Practices.Prism.PubSubEvents;
using Moq;
using Xunit;

namespace Belvinix.Tests.Agenda
{
    /// <summary>
    /// The home and header panels, the reminders, the search and the agenda settings.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class AgendaPanelTests
    {
        /// <summary>
        /// Id and PatientId both take patientId, and the appointment runs for one hour from the
        /// given hour today. So Appointment(4, 11) is id 4 from 11:00 to 12:00.
        /// </summary>
        private static PatientAppointment Appointment(int patientId, int hour) =>
            new PatientAppointment { Id = patientId, PatientId = patientId, Date = DateTime.Today, StartTime = TimeSpan.FromHours(hour), EndTime = TimeSpan.FromHours(hour + 1) };

        [Fact]
        public void TheHomePanelsLoadWithTheHomeScreenAndOpenThePickedPatient()
        {
            using (var scope = new KernelScope())
            {
                var agenda = new Mock<IAgendaRepository>();
                // The present patients come back out of time order, id 4 at 11:00 before id 3 at
                // 9:00. The assertion below expects 3 then 4, so the panel sorts them by start
                // time.
                agenda.Setup(a => a.GetPresentPatients()).ReturnsAsync(new IPatientAppointment[] { Appointment(4, 11), Appointment(3, 9) });
                agenda.Setup(a => a.GetTodaysAppointmentForAuthenticatedUser()).ReturnsAsync(new IAppointment[] { Appointment(5, 8) });
                var patients = new Mock<IPatientRepository>();
                // Both view models are built before the event is published, so they exist when it
                // fires.
                var present = new PresentPatientsVM(agenda.Object, patients.Object);
                var today = new HomePanelVM(agenda.Object, patients.Object);

                // Neither view model takes an aggregator, so this publish goes through the
                // kernel's singleton aggregator that KernelScope binds.
                scope.Kernel.Get<IEventAggregator>().GetEvent<HomeScreenLoadedEvent>().Publish(null);
                // After sorting, Last() is the appointment of patient 4, the one expected as
                // selected and opened below.
                present.SelectPatientCommand.Execute(present.PatientAppointments.Last());

                Assert.Equal(new[] { 3, 4 }, present.PatientAppointments.Select(a => a.Id));
                // AllItems is cast to IAppointment to read the id of the single appointment of the
                // signed-in user.
                Assert.Equal(5, ((IAppointment)today.AllItems.Single()).Id);
                patients.VerifySet(p => p.SelectedPatientId = 4);
                scope.Navigation.Verify(n => n.ToConsultationMain(4), Times.Once);
            }
        }

        [Fact]
        public void TheReminderPanelFiltersByAnActiveUserAndSavesOnlyAChangedText()
        {
            using (var scope = new KernelScope())
            {
                var me = AgendaTests.Doctor(1, "AB");
                var reminder = new AppointmentReminder { Id = 6, Date = DateTime.Today, Text = "Call back", User = me };
                var agenda = new Mock<IAgendaRepository>();
                agenda.Setup(a => a.GetUndoneRemindersForUser(1)).ReturnsAsync(new IAppointmentReminder[] { reminder });
                var filter = new AppointmentReminderFilter();
                // The cache holds the active user AB and an inactive user XY, and the Tokens list
                // built from them is expected to have two entries.
                var cache = Mock.Of<ICacheRepository>(c => c.AllUsers == new IUser[] { me, new Doctor { Token = "XY", IsInactive = true } });
                var vm = new HomeReminderPanelVM(cache, Mock.Of<IEntityFactory>(f => f.CreateAppointmentReminderFilter() == filter),
                    Mock.Of<IPatientRepository>(), Mock.Of<IAuthService>(a => a.AuthenticatedUser == me), Mock.Of<IUserRepository>(), agenda.Object);

                // Loading asks for the undone reminders of user 1, the authenticated user, and the
                // panel is expected to hold that very reminder instance.
                scope.Kernel.Get<IEventAggregator>().GetEvent<HomeScreenLoadedEvent>().Publish(null);
                // Tokens is copied at once, before the filter steps can change what it yields.
                var tokens = vm.Tokens.ToList();
                var loaded = vm.AllItems.Single();
                // Setting the token before FilterCommand is what puts "AB" into the factory's
                // filter object. That object is also the argument the repository is verified with.
                vm.SelectedUserToken = "AB";
                vm.FilterCommand.Execute(null);
                vm.TextChangedCommand.Execute(reminder);
                // Clearing IsChanged between the two calls is the point of the test.
                // SetReminderText is verified once, so the second call must not write the
                // unchanged text.
                reminder.IsChanged = false;
                vm.TextChangedCommand.Execute(reminder);

                Assert.Equal(2, tokens.Count);
                Assert.Same(reminder, loaded);
                Assert.Equal("AB", filter.UserToken);
                Assert.False(filter.IsDone);
                agenda.Verify(a => a.GetFilteredAppointmentReminders(filter), Times.Once);
                agenda.Verify(a => a.SetReminderText(6, "Call back"), Times.Once);
            }
        }

        [Fact]
        public async Task ANewReminderIsDueTodayForTheSignedInUserAndTheSelectedPatient()
        {
            using (new KernelScope())
            {
                var agenda = new Mock<IAgendaRepository>();
                var cache = Mock.Of<ICacheRepository>(c => c.AllUsers == new IUser[] { AgendaTests.Doctor(1, "AB") });
                // In New mode the view model gets a fresh reminder from the factory. The signed-in
                // user 1 and the selected patient 9 are expected to end up on it.
                var vm = new AppointmentReminderDetailVM(FormModeType.New, null, agenda.Object,
                    Mock.Of<IEntityFactory>(f => f.Create<IAppointmentReminder>() == new AppointmentReminder()), cache,
                    Mock.Of<IPatientRepository>(p => p.SelectedPatientId == 9), Mock.Of<IAuthService>(a => a.AuthenticatedUser == AgendaTests.Doctor(1, "AB")));
                // Nullable, so a CloseRequested that never fires (null) can be told apart from one
                // that reports false.
                bool? closed = null;
                vm.CloseRequested += (s, e) => closed = e.DialogResult;

                // Navigation comes before the text is set, since that is when the new reminder
                // exists to be edited.
                await vm.OnNavigatedToAsync(null);
                vm.Reminder.Text = "Results";
                vm.SaveCommand.Execute(null);

                // Only the date, the user and the patient are checked; the reminder must be added
                // once and saved once.
                agenda.Verify(a => a.Add(It.Is<IAppointmentReminder>(r => r.Date == DateTime.Today && r.UserId == 1 && r.PatientId == 9)), Times.Once);
                agenda.Verify(a => a.Save(), Times.Once);
                Assert.True(closed);
            }
        }

        [Fact]
        public async Task TheReminderOverviewListsTheFutureRemindersOrTheFilteredOnes()
        {
            using (new KernelScope())
            {
                var filter = new AppointmentReminderFilter();
                var agenda = new Mock<IAgendaRepository>();
                var future = new IAppointmentReminder[] { new AppointmentReminder { Id = 1 } };
                var filtered = new IAppointmentReminder[0];
                agenda.Setup(a => a.GetAllFutureAppointmentReminders()).ReturnsAsync(future);
                agenda.Setup(a => a.GetFilteredAppointmentReminders(filter)).ReturnsAsync(filtered);
                // The same filter instance is returned by the factory and matched by the
                // repository setup. That tie is what lets FilterCommand get the filtered array
                // back.
                var vm = new AppointmentReminderOverviewVM(agenda.Object, Mock.Of<IEntityFactory>(f => f.CreateAppointmentReminderFilter() == filter),
                    Mock.Of<IAgendaChildWindowService>());

                await vm.OnNavigatedToAsync(null);
                var loaded = vm.Reminders;
                vm.FilterCommand.Execute(null);

                // Assert.Same shows the list is taken over as the repository returns it. It is
                // first the future reminders and then, after filtering, the empty filtered array.
                Assert.Same(future, loaded);
                Assert.Same(filtered, vm.Reminders);
            }
        }

        [Fact]
        public async Task AFoundAppointmentOpensTheAgendaAtIt()
        {
            using (var scope = new KernelScope())
            {
                var staff = AgendaTests.Doctor(1, "AB");
                var agenda = new Mock<IAgendaRepository>();
                // The setup only matches this exact pattern, staff member and range, from today to
                // one year ahead. Other arguments would get Moq's default result.
                agenda.Setup(a => a.SearchAppointment("Muster", staff, DateTime.Today, DateTime.Today.AddYears(1)))
                      .ReturnsAsync(new IAppointment[] { Appointment(8, 9) });
                var vm = new AppointmentSearchVM(agenda.Object, Mock.Of<ICacheRepository>(c => c.AllUsers == new IUser[] { staff }));

                await vm.OnNavigatedToAsync(null);
                vm.Pattern = "Muster";
                // The staff list is built from the cache users, so its single entry is the doctor
                // passed to the search.
                vm.SelectedStaff = vm.StaffMembers.Single();
                vm.SearchCommand.Execute(null);
                // Going to the found appointment is expected to navigate to the agenda with its
                // id, 8.
                vm.GotoCommand.Execute(vm.Appointments.Single());

                scope.Navigation.Verify(n => n.ToAgendaWithAppointment(8), Times.Once);
            }
        }

        [Fact]
        public async Task NewTextFavouritesAreStoredUnderTheirTypeAndTheAgendaSettingsIntoTheServerConfiguration()
        {
            using (new KernelScope())
            {
                var agenda = new Mock<IAgendaRepository>();
                var favourite = new AppointmentTextFavourite();
                // The factory hands back this favourite, so the asserts below can inspect the
                // entity the view model filled in.
                var favourites = new AgendaTextFavouritesSettingsVM(agenda.Object, Mock.Of<IEntityFactory>(f => f.Create<IAppointmentTextFavourite>() == favourite));
                var settingsRepository = AgendaTests.Settings();
                BelvinixServerConfig saved = null;
                // The callback captures the configuration passed to SaveServerConfig.
                // Task.CompletedTask lets the view model await the call.
                settingsRepository.Setup(s => s.SaveServerConfig(It.IsAny<BelvinixServerConfig>())).Callback<BelvinixServerConfig>(c => saved = c).Returns(Task.CompletedTask);
                var settings = new AgendaSettingsVM(agenda.Object, Mock.Of<ILanguageService>(), settingsRepository.Object);

                await favourites.OnNavigatedToAsync(null);
                favourites.Type = AgendaFavouriteType.Drug;
                favourites.Title = "Drops";
                favourites.Text = "Floxal 3x daily";
                favourites.AddCommand.Execute(null);
                favourites.SaveCommand.Execute(null);
                await settings.OnNavigatedToAsync(null);
                settings.Settings.Interval = 15;
                settings.SaveCommand.Execute(null);

                // The enum choice Drug is stored on the entity as its string name.
                Assert.Equal("Drug", favourite.Type);
                Assert.Same(favourite, favourites.Favourites.Single());
                agenda.Verify(a => a.Add<IAppointmentTextFavourite>(favourite), Times.Once);
                // Both view models share one agenda mock, so the single Save shows the settings
                // save does not go through the agenda repository.
                agenda.Verify(a => a.Save(), Times.Once);
                Assert.Equal(15, saved.AgendaConfig.Interval);
            }
        }
    }
}
