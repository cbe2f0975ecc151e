/*
 * Checks Patient's own logic. Applying insurance card data updates the current cover when the card
 * names the patient's insurer, and otherwise adds a new KVG cover through the repository. A card
 * is refused for an unknown insurer or unloaded covers. The covers collection raises change
 * notifications, and validation depends on the address and the associate. xUnit makes a new
 * instance for each test, so the repository mock, insurances and card fields are never shared
 * between tests.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.Data
{
    public class PatientTests
    {
        private readonly Mock<IPatientRepository> _repo = new Mock<IPatientRepository>();
        private readonly IList<IInsuranceCh> _insurances = new List<IInsuranceCh> { new InsuranceBuilder().Get() };
        /// <summary>
        /// The padded bag number still finds the builder's insurance (id 1, as the second test
        /// shows), while "0002" in the refusal test finds none.
        /// </summary>
        private readonly ICardInformation _card = new CardInformationBuilder().With(c => c.InsuranceBagNumber = " 000001 ").Get();

        [Fact]
        public void ACardOfThePatientsCurrentInsurerUpdatesItsNewestCover()
        {
            // The patient is already covered by insurer 1, the card's insurer.
            var patient = new PatientBuilder().WithInsuranceId(1).Get();

            patient.ApplyCardInformation(_card, _insurances, _repo.Object);

            var cover = patient.PatientInsurances.Single();
            // The existing cover takes the card's insurance number and expiry date.
            Assert.Equal(("123456789", _card.InsuranceExpiryDate), (cover.InsuranceNumber, cover.ValidTo));
            // The card's personal data replace the patient's; the repository gets no new cover.
            Assert.Equal(("Oscar", "der Wilde", new DateTime(1970, 1, 1), "756.1234.5678.97", GenderType.Male.Value),
                (patient.FirstName1, patient.LastName1, patient.BirthDate, patient.AhvNumber, patient.Gender));
            _repo.Verify(r => r.Add(It.IsAny<IPatientInsurance>()), Times.Never);
        }

        [Fact]
        public void ACardOfAnotherInsurerAddsAKvgCoverFromTheFirstOfTheMonth()
        {
            // Covered by insurer 5, so a card of insurer 1 needs a new cover.
            var patient = new PatientBuilder().WithInsuranceId(5).With(p => p.Id = 3).Get();

            patient.ApplyCardInformation(_card, _insurances, _repo.Object);

            var cover = patient.PatientInsurances.Last();
            Assert.Equal(2, patient.PatientInsurances.Count);
            // The new cover is for insurer 1 and patient 3, of KVG type, and runs from the first
            // day of the current month to the card's expiry. On the 17th of a month, for example,
            // it is valid from the 1st.
            Assert.Equal((1, 3, InsuranceType.Kvg.Value, new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), (DateTime?)_card.InsuranceExpiryDate),
                (cover.InsuranceId, cover.PatientId, cover.Type, cover.ValidFrom, cover.ValidTo));
            // The new cover is registered with the repository as an IPatientInsurance.
            _repo.Verify(r => r.Add<IPatientInsurance>(cover));
        }

        [Fact]
        public void ACardIsRefusedForAnUnknownInsurerOrUnloadedCovers()
        {
            var patient = new PatientBuilder().WithInsuranceId(1).Get();
            var unloaded = new PatientBuilder().With(p => p.PatientInsurances = null).Get();

            Assert.Throws<InvalidOperationException>(() => patient.ApplyCardInformation(
                new CardInformationBuilder().With(c => c.InsuranceBagNumber = "0002").Get(), _insurances, _repo.Object));
            Assert.Throws<InvalidOperationException>(() => unloaded.ApplyCardInformation(_card, _insurances, _repo.Object));
            // The refused card leaves the name unchanged ("Fritz" from the builder, not the card's
            // "Oscar"), so the covers are checked before any personal data are copied.
            Assert.Equal("Fritz", unloaded.FirstName1);
        }

        [Fact]
        public void CoversAddedToOrRemovedFromALoadedPatientAreAnnounced()
        {
            // EF makes a loaded patient with its parameterless constructor, then adds its covers.
            var patient = new Patient();
            var stored = new PatientInsuranceBuilder().Get();
            // Added before subscribing, as a loaded cover would be, so only the later add and
            // remove are recorded.
            patient.PatientInsurances.Add(stored);
            var changes = new List<NotifyCollectionChangedAction>();
            ((INotifyCollectionChanged)patient.PatientInsurances).CollectionChanged += (s, e) => changes.Add(e.Action);

            patient.AddPatientInsurance(new PatientInsurance(), _repo.Object);
            patient.RemovePatientInsurance(stored, _repo.Object);

            // Each call raises exactly one event, in the order of the calls.
            Assert.Equal(new List<NotifyCollectionChangedAction> { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Remove }, changes);
        }

        [Fact]
        public void APatientIsValidOnlyWithValidAddressAndAssociate()
        {
            var errors = new List<string>();
            // An address without Street1 makes the patient invalid.
            var noStreet = new PatientBuilder().WithInsurance().With(p => p.Address = new AddressBuilder().With(a => a.Street1 = null).Get()).Get();
            // The address reports its errors through ErrorsChanged, and only Street1 is named.
            noStreet.Address.ErrorsChanged += (s, e) => errors.Add(e.PropertyName);

            Assert.True(new PatientBuilder().WithInsurance().WithAssociate().Get().Validate(null));
            Assert.False(noStreet.Validate(null));
            Assert.Equal(new[] { "Street1" }, errors);
            // An associate with an empty name makes the patient invalid.
            Assert.False(new PatientBuilder().WithInsurance().WithAssociate().With(p => p.Associate.Name = "").Get().Validate(null));
        }
    }
}
