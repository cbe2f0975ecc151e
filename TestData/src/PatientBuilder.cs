/*
 * Builds a test patient and lets With... methods attach related data such as insurances, invoices,
 * allergies, intervention and treatment entries, an associate, a billing address, an attending
 * doctor and a classification. Some methods build full related objects through other builders. The
 * id variants set only a key, or a bare object carrying that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    /// <summary>
    /// Builds a patient with id 1, address, billing mode and target pressure; its covers start
    /// empty and the other collections stay unset until a With... method fills them.
    /// </summary>
    public class PatientBuilder : BuilderBase<Patient, PatientBuilder>
    {
        public PatientBuilder()
        {
            
            Entity = new Patient();

            With(p => p.Id = 1)
                .With(p => p.FirstName1 = "Fritz")
                .With(p => p.LastName1= "Müsterli")
                .With(p => p.Address = new AddressBuilder().Get())
                .With(p => p.Gender = 0)
                .With(p => p.BillingMode = (int)BillingModeType.TiersGarant)
                .With(p => p.BirthDate = new DateTime(1950, 3, 23))
                .With(p => p.AhvNumber = "756.1234.5678.97")
                .With(p => p.Email = "f.sample@mail.example")
                .With(p => p.TargetPressure = new TargetPressure {ValueOD = 21, ValueOS = 14})
                .With(p => p.PhoneMobile = "555 082 94 82");
        }

        public PatientBuilder WithInsurance()
        {
            With(p =>  p.PatientInsurances = new PatientInsuranceBuilder().Get(1).ToList());
            return this;
        }

        public PatientBuilder WithInsuranceId(int id)
        {
            // Clears the Insurance object that PatientInsuranceBuilder sets and keeps only
            // InsuranceId, so the link rests on the given id alone.
            With(p => p.PatientInsurances = new PatientInsuranceBuilder().With(pi => pi.Insurance = null).With(pi => pi.InsuranceId = id).Get(1).ToList());
            return this;
        }

        public PatientBuilder WithInvoices()
        {
            // Uses InvoiceBuilder's defaults, which already carry positions, a biller and an open
            // status.
            With(p => p.Invoices = new InvoiceBuilder().Get(1).ToList());
            return this;
        }

        public PatientBuilder WithInvoiceId(int id)
        {
            // Creates a bare invoice holding only the given Id, unlike the fully built invoice
            // from WithInvoices.
            With(p => p.Invoices = new List<Invoice> {new Invoice{ Id = id }});
            return this;
        }

        public PatientBuilder WithAllergies()
        {
            With(p => p.Allergies = new List<Allergy> { new Allergy { Name = "Isopropanol" } });
            return this;
        }

        public PatientBuilder WithOperationEntries()
        {
            With(p => p.InterventionEntries = new List<InterventionEntry>
            {
                    new InterventionEntry
                    {
                        // Adds one operation-type intervention entry dated today.
                        Id = 1,
                        Date = DateTime.Today,
                        InterventionType = InterventionType.Operation,
                        Name = "Katarakt Operation"
                    }
            });
            return this;
            
        }

        public PatientBuilder WithAssociate()
        {
            With(p => p.Associate = new AssociateBuilder().Get());
            // The id is the fixed value 1 and is not read from the built associate.
            // BillingAddressId and AttendingId below follow the same pattern.
            With(p => p.AssociateId = 1);
            return this;
        }

        public PatientBuilder WithBillingAddress()
        {
            With(p => p.BillingAddress = new AddressBuilder().Get());
            With(p => p.BillingAddressId = 1);
            return this;
        }
        public PatientBuilder WithAttending()
        {
            With(patient => patient.Attending = new DoctorBuilder().Get());
            With(patient => patient.AttendingId = 1);
            return this;
        }

        public PatientBuilder WithAttending(int id)
        {
            // Sets only the key; Attending itself is not assigned here.
            With(patient => patient.AttendingId = id);
            return this;
        }

        public PatientBuilder WithDrugEntries()
        {
            // Builds one treatment entry from the ophthalmic drug variant of
            // TreatmentEntryBuilder.
            return With(x => x.TreatmentEntries = new TreatmentEntryBuilder().OphthalmicDrugTreatment().Get(1).ToList());
        }

        public PatientBuilder WithClassification(PatientClassificationType classification)
        {
            // Stores the classification's DisplayName as InternalName, in a list of one.
            return With(x => x.OphtPatientClassifications = new List<OphtPatientClassification> {new OphtPatientClassification {InternalName = classification.DisplayName}});
        }
    }
}
