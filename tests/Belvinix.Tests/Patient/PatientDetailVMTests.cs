/*
 * Exercises the patient detail view model through a real NavigationService whose region manager is
 * mocked. Each navigation request records its view name and, for the patient detail view, calls
 * the view model's OnNavigatedTo with the request's parameters. Repositories, dialogs and the zip
 * lookup are mocks, and the agenda and patient repositories are bound into the test's kernel
 * scope. Each test navigates to a new or edited patient and drives commands. It then checks
 * repository calls, the selected patient id, appointment links and the last view shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvinix.Client.Modules.PatientModule.ViewModels;
using Belvinix.Common.Classes;
using Belvinix.Common.Data.BusinessEngines;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Services;
using Belvinix.Common.Tools;
using Belvinix.Tests.Common;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Moq;
using Ninject;
using TestData.Builders;
using Xunit;
using PatientEntity = Belvinix.Common.Data.Entities.Patient;

namespace Belvinix.Tests.PatientModule
{
    /// <summary>
    /// The patient screen as the program's navigation service reaches it, with its parameters.
    /// Reset, deactivating and removing an insurance ask the window service first, which cannot
    /// exist here (it has a WPF type, which Mono cannot load): those paths are read.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class PatientDetailVMTests : IDisposable
    {
        private readonly KernelScope _scope = new KernelScope();
        private readonly Mock<IPatientRepository> _repo = new Mock<IPatientRepository>();
        private readonly Mock<IPatientChildWindowService> _dialogs = new Mock<IPatientChildWindowService>();
        private readonly Mock<IZipLookupService> _zip = new Mock<IZipLookupService>();
        /// <summary>
        /// Holds the name of every view requested in the main region, in order; tests read the last
        /// one to see where a save navigated.
        /// </summary>
        private readonly List<string> _shown = new List<string>();
        private readonly NavigationService _navigation;
        private readonly Mock<IAgendaRepository> _agenda = new Mock<IAgendaRepository>();
        private readonly PatientDetailVM _vm;

        public PatientDetailVMTests()
        {
            var regions = new Mock<IRegionManager>();
            // The callback reads _vm, which is assigned later in the constructor; it runs only on
            // navigation, and by then the view model exists.
            regions.Setup(r => r.RequestNavigate(RegionNames.Main, It.IsAny<string>(), It.IsAny<Action<NavigationResult>>(), It.IsAny<NavigationParameters>()))
                .Callback<string, string, Action<NavigationResult>, NavigationParameters>((region, view, done, parameters) =>
                {
                    _shown.Add(view);
                    if (view == ViewNames.PatientDetail)
                        _vm.OnNavigatedTo(new NavigationContext(null, null, parameters));
                });
            _navigation = new NavigationService(regions.Object, _scope.Kernel.Get<IEventAggregator>(), _scope.Logging.Object);
            // Rebind replaces the kernel's navigation service with this one, so anything resolving
            // INavigationService from the kernel navigates through the mocked regions.
            _scope.Kernel.Rebind<INavigationService>().ToConstant(_navigation);
            _scope.Kernel.Bind<IAgendaRepository>().ToConstant(_agenda.Object);
            _scope.Kernel.Bind<IPatientRepository>().ToConstant(_repo.Object);
            // SetupProperty makes SelectedPatientId a settable property that starts at 3, so tests
            // can read back the id that a save or a card stored.
            _repo.SetupProperty(r => r.SelectedPatientId, 3);
            _repo.Setup(r => r.GetAll<IDoctor>()).ReturnsAsync(new IDoctor[]
                { new DoctorBuilder().With(d => d.Token = "zz").Get(), new DoctorBuilder().Get() });
            _repo.Setup(r => r.GetAll<IInsuranceCh>()).ReturnsAsync(new IInsuranceCh[] { new InsuranceBuilder().Get() });
            var reporting = new Mock<IReportingRepository>();
            reporting.Setup(r => r.GetAllContacts()).ReturnsAsync(new IContact[0]);
            _vm = new PatientDetailVM(new PatientBusinessEngine(), _dialogs.Object, _zip.Object, _repo.Object,
                reporting.Object, new Mock<ILanguageService>().Object, new Mock<IAuthService>().Object);
        }

        public void Dispose() => _scope.Dispose();

        /// <summary>
        /// Builds a patient with one insurance and the given id, and makes GetPatientForEdit return
        /// that same instance, so tests can assert on it after navigation.
        /// </summary>
        private PatientEntity Edited(int id)
        {
            var patient = new PatientBuilder().WithInsuranceId(1).With(p => p.Id = id).Get();
            _repo.Setup(r => r.GetPatientForEdit(id)).ReturnsAsync(patient);
            return patient;
        }

        [Fact]
        public void ANewPatientFromTheAgendaIsSavedAndAttachedToItsAppointmentOnlyOnThatVisit()
        {
            // Setting id 42 during Save lets the test check that the appointment link and the
            // selected id use the id that is known only after saving.
            _repo.Setup(r => r.Save()).Callback(() => _vm.Patient.Id = 42).Returns(System.Threading.Tasks.Task.CompletedTask);

            // Navigating with appointment 7 turns appointment mode on; the later call without an
            // id must turn it off and start a different patient.
            _navigation.ToNewPatient(7);
            var patient = (PatientEntity)_vm.Patient;
            // A last name and a complete address are set before saving, and the test expects this
            // save to reach Add and Save.
            patient.LastName1 = "Muster";
            patient.Address.Street1 = "Gasse 1";
            patient.Address.Zip = "9100";
            patient.Address.City = "Herisau";
            patient.Address.Country = "CH";
            _vm.SaveCommand.Execute(null);

            Assert.True(_vm.AppointmentModeActive);
            _repo.Verify(r => r.Add(patient));
            _agenda.Verify(a => a.SetPatientOnAppointment(7, 42));
            Assert.Equal(42, _repo.Object.SelectedPatientId);
            _repo.Verify(r => r.SelectedPatientChanged());
            Assert.Equal(ViewNames.Agenda, _shown.Last());

            _navigation.ToNewPatient();

            Assert.False(_vm.AppointmentModeActive);
            Assert.NotSame(patient, _vm.Patient);
        }

        [Fact]
        public void AnEditedPatientIsLoadedAndSavedAndTheNextNewVisitStartsANewPatient()
        {
            var patient = Edited(5);

            _navigation.ToEditPatient(5);
            _vm.SaveCommand.Execute(null);

            Assert.Same(patient, _vm.Patient);
            // The doctors were given as "zz" then the builder's default, but are expected sorted
            // by token, "fm" before "zz".
            Assert.Equal(new[] { "fm", "zz" }, _vm.Doctors.Select(d => d.Token));
            _repo.Verify(r => r.Save());
            // An edit with no appointment id must not link any appointment, yet it still returns
            // to the agenda.
            _agenda.Verify(a => a.SetPatientOnAppointment(It.IsAny<int>(), It.IsAny<int>()), Times.Never);
            Assert.Equal(ViewNames.Agenda, _shown.Last());

            _navigation.ToNewPatient();

            Assert.NotSame(patient, _vm.Patient);
            // Starting a new patient asks for the card window first.
            _dialogs.Verify(d => d.ShowCardWindow());
        }

        [Fact]
        public void ACardOfAKnownPatientUpdatesAndSavesThatPatientAndAttachesIt()
        {
            var card = new CardInformationBuilder().Get();
            var known = Edited(9);
            _dialogs.Setup(d => d.ShowCardWindow()).ReturnsAsync(card);
            // The name is searched as the card's last name, then its first name ("der Wilde
            // Oscar"), along with its birth date and AHV number; the dialog then picks known
            // patient 9.
            _repo.Setup(r => r.GetSimilarPatients("der Wilde Oscar", card.BirthDate, card.AhvNumber))
                .ReturnsAsync(new IPatient[] { known });
            _dialogs.Setup(d => d.ShowSimilarPatients(It.IsAny<IEnumerable<IPatient>>()))
                .ReturnsAsync(new SimilarPatientResult { Patient = known });

            // No save command runs here: choosing the known patient from the card saves it, links
            // it to appointment 7 and returns to the agenda within the navigation itself.
            _navigation.ToNewPatient(7);

            Assert.Same(known, _vm.Patient);
            // The card's first name is written onto the known patient, and that patient becomes
            // the selected one.
            Assert.Equal(("Oscar", 9), (known.FirstName1, _repo.Object.SelectedPatientId));
            _repo.Verify(r => r.Save());
            _repo.Verify(r => r.Add(It.IsAny<PatientEntity>()), Times.Never);
            _agenda.Verify(a => a.SetPatientOnAppointment(7, 9));
            Assert.Equal(ViewNames.Agenda, _shown.Last());
        }

        [Fact]
        public void ACardOfAnUnknownPatientStartsANewOneUnlessTheCardIsDropped()
        {
            var card = new CardInformationBuilder().Get();
            _dialogs.Setup(d => d.ShowCardWindow()).ReturnsAsync(card);
            // With no similar patients, the new patient takes the card's first name and one
            // insurance from the card.
            _repo.Setup(r => r.GetSimilarPatients(It.IsAny<string>(), It.IsAny<DateTime>(), It.IsAny<string>()))
                .ReturnsAsync(new IPatient[0]);

            _navigation.ToNewPatient();

            Assert.Equal("Oscar", _vm.Patient.FirstName1);
            Assert.Single(_vm.Patient.PatientInsurances);

            // The second new visit finds patient 9 and the dialog is cancelled, so the card is
            // dropped: a blank patient with no insurances, and nothing is saved.
            _repo.Setup(r => r.GetSimilarPatients(It.IsAny<string>(), It.IsAny<DateTime>(), It.IsAny<string>()))
                .ReturnsAsync(new IPatient[] { Edited(9) });
            _dialogs.Setup(d => d.ShowSimilarPatients(It.IsAny<IEnumerable<IPatient>>()))
                .ReturnsAsync(new SimilarPatientResult { Cancel = true });

            _navigation.ToNewPatient();

            Assert.Null(_vm.Patient.FirstName1);
            Assert.Empty(_vm.Patient.PatientInsurances);
            _repo.Verify(r => r.Save(), Times.Never);
        }

        [Fact]
        public void InsurancesAreAddedAndEditedThroughTheirDialogs()
        {
            // The edited patient already holds one insurance, so one accepted dialog brings the
            // count to 2.
            var patient = Edited(5);
            var cover = new PatientInsurance();
            _dialogs.Setup(d => d.NewPatientInsurance(patient, _repo.Object)).ReturnsAsync(cover);
            _navigation.ToEditPatient(5);

            _vm.AddInsuranceCommand.Execute(null);
            // A null answer from the dialog must add nothing to the patient or the repository.
            _dialogs.Setup(d => d.NewPatientInsurance(patient, _repo.Object)).ReturnsAsync((IPatientInsurance)null);
            _vm.AddInsuranceCommand.Execute(null);
            // Editing hands the existing cover and the repository to the edit dialog.
            _vm.EditInsuranceCommand.Execute(cover);

            Assert.Equal(2, patient.PatientInsurances.Count());
            Assert.Same(patient, cover.Patient);
            _repo.Verify(r => r.Add<IPatientInsurance>(cover), Times.Once);
            _dialogs.Verify(d => d.EditPatientInsurance(cover, _repo.Object));
        }

        [Fact]
        public void APatientWithABillingAddressAndAnAssociateIsSavedOnceTheFormFillsTheirAddresses()
        {
            var patient = Edited(5);
            _navigation.ToEditPatient(5);

            // The toggles create the billing address and the associate on the edited patient; the
            // save is expected once the associate's name, its role and both addresses are filled.
            _vm.ToggleBillingAddressCommand.Execute(null);
            _vm.ToggleAssociateCommand.Execute(null);
            patient.Associate.Name = "Muster";
            patient.Associate.Role = "Mutter";
            foreach (var address in new[] { patient.BillingAddress, patient.Associate.Address })
            {
                address.Street1 = "Gasse 1";
                address.Zip = "9100";
                address.City = "Herisau";
                address.Country = "CH";
            }
            _vm.SaveCommand.Execute(null);

            _repo.Verify(r => r.Save());
        }

        [Fact]
        public void TheFormHelpersFillGenderAndCityAndToggleTheOptionalParts()
        {
            var patient = Edited(5);
            patient.IsInactive = true;
            // ToEditPatient without an argument takes the patient from SelectedPatientId, which is
            // set here to 5 after starting at 3.
            _repo.Object.SelectedPatientId = 5;
            _navigation.ToEditPatient();

            // "Hans-Peter" and "Andrea" are both expected to be male, and lower-case "simone"
            // female; the first two results are captured before the next guess overwrites Gender.
            _vm.GuessGenderCommand.Execute("Hans-Peter");
            var male = patient.Gender;
            _vm.GuessGenderCommand.Execute("Andrea");
            var andrea = patient.Gender;
            _vm.GuessGenderCommand.Execute("simone");
            _vm.LookupZipCommand.Execute("9100");
            // Toggling billing on and then off adds one address to the repository and removes that
            // same instance, leaving BillingAddress null.
            _vm.ToggleBillingAddressCommand.Execute(null);
            var billingAddress = patient.BillingAddress;
            _vm.ToggleBillingAddressCommand.Execute(null);
            _vm.ToggleAssociateCommand.Execute(null);
            // The patient starts inactive, so one toggle makes it active.
            _vm.ToggleActiveCommand.Execute(null);

            Assert.Equal((GenderType.Male.Value, GenderType.Male.Value, GenderType.Female.Value), (male, andrea, patient.Gender));
            _zip.Verify(z => z.ApplyToAddress("9100", patient.Address));
            _repo.Verify(r => r.Add(billingAddress));
            _repo.Verify(r => r.Remove(billingAddress));
            Assert.Null(patient.BillingAddress);
            Assert.NotNull(patient.Associate);
            Assert.False(patient.IsInactive);
        }
    }
}
