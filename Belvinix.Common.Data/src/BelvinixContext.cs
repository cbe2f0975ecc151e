/*
 * Defines the database model that the data layer queries and saves through: each DbSet property
 * exposes one entity set, and OnModelCreating adds fluent mapping that conventions leave out. EF
 * calls OnModelCreating when it first builds the model for this context type and caches the
 * result, so those settings hold for every later instance. The many-to-many link from recurring
 * appointments to staff is declared from the appointment side only, because WithMany() names no
 * collection on Staff that points back. The constructor chosen decides which database an instance
 * talks to.
 */
using System.Data.Entity;
using Belvinix.Common.Data.Configurations.AgendaModule;
using Belvinix.Common.Data.Configurations.PatientModule;
using Belvinix.Common.Data.Entities;

namespace Belvinix.Common.Data
{
    /// <summary>
    /// The EF6 code-first model of the Belvinix database: one set per table of the Init_v2
    /// migration. A class hierarchy shares its base type's table and set (Users: User, Staff,
    /// Doctor, Assistant; Appointments, InvoiceStatus, ServicePrices and Consultations likewise).
    /// Code that reads through Set&lt;T&gt;() also works with a subclass that serves its sets from
    /// memory.
    /// </summary>
    public class BelvinixContext : DbContext
    {
        /// <summary>
        /// Uses the connection string named BelvinixContext in the App.config; used by the
        /// migrations tooling.
        /// </summary>
        public BelvinixContext()
        {
        }

        /// <summary>
        /// This takes either the name of a connectionStrings entry or a full connection string; a
        /// value of the form name=X must find X in the config file.
        /// </summary>
        public BelvinixContext(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }

        public DbSet<Address> Addresses { get; set; }
        public DbSet<Allergy> Allergies { get; set; }
        /// <summary>
        /// The mapping of this set also comes from PatientConfiguration, which OnModelCreating
        /// adds, not only from conventions.
        /// </summary>
        public DbSet<Patient> Patients { get; set; }
        public DbSet<Associate> Associates { get; set; }
        /// <summary>
        /// This set holds User rows of every subclass; Users.OfType&lt;Doctor&gt;() narrows a query
        /// to one subclass, since no subclass has a set of its own.
        /// </summary>
        public DbSet<User> Users { get; set; }
        /// <summary>
        /// As with Patients, AppointmentConfiguration in OnModelCreating extends the mapping of
        /// this set.
        /// </summary>
        public DbSet<Appointment> Appointments { get; set; }
        public DbSet<AppointmentChange> AppointmentChanges { get; set; }
        public DbSet<TextAutocompleteAssociation> TextAutocompleteAssociations { get; set; }
        public DbSet<TextAutocomplete> TextAutocompletes { get; set; }
        public DbSet<InvoiceFavourite> InvoiceFavourites { get; set; }
        public DbSet<Service> Services { get; set; }
        public DbSet<InvoiceBlockPosition> InvoiceBlockPositions { get; set; }
        public DbSet<InvoiceBlock> InvoiceBlocks { get; set; }
        public DbSet<InvoiceBlockUser> InvoiceBlockUsers { get; set; }
        public DbSet<InvoicePosition> InvoicePositions { get; set; }
        public DbSet<Invoice> Invoices { get; set; }
        public DbSet<DiagnosisEntry> DiagnosisEntries { get; set; }
        public DbSet<Diagnosis> Diagnosis { get; set; }
        public DbSet<InvoiceStatus> InvoiceStatus { get; set; }
        public DbSet<Insurance> Insurances { get; set; }
        public DbSet<PatientInsurance> PatientInsurances { get; set; }
        public DbSet<ServicePrice> ServicePrices { get; set; }
        public DbSet<ServiceText> ServiceTexts { get; set; }
        /// <summary>
        /// The StaffMembers of these rows go through a join table that OnModelCreating declares and
        /// that has no set here.
        /// </summary>
        public DbSet<RecurringAppointment> RecurringAppointments { get; set; }
        public DbSet<DoctorDignitySectionEntry> DoctorDignitySectionEntries { get; set; }
        public DbSet<DignitySection> DignitySections { get; set; }
        public DbSet<DignitySectionText> DignitySectionTexts { get; set; }
        public DbSet<Consultation> Consultations { get; set; }
        public DbSet<OphtGlasses> OphtGlasses { get; set; }
        public DbSet<OphtGlassesValue> OphtGlassesValues { get; set; }
        public DbSet<OphtKeratometry> OphtKeratometries { get; set; }
        public DbSet<OphtKeratometryValue> OphtKeratometryValues { get; set; }
        public DbSet<OphtObjectiveRefraction> OphtObjectiveRefractions { get; set; }
        public DbSet<OphtObjectiveRefractionValue> OphtObjectiveRefractionValues { get; set; }
        public DbSet<OphtNumericValue> OphtNumericValues { get; set; }
        public DbSet<OphtSubjectiveRefraction> OphtSubjectiveRefractions { get; set; }
        public DbSet<OphtSubjectiveRefractionValue> OphtSubjectiveRefractionValues { get; set; }
        public DbSet<PatientFile> PatientFiles { get; set; }
        public DbSet<FileCategory> FileCategories { get; set; }
        public DbSet<Contact> Contacts { get; set; }
        public DbSet<InterventionEntry> InterventionEntries { get; set; }
        public DbSet<OphtPatientClassification> OphtPatientClassifications { get; set; }
        public DbSet<TargetPressure> TargetPressures { get; set; }
        public DbSet<TreatmentEntry> TreatmentEntries { get; set; }
        public DbSet<AppointmentReminder> AppointmentReminders { get; set; }
        public DbSet<AppointmentTextFavourite> AppointmentTextFavourites { get; set; }
        public DbSet<CustomDosis> CustomDosis { get; set; }
        public DbSet<DocumentDataSource> DocumentDataSources { get; set; }
        public DbSet<DocumentTemplate> DocumentTemplates { get; set; }
        public DbSet<DocumentTemplateCategory> DocumentTemplateCategories { get; set; }
        public DbSet<InterventionTypeDrugAssociation> InterventionTypeDrugAssociations { get; set; }
        public DbSet<OperationDay> OperationDays { get; set; }
        public DbSet<Operation> Operations { get; set; }
        public DbSet<OperationPlanningSchema> OperationPlanningSchemas { get; set; }
        public DbSet<PinnedService> PinnedServices { get; set; }
        public DbSet<TaxPointValue> TaxPointValues { get; set; }
        public DbSet<Todo> Todoes { get; set; }
        public DbSet<TreatmentTypeDrugAssociation> TreatmentTypeDrugAssociations { get; set; }
        public DbSet<Setting> Settings { get; set; }

        /// <summary>
        /// Fluent settings made here win over data annotations on the same property, so if an
        /// attribute on Patient or Appointment seems to have no effect, check their configuration
        /// classes first.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new PatientConfiguration());
            modelBuilder.Configurations.Add(new AppointmentConfiguration());
            // The staff members of a recurring appointment, through the join table
            // RecurringAppointmentStaffs (RecurringAppointment_Id, Staff_Id).
            modelBuilder.Entity<RecurringAppointment>().HasMany(r => r.StaffMembers).WithMany();
        }
    }
}
