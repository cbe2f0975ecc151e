/*
 * Exposes localized strings as read-only properties of the partial Strings class. Each resource
 * key has an instance property that looks the key up through this object's ResourceManager and
 * Culture. Each key also has a static "...Static" twin that looks it up through the Singleton
 * instance's ResourceManager and Culture, so code with no Strings instance at hand gets the same
 * text. NewPatient appears here only as a static accessor. Nothing is cached: every get calls
 * ResourceManager.GetString again, so a change of ResourceManager or Culture shows on the next
 * read. A null ResourceManager makes every getter yield null instead of throwing.
 */
using System.ComponentModel;

namespace Belvinix.Common.Language {
    public partial class Strings : INotifyPropertyChanged {
        #region Public Properties

        /// <summary>
        /// Static accessors dereference Singleton without any guard, so Singleton must be non-null
        /// whenever one of them is read. The null-conditional operator only covers Singleton's
        /// ResourceManager being null, in which case the result is null.
        /// </summary>
        public static string NewPatientStatic => Singleton.ResourceManager?.GetString("NewPatient", Singleton.Culture);
        /// <summary>
        /// The instance form uses this object's own ResourceManager and Culture. Two Strings
        /// instances with different Culture values therefore return different translations of the
        /// same key, here "NewRecurringAppointment".
        /// </summary>
        public string NewRecurringAppointment => ResourceManager?.GetString("NewRecurringAppointment", Culture);
        /// <summary>
        /// The static twin follows Singleton.Culture, not the culture of whichever instance a
        /// caller holds. For example, with Singleton set to one culture and another Strings
        /// instance set to a second, NewRecurringAppointment and NewRecurringAppointmentStatic
        /// return text in two different languages for the same key.
        /// </summary>
        public static string NewRecurringAppointmentStatic => Singleton.ResourceManager?.GetString("NewRecurringAppointment", Singleton.Culture);
        /// <summary>
        /// GetString applies the resource fallback chain. If Culture is a specific culture such as
        /// de-CH and "NewReminder" has no entry there, the lookup tries de, then the neutral
        /// resources. It returns null only when no level of that chain holds the key.
        /// </summary>
        public string NewReminder => ResourceManager?.GetString("NewReminder", Culture);
        public static string NewReminderStatic => Singleton.ResourceManager?.GetString("NewReminder", Singleton.Culture);
        /// <summary>
        /// If Culture is null, ResourceManager.GetString uses the calling thread's
        /// CurrentUICulture. A null Culture therefore yields the thread's UI language rather than
        /// an error or the neutral text.
        /// </summary>
        public string NewTodo => ResourceManager?.GetString("NewTodo", Culture);
        public static string NewTodoStatic => Singleton.ResourceManager?.GetString("NewTodo", Singleton.Culture);
        public string NewUser => ResourceManager?.GetString("NewUser", Culture);
        public static string NewUserStatic => Singleton.ResourceManager?.GetString("NewUser", Singleton.Culture);
        /// <summary>
        /// The key literal must match the resource entry name exactly. ResourceManager compares
        /// case-sensitively unless its IgnoreCase property is set, so "NifNumber" and "NIFNumber"
        /// would be different keys.
        /// </summary>
        public string NifNumber => ResourceManager?.GetString("NifNumber", Culture);
        public static string NifNumberStatic => Singleton.ResourceManager?.GetString("NifNumber", Singleton.Culture);
        /// <summary>
        /// The property name and the key literal are tied only by matching text. Renaming the
        /// property leaves the lookup unchanged, but editing the literal "No" changes which
        /// resource entry is read.
        /// </summary>
        public string No => ResourceManager?.GetString("No", Culture);
        public static string NoStatic => Singleton.ResourceManager?.GetString("No", Singleton.Culture);
        /// <summary>
        /// NoCategories and NoCategory are separate resource entries. Neither getter derives one
        /// from the other or picks a form by count, so each must exist in the resources on its own.
        /// </summary>
        public string NoCategories => ResourceManager?.GetString("NoCategories", Culture);
        public static string NoCategoriesStatic => Singleton.ResourceManager?.GetString("NoCategories", Singleton.Culture);
        public string NoCategory => ResourceManager?.GetString("NoCategory", Culture);
        public static string NoCategoryStatic => Singleton.ResourceManager?.GetString("NoCategory", Singleton.Culture);
        public string NoCategoryMessage => ResourceManager?.GetString("NoCategoryMessage", Culture);
        public static string NoCategoryMessageStatic => Singleton.ResourceManager?.GetString("NoCategoryMessage", Singleton.Culture);
        public string NoCommentEntered => ResourceManager?.GetString("NoCommentEntered", Culture);
        public static string NoCommentEnteredStatic => Singleton.ResourceManager?.GetString("NoCommentEntered", Singleton.Culture);
        /// <summary>
        /// The literal here and the one in the static twin below are the same string. If the
        /// resource entry is renamed, both literals must change together; otherwise both getters
        /// fall through the lookup and return null.
        /// </summary>
        public string NoInvoiceForPatienMessage => ResourceManager?.GetString("NoInvoiceForPatienMessage", Culture);
        public static string NoInvoiceForPatienMessageStatic => Singleton.ResourceManager?.GetString("NoInvoiceForPatienMessage", Singleton.Culture);
        public string NoInvoiceForPatient => ResourceManager?.GetString("NoInvoiceForPatient", Culture);
        public static string NoInvoiceForPatientStatic => Singleton.ResourceManager?.GetString("NoInvoiceForPatient", Singleton.Culture);
        /// <summary>
        /// These getters never raise PropertyChanged themselves. A data binding re-reads them only
        /// when the class's INotifyPropertyChanged event reports a change for their name, or a null
        /// or empty property name, which bindings treat as all properties.
        /// </summary>
        public string None => ResourceManager?.GetString("None", Culture);
        public static string NoneStatic => Singleton.ResourceManager?.GetString("None", Singleton.Culture);
        /// <summary>
        /// Position in this list has no effect on behavior. Lookup is by key only, so entries can
        /// sit anywhere in the region without changing what they return.
        /// </summary>
        public string InsuranceInformationMissing => ResourceManager?.GetString("InsuranceInformationMissing", Culture);
        public static string InsuranceInformationMissingStatic => Singleton.ResourceManager?.GetString("InsuranceInformationMissing", Singleton.Culture);
        public string NoTitle => ResourceManager?.GetString("NoTitle", Culture);
        public static string NoTitleStatic => Singleton.ResourceManager?.GetString("NoTitle", Singleton.Culture);
        public string NoTitleMessage => ResourceManager?.GetString("NoTitleMessage", Culture);
        public static string NoTitleMessageStatic => Singleton.ResourceManager?.GetString("NoTitleMessage", Singleton.Culture);
        public string NumberAndStatus => ResourceManager?.GetString("NumberAndStatus", Culture);
        public static string NumberAndStatusStatic => Singleton.ResourceManager?.GetString("NumberAndStatus", Singleton.Culture);
        public string NumericalValues => ResourceManager?.GetString("NumericalValues", Culture);
        public static string NumericalValuesStatic => Singleton.ResourceManager?.GetString("NumericalValues", Singleton.Culture);
        public string ObjectivePressure => ResourceManager?.GetString("ObjectivePressure", Culture);
        public static string ObjectivePressureStatic => Singleton.ResourceManager?.GetString("ObjectivePressure", Singleton.Culture);
        public string ObjectiveRefraction => ResourceManager?.GetString("ObjectiveRefraction", Culture);
        public static string ObjectiveRefractionStatic => Singleton.ResourceManager?.GetString("ObjectiveRefraction", Singleton.Culture);
        /// <summary>
        /// The text comes back exactly as stored in the resources. Nothing here formats or
        /// substitutes values into it, so any composition with numbers is left to the caller.
        /// </summary>
        public string ObjectiveRefractionXOfY => ResourceManager?.GetString("ObjectiveRefractionXOfY", Culture);
        public static string ObjectiveRefractionXOfYStatic => Singleton.ResourceManager?.GetString("ObjectiveRefractionXOfY", Singleton.Culture);
        public string Of => ResourceManager?.GetString("Of", Culture);
        public static string OfStatic => Singleton.ResourceManager?.GetString("Of", Singleton.Culture);
        /// <summary>
        /// Callers must tolerate a null result. That happens when the ResourceManager is null or
        /// when the key is absent from every culture in the fallback chain.
        /// </summary>
        public string OK => ResourceManager?.GetString("OK", Culture);
        public static string OKStatic => Singleton.ResourceManager?.GetString("OK", Singleton.Culture);
        public string Old => ResourceManager?.GetString("Old", Culture);
        public static string OldStatic => Singleton.ResourceManager?.GetString("Old", Singleton.Culture);
        public string Once => ResourceManager?.GetString("Once", Culture);
        public static string OnceStatic => Singleton.ResourceManager?.GetString("Once", Singleton.Culture);
        public string Open => ResourceManager?.GetString("Open", Culture);
        public static string OpenStatic => Singleton.ResourceManager?.GetString("Open", Singleton.Culture);
        public string OpenInvoices => ResourceManager?.GetString("OpenInvoices", Culture);
        public static string OpenInvoicesStatic => Singleton.ResourceManager?.GetString("OpenInvoices", Singleton.Culture);
        public string OphtOperationAppointment => ResourceManager?.GetString("OphtOperationAppointment", Culture);
        public static string OphtOperationAppointmentStatic => Singleton.ResourceManager?.GetString("OphtOperationAppointment", Singleton.Culture);
        /// <summary>
        /// Each read performs a fresh lookup. ResourceManager keeps loaded resource sets after the
        /// first access per culture, so repeated gets of Paid, PaidDate and PaidInvoices cost a key
        /// lookup, not a reload.
        /// </summary>
        public string Paid => ResourceManager?.GetString("Paid", Culture);
        public static string PaidStatic => Singleton.ResourceManager?.GetString("Paid", Singleton.Culture);
        public string PaidDate => ResourceManager?.GetString("PaidDate", Culture);
        public static string PaidDateStatic => Singleton.ResourceManager?.GetString("PaidDate", Singleton.Culture);
        public string PaidInvoices => ResourceManager?.GetString("PaidInvoices", Culture);
        public static string PaidInvoicesStatic => Singleton.ResourceManager?.GetString("PaidInvoices", Singleton.Culture);
        public string Parent => ResourceManager?.GetString("Parent", Culture);
        public static string ParentStatic => Singleton.ResourceManager?.GetString("Parent", Singleton.Culture);
        public string Partner => ResourceManager?.GetString("Partner", Culture);
        public static string PartnerStatic => Singleton.ResourceManager?.GetString("Partner", Singleton.Culture);
        public string PasswordMissmatch => ResourceManager?.GetString("PasswordMissmatch", Culture);
        public static string PasswordMissmatchStatic => Singleton.ResourceManager?.GetString("PasswordMissmatch", Singleton.Culture);
        public string PasswordRepeat => ResourceManager?.GetString("PasswordRepeat", Culture);
        public static string PasswordRepeatStatic => Singleton.ResourceManager?.GetString("PasswordRepeat", Singleton.Culture);
        public string Patient => ResourceManager?.GetString("Patient", Culture);
        public static string PatientStatic => Singleton.ResourceManager?.GetString("Patient", Singleton.Culture);
        public string PatientAppointment => ResourceManager?.GetString("PatientAppointment", Culture);
        public static string PatientAppointmentStatic => Singleton.ResourceManager?.GetString("PatientAppointment", Singleton.Culture);
        /// <summary>
        /// A title key and its matching "...Message" key, such as PatientAskDeactivate and
        /// PatientAskDeactivateMessage, are fetched independently. One can resolve in the requested
        /// culture while the other falls back to a parent culture or returns null.
        /// </summary>
        public string PatientAskDeactivate => ResourceManager?.GetString("PatientAskDeactivate", Culture);
        public static string PatientAskDeactivateStatic => Singleton.ResourceManager?.GetString("PatientAskDeactivate", Singleton.Culture);
        public string PatientAskDeactivateMessage => ResourceManager?.GetString("PatientAskDeactivateMessage", Culture);
        public static string PatientAskDeactivateMessageStatic => Singleton.ResourceManager?.GetString("PatientAskDeactivateMessage", Singleton.Culture);
        public string PatientAskReset => ResourceManager?.GetString("PatientAskReset", Culture);
        public static string PatientAskResetStatic => Singleton.ResourceManager?.GetString("PatientAskReset", Singleton.Culture);
        public string PatientAskResetMessage => ResourceManager?.GetString("PatientAskResetMessage", Culture);
        public static string PatientAskResetMessageStatic => Singleton.ResourceManager?.GetString("PatientAskResetMessage", Singleton.Culture);
        public string PatientHasAssociate => ResourceManager?.GetString("PatientHasAssociate", Culture);
        public static string PatientHasAssociateStatic => Singleton.ResourceManager?.GetString("PatientHasAssociate", Singleton.Culture);
        public string PatientInsuranceAskDelete => ResourceManager?.GetString("PatientInsuranceAskDelete", Culture);
        public static string PatientInsuranceAskDeleteStatic => Singleton.ResourceManager?.GetString("PatientInsuranceAskDelete", Singleton.Culture);
        public string PatientInsuranceAskDeleteMessage => ResourceManager?.GetString("PatientInsuranceAskDeleteMessage", Culture);
        public static string PatientInsuranceAskDeleteMessageStatic => Singleton.ResourceManager?.GetString("PatientInsuranceAskDeleteMessage", Singleton.Culture);
        /// <summary>
        /// The null-conditional only protects against a null ResourceManager. A ResourceManager
        /// that finds no usable resource set, not even the neutral one, throws
        /// MissingManifestResourceException from GetString rather than returning null.
        /// </summary>
        public string PatientLoadError => ResourceManager?.GetString("PatientLoadError", Culture);
        public static string PatientLoadErrorStatic => Singleton.ResourceManager?.GetString("PatientLoadError", Singleton.Culture);
        public string PatientNotInsured => ResourceManager?.GetString("PatientNotInsured", Culture);
        public static string PatientNotInsuredStatic => Singleton.ResourceManager?.GetString("PatientNotInsured", Singleton.Culture);
        public string PatientOverview => ResourceManager?.GetString("PatientOverview", Culture);
        public static string PatientOverviewStatic => Singleton.ResourceManager?.GetString("PatientOverview", Singleton.Culture);
        public string PatientSubmitError => ResourceManager?.GetString("PatientSubmitError", Culture);
        public static string PatientSubmitErrorStatic => Singleton.ResourceManager?.GetString("PatientSubmitError", Singleton.Culture);
        public string PatientTitle => ResourceManager?.GetString("PatientTitle", Culture);
        public static string PatientTitleStatic => Singleton.ResourceManager?.GetString("PatientTitle", Singleton.Culture);
        public string PatientValidateError => ResourceManager?.GetString("PatientValidateError", Culture);
        public static string PatientValidateErrorStatic => Singleton.ResourceManager?.GetString("PatientValidateError", Singleton.Culture);
        /// <summary>
        /// GetString throws InvalidOperationException if the entry under this key holds a
        /// non-string resource. The getter adds no handling, so that exception reaches whoever
        /// reads the property.
        /// </summary>
        public string PatientValidateErrorMessage => ResourceManager?.GetString("PatientValidateErrorMessage", Culture);
        public static string PatientValidateErrorMessageStatic => Singleton.ResourceManager?.GetString("PatientValidateErrorMessage", Singleton.Culture);
        public string PaymentDate => ResourceManager?.GetString("PaymentDate", Culture);
        public static string PaymentDateStatic => Singleton.ResourceManager?.GetString("PaymentDate", Singleton.Culture);
        public string PaymentDifference => ResourceManager?.GetString("PaymentDifference", Culture);
        public static string PaymentDifferenceStatic => Singleton.ResourceManager?.GetString("PaymentDifference", Singleton.Culture);
        public string PaymentSlip => ResourceManager?.GetString("PaymentSlip", Culture);
        public static string PaymentSlipStatic => Singleton.ResourceManager?.GetString("PaymentSlip", Singleton.Culture);
        /// <summary>
        /// The returned text is passed through unchanged. Nothing here checks, trims or normalizes
        /// it before it reaches the caller.
        /// </summary>
        public string PDFArchiveFolder => ResourceManager?.GetString("PDFArchiveFolder", Culture);
        public static string PDFArchiveFolderStatic => Singleton.ResourceManager?.GetString("PDFArchiveFolder", Singleton.Culture);
        public string Periodicity => ResourceManager?.GetString("Periodicity", Culture);
        public static string PeriodicityStatic => Singleton.ResourceManager?.GetString("Periodicity", Singleton.Culture);
        public string PersonalSettings => ResourceManager?.GetString("PersonalSettings", Culture);
        public static string PersonalSettingsStatic => Singleton.ResourceManager?.GetString("PersonalSettings", Singleton.Culture);
        public string PersonData => ResourceManager?.GetString("PersonData", Culture);
        public static string PersonDataStatic => Singleton.ResourceManager?.GetString("PersonData", Singleton.Culture);
        public string PhoneMobile => ResourceManager?.GetString("PhoneMobile", Culture);
        public static string PhoneMobileStatic => Singleton.ResourceManager?.GetString("PhoneMobile", Singleton.Culture);
        public string PhoneOffice => ResourceManager?.GetString("PhoneOffice", Culture);
        public static string PhoneOfficeStatic => Singleton.ResourceManager?.GetString("PhoneOffice", Singleton.Culture);
        public string PhonePrivate => ResourceManager?.GetString("PhonePrivate", Culture);
        public static string PhonePrivateStatic => Singleton.ResourceManager?.GetString("PhonePrivate", Singleton.Culture);
        public string HomeAddress => ResourceManager?.GetString("HomeAddress", Culture);
        public static string HomeAddressStatic => Singleton.ResourceManager?.GetString("HomeAddress", Singleton.Culture);
        public string PhysicianAddresses => ResourceManager?.GetString("PhysicianAddresses", Culture);
        public static string PhysicianAddressesStatic => Singleton.ResourceManager?.GetString("PhysicianAddresses", Singleton.Culture);
        public string PlanningAppointment => ResourceManager?.GetString("PlanningAppointment", Culture);
        public static string PlanningAppointmentStatic => Singleton.ResourceManager?.GetString("PlanningAppointment", Singleton.Culture);
        public string POBox => ResourceManager?.GetString("POBox", Culture);
        public static string POBoxStatic => Singleton.ResourceManager?.GetString("POBox", Singleton.Culture);
        public string Preferences => ResourceManager?.GetString("Preferences", Culture);
        public static string PreferencesStatic => Singleton.ResourceManager?.GetString("Preferences", Singleton.Culture);
        public string PresentPatients => ResourceManager?.GetString("PresentPatients", Culture);
        public static string PresentPatientsStatic => Singleton.ResourceManager?.GetString("PresentPatients", Singleton.Culture);
        public string Price => ResourceManager?.GetString("Price", Culture);
        public static string PriceStatic => Singleton.ResourceManager?.GetString("Price", Singleton.Culture);
        public string Prices => ResourceManager?.GetString("Prices", Culture);
        public static string PricesStatic => Singleton.ResourceManager?.GetString("Prices", Singleton.Culture);
        public string ProcessDate => ResourceManager?.GetString("ProcessDate", Culture);
        public static string ProcessDateStatic => Singleton.ResourceManager?.GetString("ProcessDate", Singleton.Culture);
        public string Progress => ResourceManager?.GetString("Progress", Culture);
        public static string ProgressStatic => Singleton.ResourceManager?.GetString("Progress", Singleton.Culture);
        /// <summary>
        /// ProvidesIVG through ProvidesVVG differ only by suffix and are five separate keys. Adding
        /// another such key needs both an instance and a static accessor to keep the one-to-one
        /// pairing used throughout this region.
        /// </summary>
        public string ProvidesIVG => ResourceManager?.GetString("ProvidesIVG", Culture);
        public static string ProvidesIVGStatic => Singleton.ResourceManager?.GetString("ProvidesIVG", Singleton.Culture);
        public string ProvidesKVG => ResourceManager?.GetString("ProvidesKVG", Culture);
        public static string ProvidesKVGStatic => Singleton.ResourceManager?.GetString("ProvidesKVG", Singleton.Culture);
        public string ProvidesMVG => ResourceManager?.GetString("ProvidesMVG", Culture);
        public static string ProvidesMVGStatic => Singleton.ResourceManager?.GetString("ProvidesMVG", Singleton.Culture);
        public string ProvidesUVG => ResourceManager?.GetString("ProvidesUVG", Culture);
        public static string ProvidesUVGStatic => Singleton.ResourceManager?.GetString("ProvidesUVG", Singleton.Culture);
        public string ProvidesVVG => ResourceManager?.GetString("ProvidesVVG", Culture);
        public static string ProvidesVVGStatic => Singleton.ResourceManager?.GetString("ProvidesVVG", Singleton.Culture);
        public string QuickAccess => ResourceManager?.GetString("QuickAccess", Culture);
        public static string QuickAccessStatic => Singleton.ResourceManager?.GetString("QuickAccess", Singleton.Culture);
        /// <summary>
        /// ReallyDelete and each ReallyDelete title and message pair below are distinct entries. A
        /// missing translation for one does not affect the others.
        /// </summary>
        public string ReallyDelete => ResourceManager?.GetString("ReallyDelete", Culture);
        public static string ReallyDeleteStatic => Singleton.ResourceManager?.GetString("ReallyDelete", Singleton.Culture);
        public string ReallyDeleteCategory => ResourceManager?.GetString("ReallyDeleteCategory", Culture);
        public static string ReallyDeleteCategoryStatic => Singleton.ResourceManager?.GetString("ReallyDeleteCategory", Singleton.Culture);
        public string ReallyDeleteCategoryMessage => ResourceManager?.GetString("ReallyDeleteCategoryMessage", Culture);
        public static string ReallyDeleteCategoryMessageStatic => Singleton.ResourceManager?.GetString("ReallyDeleteCategoryMessage", Singleton.Culture);
        public string ReallyDeleteConsultation => ResourceManager?.GetString("ReallyDeleteConsultation", Culture);
        public static string ReallyDeleteConsultationStatic => Singleton.ResourceManager?.GetString("ReallyDeleteConsultation", Singleton.Culture);
        public string ReallyDeleteConsultationMessage => ResourceManager?.GetString("ReallyDeleteConsultationMessage", Culture);
        public static string ReallyDeleteConsultationMessageStatic => Singleton.ResourceManager?.GetString("ReallyDeleteConsultationMessage", Singleton.Culture);
        public string ReallyDeleteDocument => ResourceManager?.GetString("ReallyDeleteDocument", Culture);
        public static string ReallyDeleteDocumentStatic => Singleton.ResourceManager?.GetString("ReallyDeleteDocument", Singleton.Culture);
        public string ReallyDeleteDocumentMessage => ResourceManager?.GetString("ReallyDeleteDocumentMessage", Culture);
        public static string ReallyDeleteDocumentMessageStatic => Singleton.ResourceManager?.GetString("ReallyDeleteDocumentMessage", Singleton.Culture);
        public string ReallyDeleteStatus => ResourceManager?.GetString("ReallyDeleteStatus", Culture);
        public static string ReallyDeleteStatusStatic => Singleton.ResourceManager?.GetString("ReallyDeleteStatus", Singleton.Culture);
        public string ReallyDeleteStatusMessage => ResourceManager?.GetString("ReallyDeleteStatusMessage", Culture);
        public static string ReallyDeleteStatusMessageStatic => Singleton.ResourceManager?.GetString("ReallyDeleteStatusMessage", Singleton.Culture);
        public string ReallyDeleteTemplate => ResourceManager?.GetString("ReallyDeleteTemplate", Culture);
        public static string ReallyDeleteTemplateStatic => Singleton.ResourceManager?.GetString("ReallyDeleteTemplate", Singleton.Culture);
        public string ReallyDeleteTemplateMessage => ResourceManager?.GetString("ReallyDeleteTemplateMessage", Culture);
        public static string ReallyDeleteTemplateMessageStatic => Singleton.ResourceManager?.GetString("ReallyDeleteTemplateMessage", Singleton.Culture);
        public string Reason => ResourceManager?.GetString("Reason", Culture);
        public static string ReasonStatic => Singleton.ResourceManager?.GetString("Reason", Singleton.Culture);
        public string RecipientEAN => ResourceManager?.GetString("RecipientEAN", Culture);
        public static string RecipientEANStatic => Singleton.ResourceManager?.GetString("RecipientEAN", Singleton.Culture);
        public string Reference => ResourceManager?.GetString("Reference", Culture);
        public static string ReferenceStatic => Singleton.ResourceManager?.GetString("Reference", Singleton.Culture);
        public string Refractions => ResourceManager?.GetString("Refractions", Culture);
        public static string RefractionsStatic => Singleton.ResourceManager?.GetString("Refractions", Singleton.Culture);
        public string ReimbursementSlip => ResourceManager?.GetString("ReimbursementSlip", Culture);
        public static string ReimbursementSlipStatic => Singleton.ResourceManager?.GetString("ReimbursementSlip", Singleton.Culture);
        public string RejectAndContinue => ResourceManager?.GetString("RejectAndContinue", Culture);
        public static string RejectAndContinueStatic => Singleton.ResourceManager?.GetString("RejectAndContinue", Singleton.Culture);
        public string Rejected => ResourceManager?.GetString("Rejected", Culture);
        public static string RejectedStatic => Singleton.ResourceManager?.GetString("Rejected", Singleton.Culture);
        public string RejectionCause => ResourceManager?.GetString("RejectionCause", Culture);
        public static string RejectionCauseStatic => Singleton.ResourceManager?.GetString("RejectionCause", Singleton.Culture);
        public string RejectionDate => ResourceManager?.GetString("RejectionDate", Culture);
        public static string RejectionDateStatic => Singleton.ResourceManager?.GetString("RejectionDate", Singleton.Culture);
        public string Rejections => ResourceManager?.GetString("Rejections", Culture);
        public static string RejectionsStatic => Singleton.ResourceManager?.GetString("Rejections", Singleton.Culture);
        /// <summary>
        /// Remark and Remarks are looked up separately. No pluralization logic chooses between
        /// them, so the caller decides which key fits the context.
        /// </summary>
        public string Remark => ResourceManager?.GetString("Remark", Culture);
        public static string RemarkStatic => Singleton.ResourceManager?.GetString("Remark", Singleton.Culture);
        public string Remarks => ResourceManager?.GetString("Remarks", Culture);
        public static string RemarksStatic => Singleton.ResourceManager?.GetString("Remarks", Singleton.Culture);
        public string RemarksExternal => ResourceManager?.GetString("RemarksExternal", Culture);
        public static string RemarksExternalStatic => Singleton.ResourceManager?.GetString("RemarksExternal", Singleton.Culture);
        public string RemarksInternal => ResourceManager?.GetString("RemarksInternal", Culture);
        public static string RemarksInternalStatic => Singleton.ResourceManager?.GetString("RemarksInternal", Singleton.Culture);
        public string RemarksSensitive => ResourceManager?.GetString("RemarksSensitive", Culture);
        public static string RemarksSensitiveStatic => Singleton.ResourceManager?.GetString("RemarksSensitive", Singleton.Culture);
        public string Reminded => ResourceManager?.GetString("Reminded", Culture);
        public static string RemindedStatic => Singleton.ResourceManager?.GetString("Reminded", Singleton.Culture);
        public string Reminder => ResourceManager?.GetString("Reminder", Culture);
        public static string ReminderStatic => Singleton.ResourceManager?.GetString("Reminder", Singleton.Culture);
        public string ReminderDate => ResourceManager?.GetString("ReminderDate", Culture);
        public static string ReminderDateStatic => Singleton.ResourceManager?.GetString("ReminderDate", Singleton.Culture);
        public string ReminderNr => ResourceManager?.GetString("ReminderNr", Culture);
        public static string ReminderNrStatic => Singleton.ResourceManager?.GetString("ReminderNr", Singleton.Culture);
        public string Reminders => ResourceManager?.GetString("Reminders", Culture);
        public static string RemindersStatic => Singleton.ResourceManager?.GetString("Reminders", Singleton.Culture);
        public string ReminderSentSuccessful => ResourceManager?.GetString("ReminderSentSuccessful", Culture);
        public static string ReminderSentSuccessfulStatic => Singleton.ResourceManager?.GetString("ReminderSentSuccessful", Singleton.Culture);
        public string Reminding => ResourceManager?.GetString("Reminding", Culture);
        public static string RemindingStatic => Singleton.ResourceManager?.GetString("Reminding", Singleton.Culture);
        public string RemindingSuccessful => ResourceManager?.GetString("RemindingSuccessful", Culture);
        public static string RemindingSuccessfulStatic => Singleton.ResourceManager?.GetString("RemindingSuccessful", Singleton.Culture);
        public string ReopenInvoice => ResourceManager?.GetString("ReopenInvoice", Culture);
        public static string ReopenInvoiceStatic => Singleton.ResourceManager?.GetString("ReopenInvoice", Singleton.Culture);
        public string Reports => ResourceManager?.GetString("Reports", Culture);
        public static string ReportsStatic => Singleton.ResourceManager?.GetString("Reports", Singleton.Culture);
        public string Reset => ResourceManager?.GetString("Reset", Culture);
        public static string ResetStatic => Singleton.ResourceManager?.GetString("Reset", Singleton.Culture);
        public string ResetWarning => ResourceManager?.GetString("ResetWarning", Culture);
        public static string ResetWarningStatic => Singleton.ResourceManager?.GetString("ResetWarning", Singleton.Culture);
        public string ResetWarningMessage => ResourceManager?.GetString("ResetWarningMessage", Culture);
        public static string ResetWarningMessageStatic => Singleton.ResourceManager?.GetString("ResetWarningMessage", Singleton.Culture);
        public string Role => ResourceManager?.GetString("Role", Culture);
        /// <summary>
        /// The static getters have no backing field. Nothing needs resetting when Singleton's
        /// culture or ResourceManager changes, because the next read performs a new lookup with the
        /// current values.
        /// </summary>
        public static string RoleStatic => Singleton.ResourceManager?.GetString("Role", Singleton.Culture);
        #endregion
    }
}
