/*
 * Tests NavigationService against a mocked region manager that logs every request as
 * "region/view", stores its parameters as a dictionary (or null when none were passed) and calls
 * the result callback at once with _answer. The patient repository mock reports patient 7 as
 * selected and logs writes to the selection and announcements into the same list, so the order of
 * patient steps and navigations can be checked together. The tests check the region, view and
 * parameter keys for each screen, the extra steps some screens need, and that the home screen's
 * load event is published only when navigation succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvinix.Client.Modules.AgendaModule;
using Belvinix.Client.Modules.UserModule.ChildWindowService;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Enums;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Services;
using Belvinix.Tests.Common;
using Common.Enums;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Moq;
using Ninject;
using Xunit;

namespace Belvinix.Tests.Shell
{
    [Collection(KernelCollection.Name)]
    public class NavigationServiceTests
    {
        /// <summary>
        /// One log shared by the region manager and the patient mock, so the order across the two
        /// is preserved.
        /// </summary>
        private readonly List<string> _log = new List<string>();
        /// <summary>
        /// One entry per navigation request; null where a request carried no parameters.
        /// </summary>
        private readonly List<Dictionary<string, object>> _parameters = new List<Dictionary<string, object>>();
        private readonly Mock<IPatientRepository> _patients = new Mock<IPatientRepository>();
        /// <summary>
        /// Handed to every navigation callback; a test changes it between calls to simulate a
        /// refused or failed navigation.
        /// </summary>
        private NavigationResult _answer = new NavigationResult(true);

        /// <summary>
        /// The region manager logs each request as "region/view" with its parameters and answers it.
        /// </summary>
        private NavigationService Make(KernelScope scope)
        {
            var regionManager = new Mock<IRegionManager>();
            // The callback is called inside RequestNavigate, so the result handling has run by the
            // time each navigation method returns.
            regionManager.Setup(r => r.RequestNavigate(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<Action<NavigationResult>>(), It.IsAny<NavigationParameters>()))
                .Callback<string, string, Action<NavigationResult>, NavigationParameters>((region, view, callback, parameters) =>
                {
                    _log.Add(region + "/" + view);
                    _parameters.Add(parameters?.ToDictionary(p => p.Key, p => p.Value));
                    callback(_answer);
                });
            // ToEditPatient uses this selected patient, which appears below as "PatientId" 7.
            _patients.Setup(p => p.SelectedPatientId).Returns(7);
            _patients.SetupSet(p => p.SelectedPatientId = It.IsAny<int>()).Callback<int>(id => _log.Add("select " + id));
            _patients.Setup(p => p.SelectedPatientChanged()).Callback(() => _log.Add("announce"));
            scope.Kernel.Bind<IPatientRepository>().ToConstant(_patients.Object);
            // Constructed directly, with the scope's event aggregator, so a test can subscribe to
            // the events the service publishes.
            return new NavigationService(regionManager.Object, scope.Kernel.Get<IEventAggregator>(), scope.Logging.Object);
        }

        [Fact]
        public void EachScreenIsAskedForInTheMainRegionWithTheKeysItsViewModelReads()
        {
            using (var scope = new KernelScope())
            {
                var navigation = Make(scope);
                var date = new DateTime(2024, 3, 1);

                navigation.ToEditPatient();
                navigation.ToNewPatient(3);
                navigation.ToEditInvoice();
                navigation.ToEditInvoice(5);
                navigation.ToAgenda(date);
                navigation.ToEditRecurring();
                navigation.ToCreateReport(4);
                navigation.ToPaidInvoices();

                // Each screen goes to MainRegion; both patient calls go to Patient.Main and both
                // invoice calls to Accounting.Main, which then tell their cases apart by
                // parameters.
                Assert.Equal(new[] { "Patient.Main", "Patient.Main", "Accounting.Main", "Accounting.Main", "Agenda.Main", "Agenda.RecurringAppointmentDetail", "Reporting.CreateReport", "Accounting.Paid" }.Select(v => "MainRegion/" + v), _log);
                // Key names are taken exactly as each view model reads them, including case
                // ("Mode" for the patient screen, "MODE" for the recurring screen).
                Assert.Equal(new[]
                {
                    new Dictionary<string, object> { { "Mode", FormModeType.Edit }, { "PatientId", 7 } },
                    new Dictionary<string, object> { { "Mode", FormModeType.New }, { "AttachAppointmentId", 3 } },
                    new Dictionary<string, object> { { "ACCOUNTING_MAIN_ACTION", AccountingMainAction.OpenCurrentInvoice }, { "ID", null } },
                    new Dictionary<string, object> { { "ACCOUNTING_MAIN_ACTION", AccountingMainAction.OpenInvoiceForEditing }, { "ID", 5 } },
                    new Dictionary<string, object> { { "AGENDA_NAVIGATION_TYPE", AgendaNavigationType.SpecificDate }, { "DATE", date } },
                    new Dictionary<string, object> { { "MODE", FormModeType.New }, { "ID", null } },
                    new Dictionary<string, object> { { "ID", 4 } },
                    null
                }, _parameters);
            }
        }

        [Fact]
        public void SomeScreensNeedAStepBeforeOrAfterTheirNavigation()
        {
            using (var scope = new KernelScope())
            {
                var navigation = Make(scope);
                var todoDialogs = new Mock<IUserChildWindowService>();
                scope.Kernel.Bind<IUserChildWindowService>().ToConstant(todoDialogs.Object);
                var agendaDialogs = new Mock<IAgendaChildWindowService>();
                scope.Kernel.Bind<IAgendaChildWindowService>().ToConstant(agendaDialogs.Object);

                navigation.ToConsultationMain(9);
                navigation.ShowSettings();
                navigation.ToNewTodo();
                navigation.ToNewReminder();

                // Opening the consultation selects patient 9 and announces the change before
                // navigating; Settings is shown first, and its sub-regions are filled afterwards.
                Assert.Equal(new[] { "select 9", "announce", "MainRegion/Consultation.Opht.Main", "MainRegion/Settings", "Settings.Common/Common.InsuranceSettings", "Settings.Common/Common.UserAdmin" }, _log.Take(6));
                // The reporting template settings come last in the log, so ToNewTodo and
                // ToNewReminder made no region request and only opened dialogs.
                Assert.Equal("Settings.Reporting/Reporting.TemplateSettings", _log.Last());
                Assert.Contains("Settings.Agenda/AgendaSettings", _log);
                todoDialogs.Verify(d => d.NewTodo(), Times.Once);
                agendaDialogs.Verify(d => d.OpenAppointmentReminderDetail(FormModeType.New, null), Times.Once);
            }
        }

        [Fact]
        public void TheHomePanelsReloadOnlyWhenTheHomeScreenWasShown()
        {
            using (var scope = new KernelScope())
            {
                var navigation = Make(scope);
                var loads = 0;
                // keepSubscriberReferenceAlive keeps the lambda subscribed; without it the event
                // aggregator would hold the handler only weakly.
                scope.Kernel.Get<IEventAggregator>().GetEvent<HomeScreenLoadedEvent>().Subscribe(o => loads++, keepSubscriberReferenceAlive: true);

                navigation.ToHome();
                // A navigation that is refused without an error publishes nothing and logs
                // nothing.
                _answer = new NavigationResult(false);
                navigation.ToHome();
                // A navigation that fails with an error is logged as a warning and publishes
                // nothing.
                _answer = new NavigationResult(new InvalidOperationException());
                navigation.ToHome();

                Assert.Equal(new[] { "MainRegion/Home", "MainRegion/Home", "MainRegion/Home" }, _log);
                // Only the first, successful navigation published the home screen's load event.
                Assert.Equal(1, loads);
                scope.Logging.Verify(l => l.Log(It.IsAny<Exception>(), LogLevel.Warning), Times.Once);
            }
        }
    }
}
