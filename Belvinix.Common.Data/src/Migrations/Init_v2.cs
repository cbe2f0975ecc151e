namespace Belvinix.Common.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class Init_v2 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Init_v2));
        
        string IMigrationMetadata.Id
        {
            get { return "201510261728163_Init_v2"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TreatmentTypeDrugAssociations", "DrugId", "dbo.Services");
            DropForeignKey("dbo.Todoes", "UserId", "dbo.Users");
            DropForeignKey("dbo.Todoes", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.Todoes", "CreatorId", "dbo.Users");
            DropForeignKey("dbo.PinnedServices", "UserId", "dbo.Users");
            DropForeignKey("dbo.PinnedServices", "ServiceId", "dbo.Services");
            DropForeignKey("dbo.OperationPlanningSchemas", "DoctorId", "dbo.Users");
            DropForeignKey("dbo.OperationDays", "SurgeonId", "dbo.Users");
            DropForeignKey("dbo.Operations", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.Operations", "OperationDayId", "dbo.OperationDays");
            DropForeignKey("dbo.InterventionTypeDrugAssociations", "DrugId", "dbo.Services");
            DropForeignKey("dbo.DocumentDataSources", "TemplateId", "dbo.DocumentTemplates");
            DropForeignKey("dbo.DocumentTemplates", "CategoryId", "dbo.DocumentTemplateCategories");
            DropForeignKey("dbo.AppointmentReminders", "UserId", "dbo.Users");
            DropForeignKey("dbo.AppointmentReminders", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.TreatmentEntries", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.Patients", "TargetPressureId", "dbo.TargetPressures");
            DropForeignKey("dbo.Patients", "ReferringDoctorId", "dbo.Contacts");
            DropForeignKey("dbo.OphtPatientClassifications", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.InterventionEntries", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.Patients", "GeneralPractitionerId", "dbo.Contacts");
            DropForeignKey("dbo.Contacts", "AddressId", "dbo.Addresses");
            DropForeignKey("dbo.PatientFiles", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.PatientFiles", "CategoryId", "dbo.FileCategories");
            DropForeignKey("dbo.OphtSubjectiveRefractions", "OSId", "dbo.OphtSubjectiveRefractionValues");
            DropForeignKey("dbo.OphtSubjectiveRefractions", "ODId", "dbo.OphtSubjectiveRefractionValues");
            DropForeignKey("dbo.OphtSubjectiveRefractions", "ConsultationId", "dbo.Consultations");
            DropForeignKey("dbo.Consultations", "OSId", "dbo.OphtNumericValues");
            DropForeignKey("dbo.Consultations", "ODId", "dbo.OphtNumericValues");
            DropForeignKey("dbo.OphtNumericValues", "ConsultationId", "dbo.Consultations");
            DropForeignKey("dbo.OphtObjectiveRefractions", "OSId", "dbo.OphtObjectiveRefractionValues");
            DropForeignKey("dbo.OphtObjectiveRefractions", "ODId", "dbo.OphtObjectiveRefractionValues");
            DropForeignKey("dbo.OphtObjectiveRefractions", "ConsultationId", "dbo.Consultations");
            DropForeignKey("dbo.OphtKeratometries", "OSId", "dbo.OphtKeratometryValues");
            DropForeignKey("dbo.OphtKeratometries", "ODId", "dbo.OphtKeratometryValues");
            DropForeignKey("dbo.OphtKeratometries", "ConsultationId", "dbo.Consultations");
            DropForeignKey("dbo.OphtGlasses", "OSId", "dbo.OphtGlassesValues");
            DropForeignKey("dbo.OphtGlasses", "ODId", "dbo.OphtGlassesValues");
            DropForeignKey("dbo.OphtGlasses", "ConsultationId", "dbo.Consultations");
            DropForeignKey("dbo.Consultations", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.Consultations", "DoctorId", "dbo.Users");
            DropForeignKey("dbo.Patients", "BillingAddressId", "dbo.Addresses");
            DropForeignKey("dbo.Patients", "AttendingId", "dbo.Users");
            DropForeignKey("dbo.DoctorDignitySectionEntries", "DoctorId", "dbo.Users");
            DropForeignKey("dbo.DignitySectionTexts", "DignitySectionId", "dbo.DignitySections");
            DropForeignKey("dbo.DoctorDignitySectionEntries", "DignitySectionId", "dbo.DignitySections");
            DropForeignKey("dbo.Users", "BankAddressId", "dbo.Addresses");
            DropForeignKey("dbo.RecurringAppointmentStaffs", "Staff_Id", "dbo.Users");
            DropForeignKey("dbo.RecurringAppointmentStaffs", "RecurringAppointment_Id", "dbo.RecurringAppointments");
            DropForeignKey("dbo.Appointments", "RecurringAppointmentId", "dbo.RecurringAppointments");
            DropForeignKey("dbo.Appointments", "SurgeonId", "dbo.Users");
            DropForeignKey("dbo.Appointments", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.Appointments", "CreatorId", "dbo.Users");
            DropForeignKey("dbo.AppointmentChanges", "UserId", "dbo.Users");
            DropForeignKey("dbo.InvoiceFavourites", "StaffId", "dbo.Users");
            DropForeignKey("dbo.InvoiceFavourites", "ServiceId", "dbo.Services");
            DropForeignKey("dbo.ServiceTexts", "ServiceId", "dbo.Services");
            DropForeignKey("dbo.ServicePrices", "ServiceId", "dbo.Services");
            DropForeignKey("dbo.InvoicePositions", "ServiceProviderId", "dbo.Users");
            DropForeignKey("dbo.InvoicePositions", "ServiceId", "dbo.Services");
            DropForeignKey("dbo.InvoiceStatus", "UserId", "dbo.Users");
            DropForeignKey("dbo.InvoiceStatus", "InsuranceId", "dbo.Insurances");
            DropForeignKey("dbo.PatientInsurances", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.PatientInsurances", "InsuranceId", "dbo.Insurances");
            DropForeignKey("dbo.Insurances", "AddressId", "dbo.Addresses");
            DropForeignKey("dbo.InvoiceStatus", "InvoiceId", "dbo.Invoices");
            DropForeignKey("dbo.Invoices", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.InvoicePositions", "InvoiceId", "dbo.Invoices");
            DropForeignKey("dbo.DiagnosisEntries", "InvoiceId", "dbo.Invoices");
            DropForeignKey("dbo.DiagnosisEntries", "DiagnosisId", "dbo.Diagnosis");
            DropForeignKey("dbo.Invoices", "BillerId", "dbo.Users");
            DropForeignKey("dbo.InvoiceBlockPositions", "ServiceId", "dbo.Services");
            DropForeignKey("dbo.InvoiceBlockPositions", "InvoiceBlockId", "dbo.InvoiceBlocks");
            DropForeignKey("dbo.InvoiceBlockUsers", "InvoiceBlockId", "dbo.InvoiceBlocks");
            DropForeignKey("dbo.InvoiceBlockUsers", "UserId", "dbo.Users");
            DropForeignKey("dbo.Appointments", "StaffId", "dbo.Users");
            DropForeignKey("dbo.TextAutocompleteAssociations", "UserId", "dbo.Users");
            DropForeignKey("dbo.TextAutocompleteAssociations", "TextAutocompleteId", "dbo.TextAutocompletes");
            DropForeignKey("dbo.AppointmentChanges", "AppointmentId", "dbo.Appointments");
            DropForeignKey("dbo.Users", "AddressId", "dbo.Addresses");
            DropForeignKey("dbo.Patients", "AssociateId", "dbo.Associates");
            DropForeignKey("dbo.Associates", "AddressId", "dbo.Addresses");
            DropForeignKey("dbo.Allergies", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.Patients", "AddressId", "dbo.Addresses");
            DropIndex("dbo.RecurringAppointmentStaffs", new[] { "Staff_Id" });
            DropIndex("dbo.RecurringAppointmentStaffs", new[] { "RecurringAppointment_Id" });
            DropIndex("dbo.TreatmentTypeDrugAssociations", new[] { "DrugId" });
            DropIndex("dbo.Todoes", new[] { "PatientId" });
            DropIndex("dbo.Todoes", new[] { "UserId" });
            DropIndex("dbo.Todoes", new[] { "CreatorId" });
            DropIndex("dbo.PinnedServices", new[] { "ServiceId" });
            DropIndex("dbo.PinnedServices", new[] { "UserId" });
            DropIndex("dbo.OperationPlanningSchemas", new[] { "DoctorId" });
            DropIndex("dbo.Operations", new[] { "OperationDayId" });
            DropIndex("dbo.Operations", new[] { "PatientId" });
            DropIndex("dbo.OperationDays", new[] { "SurgeonId" });
            DropIndex("dbo.InterventionTypeDrugAssociations", new[] { "DrugId" });
            DropIndex("dbo.DocumentTemplates", new[] { "CategoryId" });
            DropIndex("dbo.DocumentDataSources", new[] { "TemplateId" });
            DropIndex("dbo.AppointmentReminders", new[] { "PatientId" });
            DropIndex("dbo.AppointmentReminders", new[] { "UserId" });
            DropIndex("dbo.TreatmentEntries", new[] { "PatientId" });
            DropIndex("dbo.OphtPatientClassifications", new[] { "PatientId" });
            DropIndex("dbo.InterventionEntries", new[] { "PatientId" });
            DropIndex("dbo.Contacts", new[] { "AddressId" });
            DropIndex("dbo.PatientFiles", new[] { "PatientId" });
            DropIndex("dbo.PatientFiles", new[] { "CategoryId" });
            DropIndex("dbo.OphtSubjectiveRefractions", new[] { "ConsultationId" });
            DropIndex("dbo.OphtSubjectiveRefractions", new[] { "OSId" });
            DropIndex("dbo.OphtSubjectiveRefractions", new[] { "ODId" });
            DropIndex("dbo.OphtNumericValues", new[] { "ConsultationId" });
            DropIndex("dbo.OphtObjectiveRefractions", new[] { "ConsultationId" });
            DropIndex("dbo.OphtObjectiveRefractions", new[] { "OSId" });
            DropIndex("dbo.OphtObjectiveRefractions", new[] { "ODId" });
            DropIndex("dbo.OphtKeratometries", new[] { "ConsultationId" });
            DropIndex("dbo.OphtKeratometries", new[] { "OSId" });
            DropIndex("dbo.OphtKeratometries", new[] { "ODId" });
            DropIndex("dbo.OphtGlasses", new[] { "ConsultationId" });
            DropIndex("dbo.OphtGlasses", new[] { "OSId" });
            DropIndex("dbo.OphtGlasses", new[] { "ODId" });
            DropIndex("dbo.Consultations", new[] { "OSId" });
            DropIndex("dbo.Consultations", new[] { "ODId" });
            DropIndex("dbo.Consultations", new[] { "DoctorId" });
            DropIndex("dbo.Consultations", new[] { "PatientId" });
            DropIndex("dbo.DignitySectionTexts", new[] { "DignitySectionId" });
            DropIndex("dbo.DoctorDignitySectionEntries", new[] { "DignitySectionId" });
            DropIndex("dbo.DoctorDignitySectionEntries", new[] { "DoctorId" });
            DropIndex("dbo.ServiceTexts", new[] { "ServiceId" });
            DropIndex("dbo.ServicePrices", new[] { "ServiceId" });
            DropIndex("dbo.PatientInsurances", new[] { "InsuranceId" });
            DropIndex("dbo.PatientInsurances", new[] { "PatientId" });
            DropIndex("dbo.Insurances", new[] { "AddressId" });
            DropIndex("dbo.InvoiceStatus", new[] { "InsuranceId" });
            DropIndex("dbo.InvoiceStatus", new[] { "UserId" });
            DropIndex("dbo.InvoiceStatus", new[] { "InvoiceId" });
            DropIndex("dbo.DiagnosisEntries", new[] { "InvoiceId" });
            DropIndex("dbo.DiagnosisEntries", new[] { "DiagnosisId" });
            DropIndex("dbo.Invoices", new[] { "BillerId" });
            DropIndex("dbo.Invoices", new[] { "PatientId" });
            DropIndex("dbo.InvoicePositions", new[] { "ServiceId" });
            DropIndex("dbo.InvoicePositions", new[] { "ServiceProviderId" });
            DropIndex("dbo.InvoicePositions", new[] { "InvoiceId" });
            DropIndex("dbo.InvoiceBlockUsers", new[] { "InvoiceBlockId" });
            DropIndex("dbo.InvoiceBlockUsers", new[] { "UserId" });
            DropIndex("dbo.InvoiceBlockPositions", new[] { "InvoiceBlockId" });
            DropIndex("dbo.InvoiceBlockPositions", new[] { "ServiceId" });
            DropIndex("dbo.InvoiceFavourites", new[] { "StaffId" });
            DropIndex("dbo.InvoiceFavourites", new[] { "ServiceId" });
            DropIndex("dbo.TextAutocompleteAssociations", new[] { "UserId" });
            DropIndex("dbo.TextAutocompleteAssociations", new[] { "TextAutocompleteId" });
            DropIndex("dbo.AppointmentChanges", new[] { "AppointmentId" });
            DropIndex("dbo.AppointmentChanges", new[] { "UserId" });
            DropIndex("dbo.Appointments", new[] { "RecurringAppointmentId" });
            DropIndex("dbo.Appointments", new[] { "SurgeonId" });
            DropIndex("dbo.Appointments", new[] { "PatientId" });
            DropIndex("dbo.Appointments", new[] { "CreatorId" });
            DropIndex("dbo.Appointments", new[] { "StaffId" });
            DropIndex("dbo.Users", new[] { "BankAddressId" });
            DropIndex("dbo.Users", new[] { "AddressId" });
            DropIndex("dbo.Associates", new[] { "AddressId" });
            DropIndex("dbo.Patients", new[] { "TargetPressureId" });
            DropIndex("dbo.Patients", new[] { "ReferringDoctorId" });
            DropIndex("dbo.Patients", new[] { "GeneralPractitionerId" });
            DropIndex("dbo.Patients", new[] { "AttendingId" });
            DropIndex("dbo.Patients", new[] { "AssociateId" });
            DropIndex("dbo.Patients", new[] { "BillingAddressId" });
            DropIndex("dbo.Patients", new[] { "AddressId" });
            DropIndex("dbo.Allergies", new[] { "PatientId" });
            DropTable("dbo.RecurringAppointmentStaffs");
            DropTable("dbo.TreatmentTypeDrugAssociations");
            DropTable("dbo.Todoes");
            DropTable("dbo.TaxPointValues");
            DropTable("dbo.PinnedServices");
            DropTable("dbo.OperationPlanningSchemas");
            DropTable("dbo.Operations");
            DropTable("dbo.OperationDays");
            DropTable("dbo.InterventionTypeDrugAssociations");
            DropTable("dbo.DocumentTemplateCategories");
            DropTable("dbo.DocumentTemplates");
            DropTable("dbo.DocumentDataSources");
            DropTable("dbo.CustomDosis");
            DropTable("dbo.AppointmentTextFavourites");
            DropTable("dbo.AppointmentReminders");
            DropTable("dbo.TreatmentEntries");
            DropTable("dbo.TargetPressures");
            DropTable("dbo.OphtPatientClassifications");
            DropTable("dbo.InterventionEntries");
            DropTable("dbo.Contacts");
            DropTable("dbo.FileCategories");
            DropTable("dbo.PatientFiles");
            DropTable("dbo.OphtSubjectiveRefractionValues");
            DropTable("dbo.OphtSubjectiveRefractions");
            DropTable("dbo.OphtNumericValues");
            DropTable("dbo.OphtObjectiveRefractionValues");
            DropTable("dbo.OphtObjectiveRefractions");
            DropTable("dbo.OphtKeratometryValues");
            DropTable("dbo.OphtKeratometries");
            DropTable("dbo.OphtGlassesValues");
            DropTable("dbo.OphtGlasses");
            DropTable("dbo.Consultations");
            DropTable("dbo.DignitySectionTexts");
            DropTable("dbo.DignitySections");
            DropTable("dbo.DoctorDignitySectionEntries");
            DropTable("dbo.RecurringAppointments");
            DropTable("dbo.ServiceTexts");
            DropTable("dbo.ServicePrices");
            DropTable("dbo.PatientInsurances");
            DropTable("dbo.Insurances");
            DropTable("dbo.InvoiceStatus");
            DropTable("dbo.Diagnosis");
            DropTable("dbo.DiagnosisEntries");
            DropTable("dbo.Invoices");
            DropTable("dbo.InvoicePositions");
            DropTable("dbo.InvoiceBlockUsers");
            DropTable("dbo.InvoiceBlocks");
            DropTable("dbo.InvoiceBlockPositions");
            DropTable("dbo.Services");
            DropTable("dbo.InvoiceFavourites");
            DropTable("dbo.TextAutocompletes");
            DropTable("dbo.TextAutocompleteAssociations");
            DropTable("dbo.AppointmentChanges");
            DropTable("dbo.Appointments");
            DropTable("dbo.Users");
            DropTable("dbo.Associates");
            DropTable("dbo.Patients");
            DropTable("dbo.Allergies");
            DropTable("dbo.Addresses");
        }
    }
}
