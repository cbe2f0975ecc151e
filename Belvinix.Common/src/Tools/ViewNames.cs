/*
 * Holds the string keys that identify navigable views, grouped by program area, so navigation
 * requests and view registrations agree on one name per view. Most keys follow an Area.View
 * pattern, and every field is static readonly, so none can be reassigned.
 */
namespace Belvinix.Common.Tools
{
    public static class ViewNames
    {
        /// <summary>
        /// These three sit outside the area regions. Home has no area prefix, while the patient and
        /// user views use the Patient and User prefixes.
        /// </summary>
        public static readonly string Home = "Home";
        public static readonly string PatientDetail = "Patient.Main";
        public static readonly string UserTodos = "User.Todos";

        #region Fields

        #region Common

        /// <summary>
        /// The card reader key drops the Settings suffix its field name carries, so it reads
        /// Common.CardReader.
        /// </summary>
        public static readonly string InsuranceSettings = "Common.InsuranceSettings";
        public static readonly string UserAdmin = "Common.UserAdmin";
        public static readonly string ContactSettings = "Common.ContactSettings";
        public static readonly string CardReaderSettings = "Common.CardReader";

        #endregion

        #region Agenda

        /// <summary>
        /// Each agenda key starts with Agenda., so a key's area can be read from the text before
        /// its first dot.
        /// </summary>
        public static readonly string Agenda = "Agenda.Main";
        public static readonly string AgendaAppointmentReminderOverview = "Agenda.ReminderOverview";
        public static readonly string AgendaTextFavouriteSettings = "Agenda.TextFavouriteSettings";
        public static readonly string AgendaAppointmentSearch = "Agenda.AppointmentSearch";
        public static readonly string AgendaHomeReminderPanel = "Agenda.HomeReminderPanel";
        public static readonly string AgendaWeekView = "Agenda.WeekView";
        public static readonly string AgendaRecurringAppointmentDetail = "Agenda.RecurringAppointmentDetail";
        public static readonly string AgendaOperationPlanning = "Agenda.OperationPlanning";
        public static readonly string AgendaOperationSchemaSettings = "Agenda.OperationSchemaSettings";

        #endregion

        #region Accounting

        /// <summary>
        /// Accounting keys mix the main view, invoice lists, bookings, statistics and several
        /// settings views under one Accounting. prefix.
        /// </summary>
        public static readonly string AccountingMain = "Accounting.Main";
        public static readonly string AccountingInvoiceOverview = "Accounting.InvoiceOverview";
        public static readonly string AccountingBlockSettings = "Accounting.BlockSettings";
        /// <summary>
        /// These six keys name invoice lists by state (open, invalid, sent, rejected, reminded,
        /// paid). Unlike their fields, they drop the Invoices suffix, e.g. AccountingOpenInvoices
        /// holds Accounting.Open.
        /// </summary>
        public static readonly string AccountingOpenInvoices = "Accounting.Open";
        public static readonly string AccountingInvalidInvoices = "Accounting.Invalid";
        public static readonly string AccountingSentInvoices = "Accounting.Sent";
        public static readonly string AccountingRejectedInvoices = "Accounting.Rejected";
        public static readonly string AccountingRemindedInvoices = "Accounting.Reminded";
        public static readonly string AccountingPaidInvoices = "Accounting.Paid";
        public static readonly string AccountingBookings = "Accounting.Bookings";
        public static readonly string AccountingDrugStatistic = "Accounting.DrugStatistic";
        public static readonly string AccountingFavouriteSettings = "Accounting.FavouriteSettings";
        public static readonly string AccountingServerSettings = "Accounting.ServerSettings";
        public static readonly string AccountingServiceSettings = "Accounting.ServiceSettings";
        public static readonly string AccountingStatistic = "Accounting.Statistic";
        public static readonly string AccountingTpvSettings = "Accounting.TpvSettings";
        public static readonly string AccountingUserSettings = "Accounting.UserSettings";
        public static readonly string AccountingHomeStatistic = "Accounting.HomeStatistic";

        #endregion

        #region Consultation

        /// <summary>
        /// The first three consultation keys carry an extra Opht segment, giving three-part keys
        /// such as Consultation.Opht.Main, while the refraction history and device settings keys
        /// have two parts.
        /// </summary>
        public static readonly string ConsultationOphtMain = "Consultation.Opht.Main";
        /// <summary>
        /// The field name has no Opht, but its key does, so a search by value must include that
        /// segment.
        /// </summary>
        public static readonly string ConsultationAutoCompleteSettings = "Consultation.Opht.AutoCompleteSettings";
        public static readonly string ConsultationFullHistory = "Consultation.Opht.FullHistory";
        public static readonly string ConsultationRefractionHistory = "Consultation.RefractionHistory";
        public static readonly string ConsultationDeviceSettings = "Consultation.DeviceSettings";

        #endregion

        #region Reporting

        /// <summary>
        /// Reporting keys cover category and template settings plus picking and creating reports.
        /// </summary>
        public static readonly string ReportingCategorySettings = "Reporting.CategorySettings";
        public static readonly string ReportingPickReport = "Reporting.PickReport";
        public static readonly string ReportingCreateReport = "Reporting.CreateReport";
        public static readonly string ReportingTemplateSettings = "Reporting.TemplateSettings";

        #endregion

        #endregion
    }
}
