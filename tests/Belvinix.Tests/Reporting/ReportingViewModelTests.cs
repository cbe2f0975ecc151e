/*
 * Each test opens a KernelScope, binds Moq mocks of the repositories and services a reporting view
 * model depends on, resolves the view model through BelvinixInject, drives it through its load or
 * navigation method and its commands, and then checks the calls made on the mocks and the lists
 * the view model shows. The mocks answer with tasks that have already completed, and the
 * assertions that follow a command execution depend on its work being finished by then. The
 * CreateDocumentVM tests bind every repository and service its constructor resolves, even those
 * whose calls they do not check.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belvinix.Client.Modules.Reporting.ViewModels;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Tools;
using Belvinix.Tests.Common;
using Microsoft.Practices.Prism.Regions;
using Moq;
using Xunit;

namespace Belvinix.Tests.Reporting
{
    /// <summary>
    /// The reporting screens' view models, resolved through the kernel with mocked repositories and
    /// services. Paths that ask through a dialog first (removing a category or template, cancel,
    /// a failed validation or load) reach the window service, which cannot exist here (it has a WPF type, which Mono cannot load).
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class ReportingViewModelTests
    {
        /// <summary>
        /// Registers a new mock as the kernel's constant for T and returns it for setups and
        /// verifies; a test that binds the same T twice gets two bindings.
        /// </summary>
        private static Mock<T> Bind<T>(KernelScope scope) where T : class
        {
            var mock = new Mock<T>();
            scope.Kernel.Bind<T>().ToConstant(mock.Object);
            return mock;
        }

        /// <summary>
        /// The category id is ten times the template id, so Template(3, ...) has category 30, and
        /// each call creates its own category object even when the names are equal.
        /// </summary>
        private static DocumentTemplate Template(int id, string title, string category) =>
            new DocumentTemplate { Id = id, Title = title, Category = new DocumentTemplateCategory { Id = id * 10, Name = category } };

        [Fact]
        public async Task PickingAReportFromItsCategoryGoesOnToCreateIt()
        {
            using (var scope = new KernelScope())
            {
                var reporting = Bind<IReportingRepository>(scope);
                var referral = Template(3, "Referral", "Letters");
                // Zeta and Referral both belong to a category named "Letters" but have category
                // ids 10 and 30, so the expected grouping shows that templates are grouped by
                // category name.
                reporting.Setup(r => r.GetTemplatesForList()).ReturnsAsync(new IDocumentTemplate[]
                    { Template(1, "Zeta", "Letters"), Template(2, "Alpha", "Findings"), referral });
                var vm = BelvinixInject.Get<PickReportVM>();

                await vm.LoadData();
                vm.PickCommand.Execute(referral);

                // Categories keep the order in which they first appear (Letters before Findings,
                // although F sorts first), while titles inside a category are sorted (Referral
                // before Zeta).
                Assert.Equal(new[] { "Letters: Referral, Zeta", "Findings: Alpha" },
                    vm.Entries.Select(e => e.Category + ": " + string.Join(", ", e.Templates.Select(t => t.Title))));
                scope.Navigation.Verify(n => n.ToCreateReport(3));
            }
        }

        [Fact]
        public async Task CreatingADocumentFillsEachVariableAndOpensTheNewDocumentForEditing()
        {
            using (var scope = new KernelScope())
            {
                // The language passed to CreateDocument is expected as "de", the two-letter code
                // of this culture.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-CH");
                var patients = Bind<IPatientRepository>(scope);
                var reporting = Bind<IReportingRepository>(scope);
                var agenda = Bind<IAgendaRepository>(scope);
                var users = Bind<IUserRepository>(scope);
                var auth = Bind<IAuthService>(scope);
                var documents = Bind<IDocumentService>(scope);
                // Bound without setups, for dependencies whose calls this test does not check.
                Bind<IConsultationRepository>(scope);
                Bind<IAccountingRepository>(scope);

                var template = Template(4, "Referral", "Letters");
                // One data source per type, in this order; both expected arrays below follow it.
                foreach (var type in new[] { DocumentDataType.Patient, DocumentDataType.StaffMember, DocumentDataType.Contact, DocumentDataType.Appointment })
                    template.AddDataSource(new DocumentDataSource { Name = type.DisplayName, Type = type.Value });
                var patient = new Patient { Id = 9 };
                var older = new PatientAppointment { Id = 20, Date = new DateTime(2020, 1, 1) };
                var newer = new PatientAppointment { Id = 21, Date = new DateTime(2021, 1, 1) };
                // The authenticated user is doctors[1], whose id is 2, so the staff source
                // defaults to that user.
                var doctors = new IStaff[] { new Doctor { Id = 1, Token = "AB" }, new Doctor { Id = 2, Token = "CD" } };
                patients.Setup(p => p.SelectedPatientId).Returns(9);
                patients.Setup(p => p.Get<IPatientCh>(9)).ReturnsAsync(patient);
                reporting.Setup(r => r.GetTemplateForEdit(4)).ReturnsAsync(template);
                reporting.Setup(r => r.GetAll<IContact>()).ReturnsAsync(new IContact[] { new Contact { Id = 30 } });
                agenda.Setup(a => a.GetAppointmentsForPatient(9)).ReturnsAsync(new IPatientAppointment[] { older, newer });
                users.Setup(u => u.GetAllActive<IStaff>()).ReturnsAsync(doctors);
                auth.Setup(a => a.AuthenticatedUser).Returns(doctors[1]);
                // The arrays are matched loosely here and checked exactly at the Verify below; 77
                // is the id of the new document.
                reporting.Setup(r => r.CreateDocument(4, 9, It.IsAny<int?[]>(), It.IsAny<int[]>(), "de")).ReturnsAsync(77);
                var vm = BelvinixInject.Get<CreateDocumentVM>();
                var parameters = new NavigationParameters();
                parameters.Add(NavigationParameterNames.Id, 4);

                // The navigation service and URI are null; the view model reads only the Id
                // parameter, which is 4.
                await vm.OnNavigatedToAsync(new NavigationContext(null, null, parameters));
                vm.CreateDocumentCommand.Execute(null);

                // Staff defaults to the logged-in user, a contact has no default, appointments to the newest.
                Assert.Equal(new object[] { patient, doctors[1], null, newer }, vm.Sources.Select(s => s.Value));
                // In the second array each entry is the id of a source's chosen value: patient 9,
                // staff 2, 0 for the contact left empty, and appointment 21, the newer one.
                reporting.Verify(r => r.CreateDocument(4, 9, new int?[] { 0, 5, 1, 3 }, new[] { 9, 2, 0, 21 }, "de"));
                documents.Verify(d => d.EditDocument(77));
                // After creating the document the view model returns to the consultation screen
                // with no patient id.
                scope.Navigation.Verify(n => n.ToConsultationMain(null));
            }
        }

        /// <summary>
        /// The command runs before OnNavigatedToAsync has loaded any template.
        /// </summary>
        [Fact]
        public void CreatingBeforeTheTemplateHasLoadedCreatesNothing()
        {
            using (var scope = new KernelScope())
            {
                // A RecordingContext collects exceptions that an async void command would
                // otherwise throw out of it; the previous context is restored in finally.
                var previous = SynchronizationContext.Current;
                var context = new RecordingContext();
                SynchronizationContext.SetSynchronizationContext(context);
                try
                {
                    Bind<IPatientRepository>(scope);
                    var reporting = Bind<IReportingRepository>(scope);
                    Bind<IAgendaRepository>(scope);
                    Bind<IUserRepository>(scope);
                    Bind<IAuthService>(scope);
                    var documents = Bind<IDocumentService>(scope);
                    Bind<IConsultationRepository>(scope);
                    Bind<IAccountingRepository>(scope);
                    var vm = BelvinixInject.Get<CreateDocumentVM>();

                    vm.CreateDocumentCommand.Execute(null);

                    // The command returned without an exception, and the two checks below show
                    // that it also called neither the repository nor the document service.
                    Assert.Empty(context.Errors);
                    reporting.Verify(r => r.CreateDocument(It.IsAny<int>(), It.IsAny<int>(), It.IsAny<int?[]>(), It.IsAny<int[]>(), It.IsAny<string>()), Times.Never);
                    documents.Verify(d => d.EditDocument(It.IsAny<int>()), Times.Never);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(previous);
                }
            }
        }

        [Fact]
        public async Task ANamedCategoryIsAddedAndTheCategoriesSaved()
        {
            using (var scope = new KernelScope())
            {
                var reporting = Bind<IReportingRepository>(scope);
                var factory = Bind<IEntityFactory>(scope);
                reporting.Setup(r => r.GetTemplateCategoriesForList()).ReturnsAsync(new IDocumentTemplateCategory[] { new DocumentTemplateCategory { Name = "Letters" } });
                // The lambda makes the factory return a new category on each call rather than one
                // shared instance.
                factory.Setup(f => f.Create<IDocumentTemplateCategory>()).Returns(() => new DocumentTemplateCategory());
                var vm = BelvinixInject.Get<ReportingCategorySettingsVM>();

                await vm.LoadData();
                vm.Name = "Findings";
                vm.AddCommand.Execute(null);
                vm.SaveCommand.Execute(null);

                // The new category is appended after the loaded one, with the name entered
                // beforehand.
                Assert.Equal(new[] { "Letters", "Findings" }, vm.Categories.Select(c => c.Name));
                reporting.Verify(r => r.Add(vm.Categories[1]));
                reporting.Verify(r => r.Save());
            }
        }

        [Fact]
        public async Task ANewOrCopiedTemplateOpensInTheEditorAndTheListReloads()
        {
            using (var scope = new KernelScope())
            {
                // CopyTemplate receives the full culture name "de-CH", unlike CreateDocument in
                // the test above.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-CH");
                var reporting = Bind<IReportingRepository>(scope);
                var documents = Bind<IDocumentService>(scope);
                Bind<IEntityFactory>(scope);
                var letters = new DocumentTemplateCategory { Id = 6, Name = "Letters" };
                var referral = Template(3, "Referral", "Letters");
                reporting.Setup(r => r.GetTemplateCategoriesForList()).ReturnsAsync(new IDocumentTemplateCategory[] { letters });
                reporting.Setup(r => r.GetTemplatesForList()).ReturnsAsync(new IDocumentTemplate[] { referral });
                // A new template is created with the entered title and the id of the selected
                // category, 6.
                reporting.Setup(r => r.CreateTemplate("Report", 6)).ReturnsAsync(12);
                reporting.Setup(r => r.CopyTemplate(3, "de-CH")).ReturnsAsync(13);
                var vm = BelvinixInject.Get<ReportingTemplatesSettingsVM>();

                await vm.LoadData();
                vm.SelectedCategory = letters;
                vm.Title = "Report";
                vm.AddTemplateCommand.Execute(null);
                vm.CopyTemplateCommand.Execute(referral);
                vm.EditTemplateCommand.Execute(referral);

                documents.Verify(d => d.EditTemplate(12));
                documents.Verify(d => d.EditTemplate(13));
                documents.Verify(d => d.EditTemplate(3));
                // Three loads: LoadData, then one after the add and one after the copy; opening an
                // existing template for editing does not reload the list.
                reporting.Verify(r => r.GetTemplatesForList(), Times.Exactly(3));
                // The mock returns the same single template on every load, so the list is
                // unchanged after reloading.
                Assert.Equal(new[] { referral }, vm.Templates);
            }
        }

        [Fact]
        public async Task AVariableIsAddedToAndRemovedFromTheSelectedTemplateAndTheTemplatesSaved()
        {
            using (var scope = new KernelScope())
            {
                var reporting = Bind<IReportingRepository>(scope);
                var factory = Bind<IEntityFactory>(scope);
                Bind<IDocumentService>(scope);
                var referral = Template(3, "Referral", "Letters");
                reporting.Setup(r => r.GetTemplatesForList()).ReturnsAsync(new IDocumentTemplate[] { referral });
                // The lambda gives each new data source its own instance, so the two additions
                // below are separate objects.
                factory.Setup(f => f.Create<IDocumentDataSource>()).Returns(() => new DocumentDataSource());
                var vm = BelvinixInject.Get<ReportingTemplatesSettingsVM>();

                await vm.LoadData();
                vm.SelectedTemplate = referral;
                var shown = new List<NotifyCollectionChangedAction>();
                ((INotifyCollectionChanged)referral.DataSources).CollectionChanged += (s, e) => shown.Add(e.Action);
                vm.Name = "recipient";
                vm.SelectedType = DocumentDataType.Contact;
                vm.NewSourceCommand.Execute(null);
                // Both additions take the same name and type; only the first is removed below.
                vm.NewSourceCommand.Execute(null);
                // A snapshot is taken before the removal, because the removal changes DataSources
                // itself.
                var added = referral.DataSources.ToList();
                vm.RemoveSourceCommand.Execute(added[0]);
                vm.SaveCommand.Execute(null);

                var kept = Assert.Single(referral.DataSources);
                Assert.Equal("Add Add Remove", string.Join(" ", shown));
                // The kept source belongs to template 3 through TemplateId, which is set from the
                // selected template.
                Assert.Equal(("recipient", 3, DocumentDataType.Contact.Value), (kept.Name, kept.TemplateId, kept.Type));
                // Both additions and the removal reach the repository before Save.
                reporting.Verify(r => r.Add<IDocumentDataSource>(It.IsAny<IDocumentDataSource>()), Times.Exactly(2));
                reporting.Verify(r => r.Remove<IDocumentDataSource>(added[0]));
                reporting.Verify(r => r.Save());
            }
        }
    }
}
