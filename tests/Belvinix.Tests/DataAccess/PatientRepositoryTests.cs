using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Data.BusinessEngines;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.DataAccess;
using Belvinix.DataAccess.Ninject;
using Microsoft.Practices.Prism.PubSubEvents;
using Moq;
using Ninject;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.DataAccess
{
    public class PatientRepositoryTests
    {
        private static PatientRepository Repository(InMemoryContextFactory database, IEventAggregator events = null)
        {
            return new PatientRepository(database, events ?? new EventAggregator(), new PatientBusinessEngine());
        }

        [Fact]
        public async Task EveryRepositoryOfTheModuleSharesTheSelectedPatientAndAnnouncesItsChange()
        {
            var kernel = new StandardKernel(new DataAccessModule());
            kernel.Bind<IConfigService<BelvinixConfig>>().ToConstant(new Mock<IConfigService<BelvinixConfig>>().Object);
            // The event aggregator is a singleton so the subscription below receives what every
            // repository publishes.
            kernel.Bind<IEventAggregator>().To<EventAggregator>().InSingletonScope();
            // Rebind puts the in-memory store with one patient in place of the module's SQL Server
            // context factory.
            kernel.Rebind<BelvinixContextFactory>().ToConstant(new InMemoryContextFactory(new PatientBuilder().Get()));
            var published = new List<int>();
            kernel.Get<IEventAggregator>().GetEvent<SelectedPatientChangedEvent>().Subscribe(published.Add);
            var first = kernel.Get<IPatientRepository>();
            var second = kernel.Get<IPatientRepository>();
            Assert.NotNull(kernel.Get<IConsultationRepository>());
            Assert.NotNull(kernel.Get<IReportingRepository>());
            // The file transfer service is one shared instance, unlike the patient repositories.
            Assert.Same(kernel.Get<IFileTransferService>(), kernel.Get<IFileTransferService>());

            first.SelectedPatientId = 1;
            second.SelectedPatientChanged();
            await second.SelectDefaultPatient();
            first.SelectedPatientId = 7;
            // Three ids are published in all: two of 1 while patient 1 is selected, then 0. The
            // selection had been set to 7, which the store lacks. After second's
            // SelectDefaultPatient, first also reads 0, so the selection is shared across
            // repositories.
            await second.SelectDefaultPatient();

            Assert.NotSame(first, second);
            Assert.Equal(new[] { 1, 1, 0 }, published);
            Assert.Equal(0, first.SelectedPatientId);
        }

        [Fact]
        public async Task APatientForEditValidatesAndTakesACardsInsuranceWhichIsStored()
        {
            var patient = new PatientBuilder().WithInsurance().WithAssociate().WithBillingAddress().Get();
            var insurance = new InsuranceBuilder().With(i => i.Id = 2).Get();
            var database = new InMemoryContextFactory(patient, insurance, new PatientBuilder().With(p => p.Id = 3).Get());
            var repository = Repository(database);

            // GetPatientForEdit returns the stored patient object itself. Card data applied to it
            // are then changes the repository tracks.
            var edited = await repository.GetPatientForEdit(1);
            // The card's insurance is matched against the insurers that GetAll returns, and the
            // repository is passed in.
            edited.ApplyCardInformation(new CardInformationBuilder().Get(), (await repository.GetAll<IInsuranceCh>()).ToList(), repository);

            Assert.Same(patient, edited);
            Assert.True(edited.Validate(null));
            Assert.True(repository.HasChanges());
            await repository.Save();
            Assert.Equal("123456789", database.Rows.OfType<PatientInsurance>().Single().InsuranceNumber);
            // After the save, the patient has its earlier insurance and the one from the card. The
            // stored cover carries the card's insurance number.
            Assert.Equal(2, patient.PatientInsurances.Count);
        }

        [Fact]
        public async Task ARevertedCoverGetsBackItsInsurer()
        {
            var insurer = new InsuranceBuilder().Get();
            var other = new InsuranceBuilder().With(i => i.Id = 2).Get();
            var cover = new PatientInsuranceBuilder().WithInsurance(insurer).With(c => c.InsuranceId = 1).Get();
            var repository = Repository(new InMemoryContextFactory(new PatientBuilder().With(p => p.PatientInsurances = new List<PatientInsurance> { cover }).Get(), other));
            await repository.GetPatientForEdit(1);

            cover.Insurance = other;
            cover.InsuranceId = 2;
            // Revert must restore both the Insurance navigation and InsuranceId to the loaded
            // values, not just one of them.
            repository.Revert(cover);

            Assert.Equal((insurer, 1), (cover.Insurance, cover.InsuranceId));
        }

        [Fact]
        public async Task SimilarPatientsComeByAhvNumberThenNameThenBirthDateAndInsurersByName()
        {
            var birth = new DateTime(1970, 1, 1);
            var sameAhv = new PatientBuilder().With(p => p.Id = 1).With(p => p.AhvNumber = "756.9").Get();
            var sameBirthDate = new PatientBuilder().With(p => p.Id = 2).With(p => p.BirthDate = birth).Get();
            var sameNameAndBirthDate = new PatientBuilder().With(p => p.Id = 3).With(p => p.BirthDate = birth)
                .With(p => p.LastName1 = "der Wilde").With(p => p.FirstName1 = "Oscar").Get();
            var other = new PatientBuilder().With(p => p.Id = 4).Get();
            var helsana = new InsuranceBuilder().With(i => i.Id = 5).With(i => i.Name = "Helsana").Get();
            var css = new InsuranceBuilder().With(i => i.Id = 6).With(i => i.Name = "CSS").Get();
            var repository = Repository(new InMemoryContextFactory(sameBirthDate, other, sameNameAndBirthDate, sameAhv, helsana, css));

            // The match on AHV number comes first, then the patient matching name and birth date,
            // then the one matching birth date only. The patient with id 4 matches none and is
            // left out.
            Assert.Equal(new[] { sameAhv, sameNameAndBirthDate, sameBirthDate }, await repository.GetSimilarPatients("der Wilde Oscar", birth, "756.9"));
            // The insurer name search matches a part of the name, so "sana" finds Helsana but not
            // CSS.
            Assert.Equal(new[] { helsana }, await repository.SearchInsuranceByName("sana"));
        }

        [Fact]
        public async Task ThePatientPanelSearchesActivePatientsWarnsAndKeepsOneTodoAPatient()
        {
            var active = new PatientBuilder().With(p => p.LastName2 = "Meier").With(p => p.IsDeceased = true)
                .WithInsurance().With(p => p.Invoices = new List<Invoice>()).With(p => p.Allergies = new List<Allergy>()).Get();
            var inactive = new PatientBuilder().With(p => p.Id = 2).With(p => p.IsInactive = true).Get();
            var database = new InMemoryContextFactory(active, inactive);
            var repository = Repository(database);

            // The search with false excludes the inactive patient. The search with true includes
            // it, giving 2. The hit reports the fields that matched as "LastName2, FirstName1".
            var found = (await repository.Search("Meier Fritz", false)).Single();
            Assert.Equal((1, "LastName2, FirstName1"), (found.PatientId, found.MatchingField));
            Assert.Equal(2, (await repository.Search("Müsterli", true)).Count());
            Assert.Equal(new[] { active, inactive }, await repository.SearchByName("Müsterli"));
            // For this patient, set up as deceased with an insurance and empty invoice and allergy
            // lists, the first warning is severe.
            Assert.Equal(WarningType.Severe, (await repository.GetWarningsForPatient(1)).First().WarningType);

            await repository.AddTodoIfNotExists(1, 4);
            await Repository(database).AddTodoIfNotExists(1, 5);
            Assert.Equal((4, "Müsterli-Meier Fritz"), database.Rows.OfType<Todo>().Select(t => (t.UserId.Value, t.Text)).Single());
            await Repository(database).RemoveTodoIfExists(1);
            Assert.Empty(database.Rows.OfType<Todo>());
        }

        [Fact]
        public void APostalCodeGivesTheAddressItsTown()
        {
            var zips = new ZipLookupService();
            var address = new Address { City = "Herisau" };

            // An unknown postal code leaves the city unchanged.
            zips.ApplyToAddress("9999", address);
            Assert.Equal("Herisau", address.City);
            // The spaces around the code are ignored, and the known code sets the town.
            zips.ApplyToAddress(" 8001 ", address);
            Assert.Equal("Zürich", address.City);
        }
    }
}
