/*
 * Builds a default Doctor for tests with login, identification numbers, canton, address and agenda
 * flag. Optional steps add bank and invoicing data, or four dignity-section entries that point
 * back to the doctor. Each optional method changes the same Entity and returns the builder, so
 * they can be chained before Get.
 */
using System.Collections.Generic;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    public class DoctorBuilder : BuilderBase<Doctor, DoctorBuilder>
    {
        public DoctorBuilder()
        {
            Entity = new Doctor();
            With(d => d.Id = 1);
            With(d => d.Username = "fm");
            With(d => d.Token = "fm");
            // StatisticsPassword below is given the identical string, so both password fields hold
            // the same value.
            With(d => d.Password = "pbkdf2.sha1.50000.CY/XxJHCxbT1toJPIJV1N9BSkfQOsMIZW5FoztmeU45oowHUEbIAgU3T43pXS63yeSJ1MkZAwE8jt2X3y10VJhWe/hR9mff+Pq6HmNB0/Z6FODh0YvUI0mEG+1ckM38f0Hn1Rq3uxr2/uVBRDWpmrv+2R5rweBfP+91X/l3fgcU=.n2/xXR99aEO0DPTYT1Ee/rmqLqpxI1UAO5RmZsfLeK7yo5mDs+z5LR/oxbACV3At8p+wzpPNCs/BunVaI5gt5A==");
            With(d => d.FirstName = "Fritz");
            With(d => d.LastName = "Medicus");
            With(d => d.Title = "PD Dr.");
            With(d => d.StatisticsPassword = "pbkdf2.sha1.50000.CY/XxJHCxbT1toJPIJV1N9BSkfQOsMIZW5FoztmeU45oowHUEbIAgU3T43pXS63yeSJ1MkZAwE8jt2X3y10VJhWe/hR9mff+Pq6HmNB0/Z6FODh0YvUI0mEG+1ckM38f0Hn1Rq3uxr2/uVBRDWpmrv+2R5rweBfP+91X/l3fgcU=.n2/xXR99aEO0DPTYT1Ee/rmqLqpxI1UAO5RmZsfLeK7yo5mDs+z5LR/oxbACV3At8p+wzpPNCs/BunVaI5gt5A==");
            With(d => d.Speciality = "Ophthalmologie");
            With(d => d.Canton = (int)CantonType.Ar);
            With(d => d.NifNumber = "123456");
            With(d => d.ZsrNumber = "A123456");
            With(d => d.EanNumber = "7601000405609");
            With(d => d.Address = new AddressBuilder().Get());
            With(a => a.HasAgenda = true);
        }

        /// <summary>
        /// Adds a bank address from a new AddressBuilder, bank name, account and participant
        /// number. It also turns on CanSendInvoices, so the doctor is set up for invoicing.
        /// </summary>
        public DoctorBuilder WithAccounting()
        {
            With(d => d.BankAddress = new AddressBuilder().Get());
            With(d => d.BankName = "Doctor Bank of Switzerland");
            With(d => d.BankEsrAccount = "01-1234-56");
            With(d => d.EsrParticipantNumber = "0000000");
            With(d => d.CanSendInvoices = true);

            return this;
        }

        /// <summary>
        /// Creates four entries, each with its own DignitySection from a separate builder. All four
        /// sections share code 100 and the same texts.
        /// </summary>
        public DoctorBuilder WithDignitySections()
        {
            var dignitySections = new List<DoctorDignitySectionEntry>
            {
                new DoctorDignitySectionEntry
                {
                    // Doctor is set to the builder's current Entity. If Get later returns a copy,
                    // these entries still reference the original instance.
                    DignitySection = new DignitySectionBuilder().Get(),
                    Doctor = Entity
                },
                new DoctorDignitySectionEntry
                {
                    DignitySection = new DignitySectionBuilder().Get(),
                    Doctor = Entity
                },
                new DoctorDignitySectionEntry
                {
                    DignitySection = new DignitySectionBuilder().Get(),
                    Doctor = Entity
                },
                new DoctorDignitySectionEntry
                {
                    DignitySection = new DignitySectionBuilder().Get(),
                    Doctor = Entity
                }
            };

            // With returns the builder, so this method stays chainable.
            return With(x => x.DignitySections = dignitySections);
        }
    }
}
