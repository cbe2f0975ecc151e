/*
 * Entity Framework fluent mapping for Patient: required name, gender and birth-date columns,
 * maximum lengths for the text fields, two address relations, and two properties kept out of the
 * database.
 */
using System.Data.Entity.ModelConfiguration;
using Belvinix.Common.Data.Entities;

namespace Belvinix.Common.Data.Configurations.PatientModule
{
    public class PatientConfiguration : EntityTypeConfiguration<Patient>
    {
        public PatientConfiguration()
        {
            Property(p => p.Title).HasMaxLength(20);
            Property(p => p.FirstName1).IsRequired().HasMaxLength(50);
            Property(p => p.FirstName2).HasMaxLength(50);
            Property(p => p.LastName1).IsRequired().HasMaxLength(50);
            Property(p => p.LastName2).HasMaxLength(50);
            Property(p => p.Gender).IsRequired();
            // A DATE column drops any time of day from BirthDate.
            Property(p => p.BirthDate).IsRequired().HasColumnType("DATE");
            Property(p => p.Remarks).HasMaxLength(2000);
            Property(p => p.SensitiveRemarks).HasMaxLength(1000);
            Property(p => p.AhvNumber).HasMaxLength(16);
            Property(p => p.PhonePrivate).HasMaxLength(50);
            Property(p => p.PhoneWork).HasMaxLength(50);
            Property(p => p.PhoneMobile).HasMaxLength(50);
            Property(p => p.Fax).HasMaxLength(50);
            Property(p => p.Email).HasMaxLength(100);
            Property(p => p.Occupation).HasMaxLength(100);

            // Address is required and BillingAddress optional; WithMany lets several patients
            // share one Address row, and the billing link uses the explicit BillingAddressId key.
            HasRequired(p => p.Address).WithMany();
            HasOptional(p => p.BillingAddress).WithMany().HasForeignKey(x=>x.BillingAddressId);

            // Salutation and MailAddress get no database columns.
            Ignore(x => x.Salutation);
            Ignore(x => x.MailAddress);
        }
    }
}
