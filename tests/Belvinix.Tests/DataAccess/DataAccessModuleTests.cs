/*
 * Tests for the data access module's Ninject bindings, the entity factory and the insurance card
 * repository. The first test resolves the repositories from a kernel loaded with DataAccessModule.
 * It checks which bindings give a new instance per request and which one shared instance, and that
 * the context factory's connection string comes from the configured server address. The second
 * test checks that the entity factory creates an object for each listed entity interface. The
 * third test checks that cards read stay cached until removed, and counts the change events.
 */
using System;
using System.Data.SqlClient;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Entities.AgendaModule;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.DataAccess;
using Belvinix.DataAccess.Ninject;
using Moq;
using Ninject;
using Xunit;

namespace Belvinix.Tests.DataAccess
{
    public class DataAccessModuleTests
    {
        [Fact]
        public void EachScreenGetsItsOwnRepositoryOnTheConfiguredServerAndAllShareOneCacheAndCardStore()
        {
            // The configuration and auth service are mocks bound into the kernel, so that the
            // module's bindings that take them can be resolved.
            var config = new Mock<IConfigService<BelvinixConfig>>();
            config.Setup(c => c.GetConfig()).Returns(new BelvinixConfig { ServerAddress = @"praxis-db\SQL" });
            var kernel = new StandardKernel(new DataAccessModule());
            kernel.Bind<IConfigService<BelvinixConfig>>().ToConstant(config.Object);
            kernel.Bind<IAuthService>().ToConstant(new Mock<IAuthService>().Object);

            // User and agenda repositories are new on every request. The cache and the card
            // repository are one shared instance for the whole kernel.
            Assert.NotSame(kernel.Get<IUserRepository>(), kernel.Get<IUserRepository>());
            Assert.Same(kernel.Get<ICacheRepository>(), kernel.Get<ICacheRepository>());
            Assert.Same(kernel.Get<IInsuranceCardRepository>(), kernel.Get<IInsuranceCardRepository>());
            Assert.NotNull(kernel.Get<ISettingsRepository>());
            Assert.NotSame(kernel.Get<IAgendaRepository>(), kernel.Get<IAgendaRepository>());
            Assert.NotNull(kernel.Get<IPatientBusinessEngine>());
            // The connection string is parsed back so the test can compare its data source with
            // the configured address and its initial catalog with "Belvinix".
            var connection = new SqlConnectionStringBuilder(kernel.Get<BelvinixContextFactory>().ConnectionString);
            Assert.Equal((@"praxis-db\SQL", "Belvinix"), (connection.DataSource, connection.InitialCatalog));
        }

        [Fact]
        public void TheFactoryMakesEveryEntityTheScreensAskForFromTheClassBehindIt()
        {
            var factory = new EntityFactory();
            // Each interface is known only at runtime, so the generic Create<T> is closed over it
            // by reflection and invoked. Each result must implement the interface asked for.
            foreach (var type in new[]
            {
                typeof(IAddress), typeof(IAppointmentTextFavourite), typeof(IAssistant), typeof(IDoctorCh),
                typeof(IDoctorDignitySectionEntry), typeof(IDocumentDataSource), typeof(IDocumentTemplateCategory),
                typeof(IInsuranceCh), typeof(IInterventionEntry), typeof(IInvoiceBlock), typeof(IInvoiceBlockPosition),
                typeof(IInvoiceBlockUser), typeof(IInvoiceFavourite), typeof(IInvoiceStatusPaid), typeof(IOperationPlanningSchema),
                typeof(IOphtGlasses), typeof(IOphtGlassesValue), typeof(IOphtKeratometry), typeof(IOphtKeratometryValue),
                typeof(IOphtObjectiveRefraction), typeof(IOphtObjectiveRefractionValue), typeof(IOphtSubjectiveRefraction),
                typeof(IOphtSubjectiveRefractionValue), typeof(IPatientAppointment), typeof(IPlanningAppointment),
                typeof(IRecurringAppointment), typeof(IService), typeof(IServicePrice), typeof(IServiceText), typeof(ITaxPointValue),
                typeof(ITextAutocomplete), typeof(ITextAutocompleteAssociation), typeof(ITodo), typeof(ITreatmentEntry), typeof(IUser)
            })
                Assert.IsAssignableFrom(type, typeof(EntityFactory).GetMethod("Create").MakeGenericMethod(type).Invoke(factory, null));
            // For these two, the exact class is checked as well: IDoctorCh is created as a Doctor.
            Assert.IsType<User>(factory.Create<IUser>());
            Assert.IsType<Doctor>(factory.Create<IDoctorCh>());
        }

        [Fact]
        public void ReadCardsStayUntilTakenAndEachChangeIsAnnounced()
        {
            var cards = new InsuranceCardRepository();
            var changes = 0;
            cards.CardInformationChanged += (s, e) => changes++;
            var first = new CardInformation { Guid = Guid.NewGuid() };
            var second = new CardInformation { Guid = Guid.NewGuid() };

            // Two reads cache both cards. Removing the first card's Guid twice removes it only
            // once.
            cards.OnCardRead(this, new CardReadEventArgs(DateTime.Now, first));
            cards.OnCardRead(this, new CardReadEventArgs(DateTime.Now, second));
            cards.RemoveInformation(first.Guid);
            cards.RemoveInformation(first.Guid);

            Assert.Equal(new[] { second }, cards.GetCachedCards());
            // Three changes are announced, two reads and one removal. The second removal finds
            // nothing and announces nothing.
            Assert.Equal(3, changes);
        }
    }
}
