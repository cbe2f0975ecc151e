/*
 * Checks PatientBusinessEngine. It covers creating a patient with its defaults and the signed-in
 * doctor, and registering the patient, its address and its target pressure with the repository. It
 * also covers the warnings for a patient: their order, the allergies under their own title, the
 * single OK warning when nothing applies, and the ninety-day limit on sent invoices. The warning
 * test resolves localized strings through the kernel, so it runs inside a KernelScope in the
 * kernel collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvinix.Common.Data.BusinessEngines;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Data.Language;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Language;
using Belvinix.Common.Ninject;
using Belvinix.Tests.Common;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.Data
{
    [Collection(KernelCollection.Name)]
    public class PatientBusinessEngineTests
    {
        private readonly PatientBusinessEngine _engine = new PatientBusinessEngine();

        [Fact]
        public void ANewPatientGetsTheDefaultsAndTheSignedInDoctorAndIsAddedWithItsParts()
        {
            var doctor = new DoctorBuilder().With(d => d.Id = 2).Get();
            var auth = new Mock<IAuthService>();
            auth.Setup(a => a.AuthenticatedUser).Returns(doctor);
            var repo = new Mock<IPatientRepository>();

            var patient = (Patient)_engine.CreatePatient(repo.Object, auth.Object);

            // Defaults: a target pressure of 21 for each eye, a birth date of 1 January 1900, and
            // the signed-in doctor (id 2) as attending.
            Assert.Equal((21, 21, new DateTime(1900, 1, 1), 2), (patient.TargetPressure.ValueOD, patient.TargetPressure.ValueOS,
                patient.BirthDate, patient.AttendingId));
            Assert.Empty(patient.PatientInsurances);
            // Each part is added to the repository on its own: the patient, its address and its
            // target pressure.
            repo.Verify(r => r.Add(patient));
            repo.Verify(r => r.Add(patient.Address));
            repo.Verify(r => r.Add(patient.TargetPressure));
            // With an assistant signed in, the new patient gets no attending.
            auth.Setup(a => a.AuthenticatedUser).Returns(new AssistantBuilder().Get());
            Assert.Null(_engine.CreatePatient(repo.Object, auth.Object).Attending);
        }

        [Fact]
        public void APatientWithoutFindingsGetsOnlyTheOkWarning()
        {
            // Invoices and allergies are empty lists rather than null, so the patient has no
            // findings and gets exactly one OK warning.
            var patient = new PatientBuilder().WithInsurance().With(p => p.Invoices = new List<Invoice>())
                .With(p => p.Allergies = new List<Allergy>()).Get();

            var warning = Assert.Single(_engine.GetWarnings(patient));

            Assert.Equal((WarningType.Ok.Value, ValidationStrings.PatientOK), (warning.WarningType, warning.Text));
        }

        [Fact]
        public void WarningsComeSevereFirstWithTheAllergiesUnderTheirTitle()
        {
            using (new KernelScope())
            {
                // Deceased, with no billing mode, a reminded (unpaid) invoice, a cover that ended
                // yesterday, and the builder's allergies.
                var patient = new PatientBuilder().WithInsurance().WithAllergies().With(p => p.IsDeceased = true)
                    .With(p => p.BillingMode = null)
                    .With(p => p.Invoices = new List<Invoice> { new InvoiceBuilder().Reminded().Get() })
                    .With(p => p.PatientInsurances.Single().ValidTo = DateTime.Today.AddDays(-1)).Get();

                var warnings = _engine.GetWarnings(patient).ToList();

                // Severe warnings come first in this order, then the allergy, whose text is the
                // allergy name from the builder.
                Assert.Equal(new[] { ValidationStrings.PatientDeceased, ValidationStrings.PatientHasUnpaidBills,
                        ValidationStrings.PatientHasNoBillingMode, ValidationStrings.PatientNotInsured, "Isopropanol" },
                    warnings.Select(w => w.Text));
                // Allergy warnings carry the localized allergy title resolved from the kernel.
                Assert.Equal(BelvinixInject.Get<Strings>().Allergy, warnings.Last().Title);
            }
        }

        [Fact]
        public void ASentInvoiceWarnsAsUnpaidOnlyAfterNinetyDays()
        {
            // Builds an insured patient without allergies whose only invoice was sent the given
            // number of days ago.
            Func<int, IPatientCh> withInvoiceSent = days => new PatientBuilder().WithInsurance().With(p => p.Allergies = new List<Allergy>())
                .With(p => p.Invoices = new List<Invoice> { new InvoiceBuilder().Sent()
                    .With(i => i.States.Last().Date = DateTime.Today.AddDays(-days)).Get() }).Get();

            // 91 days warns and 90 does not, so a sent invoice counts as unpaid only once it is
            // more than 90 days old.
            Assert.Contains(_engine.GetWarnings(withInvoiceSent(91)), w => w.Text == ValidationStrings.PatientHasUnpaidBills);
            Assert.DoesNotContain(_engine.GetWarnings(withInvoiceSent(90)), w => w.Text == ValidationStrings.PatientHasUnpaidBills);
        }
    }
}
