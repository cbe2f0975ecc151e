/*
 * Provides localized display texts as read-only properties, one resource key per property, each
 * looked up through a resource manager and a culture at the moment it is read. Every key has an
 * instance property that uses this object's own ResourceManager and Culture. Each key except the
 * last one here also has a Static twin that reads the same key through Singleton's ResourceManager
 * and Culture. Nothing is cached, so a result always reflects the manager and culture in place
 * when the getter runs. The class implements INotifyPropertyChanged so that bound views can be
 * told to read these getters again.
 */
using System.ComponentModel;

namespace Belvinix.Common.Language
{
    public partial class Strings : INotifyPropertyChanged
    {
        /// <summary>
        /// Instance pattern used by every non-static property below: the key literal goes to this
        /// object's ResourceManager together with this object's Culture. Because of the
        /// null-conditional, the property yields null rather than throwing while ResourceManager is
        /// null, so a bound control shows no text instead of failing. The key is a separate string
        /// literal, so renaming the property does not change the key it reads. A mistyped key
        /// compiles without error and only shows up at run time as a failed lookup.
        /// </summary>
        public string AcceptsTiersPayant { get { return ResourceManager?.GetString("AcceptsTiersPayant", Culture); } }
        /// <summary>
        /// Static pattern used by every property ending in Static: it reads the same key through
        /// Singleton's manager and culture and ignores any instance. The ?. guards only
        /// ResourceManager. If Singleton itself is null, reading any Static property throws
        /// NullReferenceException, so Singleton must be assigned before static texts are read.
        /// </summary>
        public static string AcceptsTiersPayantStatic { get { return Singleton.ResourceManager?.GetString("AcceptsTiersPayant", Singleton.Culture); } }
        /// <summary>
        /// Instance and static values can differ for the same key. Example: if this object's
        /// Culture is French and Singleton.Culture is German, Accounting returns the French
        /// "Accounting" entry while AccountingStatic returns the German one. Keep the two cultures
        /// in step if callers mix both forms.
        /// </summary>
        public string Accounting { get { return ResourceManager?.GetString("Accounting", Culture); } }
        public static string AccountingStatic { get { return Singleton.ResourceManager?.GetString("Accounting", Singleton.Culture); } }
        /// <summary>
        /// AccountingData, AccountingMode and AccountingServer share a prefix only in their names.
        /// Each passes its own full key, and no accessor falls back to the shorter "Accounting"
        /// entry when its own entry is absent.
        /// </summary>
        public string AccountingData { get { return ResourceManager?.GetString("AccountingData", Culture); } }
        public static string AccountingDataStatic { get { return Singleton.ResourceManager?.GetString("AccountingData", Singleton.Culture); } }
        public string AccountingMode { get { return ResourceManager?.GetString("AccountingMode", Culture); } }
        public static string AccountingModeStatic { get { return Singleton.ResourceManager?.GetString("AccountingMode", Singleton.Culture); } }
        public string AccountingServer { get { return ResourceManager?.GetString("AccountingServer", Culture); } }
        public static string AccountingServerStatic { get { return Singleton.ResourceManager?.GetString("AccountingServer", Singleton.Culture); } }
        /// <summary>
        /// Action and Actions are distinct keys. The plural text is not derived from the singular
        /// here, so each needs its own entry in every culture's resources, or that culture's lookup
        /// for it fails on its own.
        /// </summary>
        public string Action { get { return ResourceManager?.GetString("Action", Culture); } }
        public static string ActionStatic { get { return Singleton.ResourceManager?.GetString("Action", Singleton.Culture); } }
        public string Actions { get { return ResourceManager?.GetString("Actions", Culture); } }
        public static string ActionsStatic { get { return Singleton.ResourceManager?.GetString("Actions", Singleton.Culture); } }
        /// <summary>
        /// Activate pairs in meaning with Deactivate further down, but the two share no code or
        /// key. Changing one resource entry never affects the other.
        /// </summary>
        public string Activate { get { return ResourceManager?.GetString("Activate", Culture); } }
        public static string ActivateStatic { get { return Singleton.ResourceManager?.GetString("Activate", Singleton.Culture); } }
        /// <summary>
        /// The stored text is returned exactly as the manager supplies it. This getter applies no
        /// trimming, casing or formatting, so whitespace and capitalization come straight from the
        /// resource data.
        /// </summary>
        public string ActivateElectronicalInvoicing { get { return ResourceManager?.GetString("ActivateElectronicalInvoicing", Culture); } }
        public static string ActivateElectronicalInvoicingStatic { get { return Singleton.ResourceManager?.GetString("ActivateElectronicalInvoicing", Singleton.Culture); } }
        public string Activities { get { return ResourceManager?.GetString("Activities", Culture); } }
        public static string ActivitiesStatic { get { return Singleton.ResourceManager?.GetString("Activities", Singleton.Culture); } }
        /// <summary>
        /// Every read calls GetString again. Reading Add, changing Culture and reading Add once
        /// more returns the new culture's text on the second read, with no cache to clear. A
        /// data-bound view still shows the old text until it is notified to read the property
        /// again.
        /// </summary>
        public string Add { get { return ResourceManager?.GetString("Add", Culture); } }
        public static string AddStatic { get { return Singleton.ResourceManager?.GetString("Add", Singleton.Culture); } }
        public string Addendum { get { return ResourceManager?.GetString("Addendum", Culture); } }
        public static string AddendumStatic { get { return Singleton.ResourceManager?.GetString("Addendum", Singleton.Culture); } }
        /// <summary>
        /// AddendumOf is handed back unformatted. If its resource text contains placeholders, they
        /// are filled in by whoever uses the string, because no string.Format runs in this
        /// accessor.
        /// </summary>
        public string AddendumOf { get { return ResourceManager?.GetString("AddendumOf", Culture); } }
        public static string AddendumOfStatic { get { return Singleton.ResourceManager?.GetString("AddendumOf", Singleton.Culture); } }
        public string Additive { get { return ResourceManager?.GetString("Additive", Culture); } }
        public static string AdditiveStatic { get { return Singleton.ResourceManager?.GetString("Additive", Singleton.Culture); } }
        public string Address { get { return ResourceManager?.GetString("Address", Culture); } }
        public static string AddressStatic { get { return Singleton.ResourceManager?.GetString("Address", Singleton.Culture); } }
        /// <summary>
        /// Like the other keys, AddTarmed is passed exactly as written, including its mixed casing.
        /// The entry in each resource set must use the same spelling for the lookup to match.
        /// </summary>
        public string AddTarmed { get { return ResourceManager?.GetString("AddTarmed", Culture); } }
        public static string AddTarmedStatic { get { return Singleton.ResourceManager?.GetString("AddTarmed", Singleton.Culture); } }
        public string Administrator { get { return ResourceManager?.GetString("Administrator", Culture); } }
        public static string AdministratorStatic { get { return Singleton.ResourceManager?.GetString("Administrator", Singleton.Culture); } }
        /// <summary>
        /// The key is the ASCII spelling "AerztekasseCoop". Lookup compares against this literal,
        /// so the resource files must use this exact spelling and not a variant with an umlaut.
        /// </summary>
        public string AerztekasseCoop { get { return ResourceManager?.GetString("AerztekasseCoop", Culture); } }
        public static string AerztekasseCoopStatic { get { return Singleton.ResourceManager?.GetString("AerztekasseCoop", Singleton.Culture); } }
        /// <summary>
        /// AerztekasseSettings and AerztekasseCoop are unrelated lookups. Sharing a prefix gives
        /// them no grouping or fallback in this code.
        /// </summary>
        public string AerztekasseSettings { get { return ResourceManager?.GetString("AerztekasseSettings", Culture); } }
        public static string AerztekasseSettingsStatic { get { return Singleton.ResourceManager?.GetString("AerztekasseSettings", Singleton.Culture); } }
        public string Age { get { return ResourceManager?.GetString("Age", Culture); } }
        public static string AgeStatic { get { return Singleton.ResourceManager?.GetString("Age", Singleton.Culture); } }
        public string Agenda { get { return ResourceManager?.GetString("Agenda", Culture); } }
        public static string AgendaStatic { get { return Singleton.ResourceManager?.GetString("Agenda", Singleton.Culture); } }
        public string AgendaSettings { get { return ResourceManager?.GetString("AgendaSettings", Culture); } }
        public static string AgendaSettingsStatic { get { return Singleton.ResourceManager?.GetString("AgendaSettings", Singleton.Culture); } }
        /// <summary>
        /// Ahv and AHVNumber use different casing in their keys. Each literal is passed as written,
        /// so the matching resource entries must use that casing unless the manager is configured
        /// to ignore case.
        /// </summary>
        public string Ahv { get { return ResourceManager?.GetString("Ahv", Culture); } }
        public static string AhvStatic { get { return Singleton.ResourceManager?.GetString("Ahv", Singleton.Culture); } }
        public string AHVNumber { get { return ResourceManager?.GetString("AHVNumber", Culture); } }
        public static string AHVNumberStatic { get { return Singleton.ResourceManager?.GetString("AHVNumber", Singleton.Culture); } }
        /// <summary>
        /// Each getter returns a string only. AllowOnlyTiersGarant and AcceptsTiersPayant read
        /// captions and hold no setting value, so toggling any option is handled outside these
        /// accessors.
        /// </summary>
        public string AllowOnlyTiersGarant { get { return ResourceManager?.GetString("AllowOnlyTiersGarant", Culture); } }
        public static string AllowOnlyTiersGarantStatic { get { return Singleton.ResourceManager?.GetString("AllowOnlyTiersGarant", Singleton.Culture); } }
        public string AllReminders { get { return ResourceManager?.GetString("AllReminders", Culture); } }
        public static string AllRemindersStatic { get { return Singleton.ResourceManager?.GetString("AllReminders", Singleton.Culture); } }
        /// <summary>
        /// AlreadyThere is looked up on demand like every other key. An empty entry in the
        /// resources comes back as an empty string, which is not the same as the null produced when
        /// ResourceManager is null.
        /// </summary>
        public string AlreadyThere { get { return ResourceManager?.GetString("AlreadyThere", Culture); } }
        public static string AlreadyThereStatic { get { return Singleton.ResourceManager?.GetString("AlreadyThere", Singleton.Culture); } }
        /// <summary>
        /// Amount, AmountDue and AmountPaid are three independent lookups. These accessors do no
        /// numeric work and return only the stored text for each key.
        /// </summary>
        public string Amount { get { return ResourceManager?.GetString("Amount", Culture); } }
        public static string AmountStatic { get { return Singleton.ResourceManager?.GetString("Amount", Singleton.Culture); } }
        public string AmountDue { get { return ResourceManager?.GetString("AmountDue", Culture); } }
        public static string AmountDueStatic { get { return Singleton.ResourceManager?.GetString("AmountDue", Singleton.Culture); } }
        public string AmountPaid { get { return ResourceManager?.GetString("AmountPaid", Culture); } }
        public static string AmountPaidStatic { get { return Singleton.ResourceManager?.GetString("AmountPaid", Singleton.Culture); } }
        public string Anamnesis { get { return ResourceManager?.GetString("Anamnesis", Culture); } }
        public static string AnamnesisStatic { get { return Singleton.ResourceManager?.GetString("Anamnesis", Singleton.Culture); } }
        public string Apply { get { return ResourceManager?.GetString("Apply", Culture); } }
        public static string ApplyStatic { get { return Singleton.ResourceManager?.GetString("Apply", Singleton.Culture); } }
        /// <summary>
        /// AppointmentReminders and AppointmentRemindersOf differ only by a suffix. Each reads its
        /// own key, so an absent AppointmentRemindersOf entry gives the manager's result for an
        /// unknown key and never the shorter key's text.
        /// </summary>
        public string AppointmentReminders { get { return ResourceManager?.GetString("AppointmentReminders", Culture); } }
        public static string AppointmentRemindersStatic { get { return Singleton.ResourceManager?.GetString("AppointmentReminders", Singleton.Culture); } }
        public string AppointmentRemindersOf { get { return ResourceManager?.GetString("AppointmentRemindersOf", Culture); } }
        public static string AppointmentRemindersOfStatic { get { return Singleton.ResourceManager?.GetString("AppointmentRemindersOf", Singleton.Culture); } }
        /// <summary>
        /// AppointmentsAndReminders is a single key of its own. It is not built by joining the
        /// Appointment and Reminders texts, so translators control its wording separately.
        /// </summary>
        public string AppointmentsAndReminders { get { return ResourceManager?.GetString("AppointmentsAndReminders", Culture); } }
        public static string AppointmentsAndRemindersStatic { get { return Singleton.ResourceManager?.GetString("AppointmentsAndReminders", Singleton.Culture); } }
        public string AppointmentSearch { get { return ResourceManager?.GetString("AppointmentSearch", Culture); } }
        public static string AppointmentSearchStatic { get { return Singleton.ResourceManager?.GetString("AppointmentSearch", Singleton.Culture); } }
        public string ArchivePath { get { return ResourceManager?.GetString("ArchivePath", Culture); } }
        public static string ArchivePathStatic { get { return Singleton.ResourceManager?.GetString("ArchivePath", Singleton.Culture); } }
        /// <summary>
        /// ReferringDoctor sits among the keys starting with A. Where a property is placed in this
        /// file has no effect on lookup, which depends only on the key literal passed to GetString.
        /// </summary>
        public string ReferringDoctor { get { return ResourceManager?.GetString("ReferringDoctor", Culture); } }
        public static string ReferringDoctorStatic { get { return Singleton.ResourceManager?.GetString("ReferringDoctor", Singleton.Culture); } }
        public string Assistant { get { return ResourceManager?.GetString("Assistant", Culture); } }
        public static string AssistantStatic { get { return Singleton.ResourceManager?.GetString("Assistant", Singleton.Culture); } }
        public string Associate { get { return ResourceManager?.GetString("Associate", Culture); } }
        public static string AssociateStatic { get { return Singleton.ResourceManager?.GetString("Associate", Singleton.Culture); } }
        /// <summary>
        /// Back, like the other getters, has no setter. Its text can change only through the
        /// resource data, the ResourceManager instance, or Culture.
        /// </summary>
        public string Back { get { return ResourceManager?.GetString("Back", Culture); } }
        public static string BackStatic { get { return Singleton.ResourceManager?.GetString("Back", Singleton.Culture); } }
        /// <summary>
        /// BagNumber returns only its caption text. Any number shown beside it comes from
        /// elsewhere, since the accessor takes no arguments.
        /// </summary>
        public string BagNumber { get { return ResourceManager?.GetString("BagNumber", Culture); } }
        public static string BagNumberStatic { get { return Singleton.ResourceManager?.GetString("BagNumber", Singleton.Culture); } }
        public string Bank { get { return ResourceManager?.GetString("Bank", Culture); } }
        public static string BankStatic { get { return Singleton.ResourceManager?.GetString("Bank", Singleton.Culture); } }
        public string BankName { get { return ResourceManager?.GetString("BankName", Culture); } }
        public static string BankNameStatic { get { return Singleton.ResourceManager?.GetString("BankName", Singleton.Culture); } }
        public string BasicData { get { return ResourceManager?.GetString("BasicData", Culture); } }
        public static string BasicDataStatic { get { return Singleton.ResourceManager?.GetString("BasicData", Singleton.Culture); } }
        public string BasicSettings { get { return ResourceManager?.GetString("BasicSettings", Culture); } }
        public static string BasicSettingsStatic { get { return Singleton.ResourceManager?.GetString("BasicSettings", Singleton.Culture); } }
        public string Biller { get { return ResourceManager?.GetString("Biller", Culture); } }
        public static string BillerStatic { get { return Singleton.ResourceManager?.GetString("Biller", Singleton.Culture); } }
        public string BillingAddress { get { return ResourceManager?.GetString("BillingAddress", Culture); } }
        public static string BillingAddressStatic { get { return Singleton.ResourceManager?.GetString("BillingAddress", Singleton.Culture); } }
        /// <summary>
        /// BirthDate returns only the caption text. Passing Culture selects the language of the
        /// stored text; it does not format any date value.
        /// </summary>
        public string BirthDate { get { return ResourceManager?.GetString("BirthDate", Culture); } }
        public static string BirthDateStatic { get { return Singleton.ResourceManager?.GetString("BirthDate", Singleton.Culture); } }
        public string BlockName { get { return ResourceManager?.GetString("BlockName", Culture); } }
        public static string BlockNameStatic { get { return Singleton.ResourceManager?.GetString("BlockName", Singleton.Culture); } }
        public string BlockPosition { get { return ResourceManager?.GetString("BlockPosition", Culture); } }
        public static string BlockPositionStatic { get { return Singleton.ResourceManager?.GetString("BlockPosition", Singleton.Culture); } }
        public string Blocks { get { return ResourceManager?.GetString("Blocks", Culture); } }
        public static string BlocksStatic { get { return Singleton.ResourceManager?.GetString("Blocks", Singleton.Culture); } }
        /// <summary>
        /// Book, BookManually and BookingManually are separate keys with close spellings. Swapping
        /// one literal for another compiles fine and silently shows a different text, because keys
        /// are plain strings.
        /// </summary>
        public string Book { get { return ResourceManager?.GetString("Book", Culture); } }
        public static string BookStatic { get { return Singleton.ResourceManager?.GetString("Book", Singleton.Culture); } }
        public string BookingManually { get { return ResourceManager?.GetString("BookingManually", Culture); } }
        public static string BookingManuallyStatic { get { return Singleton.ResourceManager?.GetString("BookingManually", Singleton.Culture); } }
        /// <summary>
        /// BookingNotSuccessful and BookingSuccessful are independent entries. Nothing here chooses
        /// between them, so the caller decides which outcome text to read.
        /// </summary>
        public string BookingNotSuccessful { get { return ResourceManager?.GetString("BookingNotSuccessful", Culture); } }
        public static string BookingNotSuccessfulStatic { get { return Singleton.ResourceManager?.GetString("BookingNotSuccessful", Singleton.Culture); } }
        public string Bookings { get { return ResourceManager?.GetString("Bookings", Culture); } }
        public static string BookingsStatic { get { return Singleton.ResourceManager?.GetString("Bookings", Singleton.Culture); } }
        public string BookingSuccessful { get { return ResourceManager?.GetString("BookingSuccessful", Culture); } }
        public static string BookingSuccessfulStatic { get { return Singleton.ResourceManager?.GetString("BookingSuccessful", Singleton.Culture); } }
        public string BookManually { get { return ResourceManager?.GetString("BookManually", Culture); } }
        public static string BookManuallyStatic { get { return Singleton.ResourceManager?.GetString("BookManually", Singleton.Culture); } }
        /// <summary>
        /// BrokenInvoices follows the same one-key lookup. How many invoices are affected plays no
        /// part in the text, since no count is passed in.
        /// </summary>
        public string BrokenInvoices { get { return ResourceManager?.GetString("BrokenInvoices", Culture); } }
        public static string BrokenInvoicesStatic { get { return Singleton.ResourceManager?.GetString("BrokenInvoices", Singleton.Culture); } }
        /// <summary>
        /// By and ByUser are separate keys. ByUser is not built from By plus another word, so each
        /// language can phrase them differently.
        /// </summary>
        public string By { get { return ResourceManager?.GetString("By", Culture); } }
        public static string ByStatic { get { return Singleton.ResourceManager?.GetString("By", Singleton.Culture); } }
        public string ByUser { get { return ResourceManager?.GetString("ByUser", Culture); } }
        public static string ByUserStatic { get { return Singleton.ResourceManager?.GetString("ByUser", Singleton.Culture); } }
        /// <summary>
        /// CallUp, CallUpPatient and CallUpsAllPatients each read their own entry. The texts share
        /// no parts at run time, and renaming one resource key requires editing only its matching
        /// literal here.
        /// </summary>
        public string CallUp { get { return ResourceManager?.GetString("CallUp", Culture); } }
        public static string CallUpStatic { get { return Singleton.ResourceManager?.GetString("CallUp", Singleton.Culture); } }
        public string CallUpPatient { get { return ResourceManager?.GetString("CallUpPatient", Culture); } }
        public static string CallUpPatientStatic { get { return Singleton.ResourceManager?.GetString("CallUpPatient", Singleton.Culture); } }
        public string CallUpsAllPatients { get { return ResourceManager?.GetString("CallUpsAllPatients", Culture); } }
        public static string CallUpsAllPatientsStatic { get { return Singleton.ResourceManager?.GetString("CallUpsAllPatients", Singleton.Culture); } }
        /// <summary>
        /// Cancel shows that Culture is read on each call. If another thread changes Culture during
        /// a read, the result is the text for whichever culture value GetString receives.
        /// </summary>
        public string Cancel { get { return ResourceManager?.GetString("Cancel", Culture); } }
        public static string CancelStatic { get { return Singleton.ResourceManager?.GetString("Cancel", Singleton.Culture); } }
        public string CanCreateInvoices { get { return ResourceManager?.GetString("CanCreateInvoices", Culture); } }
        public static string CanCreateInvoicesStatic { get { return Singleton.ResourceManager?.GetString("CanCreateInvoices", Singleton.Culture); } }
        /// <summary>
        /// CannotAddKeratometry and CannotAddKeratometryMessage are a pair of keys read separately.
        /// Updating one entry in a resource file leaves the other untouched, so both need attention
        /// when wording changes.
        /// </summary>
        public string CannotAddKeratometry { get { return ResourceManager?.GetString("CannotAddKeratometry", Culture); } }
        public static string CannotAddKeratometryStatic { get { return Singleton.ResourceManager?.GetString("CannotAddKeratometry", Singleton.Culture); } }
        public string CannotAddKeratometryMessage { get { return ResourceManager?.GetString("CannotAddKeratometryMessage", Culture); } }
        public static string CannotAddKeratometryMessageStatic { get { return Singleton.ResourceManager?.GetString("CannotAddKeratometryMessage", Singleton.Culture); } }
        /// <summary>
        /// CannotDeleteCons keeps its shortened key exactly as written. The literal must match the
        /// resource entry character for character.
        /// </summary>
        public string CannotDeleteCons { get { return ResourceManager?.GetString("CannotDeleteCons", Culture); } }
        public static string CannotDeleteConsStatic { get { return Singleton.ResourceManager?.GetString("CannotDeleteCons", Singleton.Culture); } }
        public string CardNr { get { return ResourceManager?.GetString("CardNr", Culture); } }
        public static string CardNrStatic { get { return Singleton.ResourceManager?.GetString("CardNr", Singleton.Culture); } }
        public string Catalog { get { return ResourceManager?.GetString("Catalog", Culture); } }
        public static string CatalogStatic { get { return Singleton.ResourceManager?.GetString("Catalog", Singleton.Culture); } }
        /// <summary>
        /// CategoryTitleMissing returns the stored text only. Whether a category title is actually
        /// absent is not checked here.
        /// </summary>
        public string CategoryTitleMissing { get { return ResourceManager?.GetString("CategoryTitleMissing", Culture); } }
        public static string CategoryTitleMissingStatic { get { return Singleton.ResourceManager?.GetString("CategoryTitleMissing", Singleton.Culture); } }
        public string Changes { get { return ResourceManager?.GetString("Changes", Culture); } }
        public static string ChangesStatic { get { return Singleton.ResourceManager?.GetString("Changes", Singleton.Culture); } }
        /// <summary>
        /// ChangesNotSaved and ChangesNotSavedMessage are independent keys. Reading one never
        /// triggers a lookup of the other, so each must exist in every culture that is expected to
        /// show both.
        /// </summary>
        public string ChangesNotSaved { get { return ResourceManager?.GetString("ChangesNotSaved", Culture); } }
        public static string ChangesNotSavedStatic { get { return Singleton.ResourceManager?.GetString("ChangesNotSaved", Singleton.Culture); } }
        public string ChangesNotSavedMessage { get { return ResourceManager?.GetString("ChangesNotSavedMessage", Culture); } }
        public static string ChangesNotSavedMessageStatic { get { return Singleton.ResourceManager?.GetString("ChangesNotSavedMessage", Singleton.Culture); } }
        /// <summary>
        /// ChangesRejected is a plain lookup. No state about saved or rejected changes is kept or
        /// checked in this class.
        /// </summary>
        public string ChangesRejected { get { return ResourceManager?.GetString("ChangesRejected", Culture); } }
        public static string ChangesRejectedStatic { get { return Singleton.ResourceManager?.GetString("ChangesRejected", Singleton.Culture); } }
        public string City { get { return ResourceManager?.GetString("City", Culture); } }
        public static string CityStatic { get { return Singleton.ResourceManager?.GetString("City", Singleton.Culture); } }
        public string Close { get { return ResourceManager?.GetString("Close", Culture); } }
        public static string CloseStatic { get { return Singleton.ResourceManager?.GetString("Close", Singleton.Culture); } }
        public string Code { get { return ResourceManager?.GetString("Code", Culture); } }
        public static string CodeStatic { get { return Singleton.ResourceManager?.GetString("Code", Singleton.Culture); } }
        public string Comment { get { return ResourceManager?.GetString("Comment", Culture); } }
        public static string CommentStatic { get { return Singleton.ResourceManager?.GetString("Comment", Singleton.Culture); } }
        public string ConfirmReminding { get { return ResourceManager?.GetString("ConfirmReminding", Culture); } }
        public static string ConfirmRemindingStatic { get { return Singleton.ResourceManager?.GetString("ConfirmReminding", Singleton.Culture); } }
        /// <summary>
        /// ConflictResolved and ConflictResolvedMessage follow the same pattern of two separate
        /// keys. A missing message entry does not affect the shorter one.
        /// </summary>
        public string ConflictResolved { get { return ResourceManager?.GetString("ConflictResolved", Culture); } }
        public static string ConflictResolvedStatic { get { return Singleton.ResourceManager?.GetString("ConflictResolved", Singleton.Culture); } }
        public string ConflictResolvedMessage { get { return ResourceManager?.GetString("ConflictResolvedMessage", Culture); } }
        public static string ConflictResolvedMessageStatic { get { return Singleton.ResourceManager?.GetString("ConflictResolvedMessage", Singleton.Culture); } }
        /// <summary>
        /// ConsultationFrom is returned without formatting. Any date or name that follows it in the
        /// displayed text is added by the caller.
        /// </summary>
        public string ConsultationFrom { get { return ResourceManager?.GetString("ConsultationFrom", Culture); } }
        public static string ConsultationFromStatic { get { return Singleton.ResourceManager?.GetString("ConsultationFrom", Singleton.Culture); } }
        public string Consultations { get { return ResourceManager?.GetString("Consultations", Culture); } }
        public static string ConsultationsStatic { get { return Singleton.ResourceManager?.GetString("Consultations", Singleton.Culture); } }
        public string ContactInformation { get { return ResourceManager?.GetString("ContactInformation", Culture); } }
        public static string ContactInformationStatic { get { return Singleton.ResourceManager?.GetString("ContactInformation", Singleton.Culture); } }
        public string Copy { get { return ResourceManager?.GetString("Copy", Culture); } }
        public static string CopyStatic { get { return Singleton.ResourceManager?.GetString("Copy", Singleton.Culture); } }
        public string Country { get { return ResourceManager?.GetString("Country", Culture); } }
        public static string CountryStatic { get { return Singleton.ResourceManager?.GetString("Country", Singleton.Culture); } }
        public string CreatedBy { get { return ResourceManager?.GetString("CreatedBy", Culture); } }
        public static string CreatedByStatic { get { return Singleton.ResourceManager?.GetString("CreatedBy", Singleton.Culture); } }
        /// <summary>
        /// Daily is read fresh each time like all other keys. A bound control updates only when it
        /// is told through INotifyPropertyChanged to read the property again.
        /// </summary>
        public string Daily { get { return ResourceManager?.GetString("Daily", Culture); } }
        public static string DailyStatic { get { return Singleton.ResourceManager?.GetString("Daily", Singleton.Culture); } }
        public string Date { get { return ResourceManager?.GetString("Date", Culture); } }
        public static string DateStatic { get { return Singleton.ResourceManager?.GetString("Date", Singleton.Culture); } }
        public string DateAndTime { get { return ResourceManager?.GetString("DateAndTime", Culture); } }
        public static string DateAndTimeStatic { get { return Singleton.ResourceManager?.GetString("DateAndTime", Singleton.Culture); } }
        public string DateForNewPosition { get { return ResourceManager?.GetString("DateForNewPosition", Culture); } }
        public static string DateForNewPositionStatic { get { return Singleton.ResourceManager?.GetString("DateForNewPosition", Singleton.Culture); } }
        public string DateFrom { get { return ResourceManager?.GetString("DateFrom", Culture); } }
        public static string DateFromStatic { get { return Singleton.ResourceManager?.GetString("DateFrom", Singleton.Culture); } }
        public string DateSelection { get { return ResourceManager?.GetString("DateSelection", Culture); } }
        public static string DateSelectionStatic { get { return Singleton.ResourceManager?.GetString("DateSelection", Singleton.Culture); } }
        public string DateTo { get { return ResourceManager?.GetString("DateTo", Culture); } }
        public static string DateToStatic { get { return Singleton.ResourceManager?.GetString("DateTo", Singleton.Culture); } }
        /// <summary>
        /// DayAbbrev, DayOrDays and Days each read their own key. No pluralization is computed
        /// here, so choosing the form for a given count is left to the caller.
        /// </summary>
        public string DayAbbrev { get { return ResourceManager?.GetString("DayAbbrev", Culture); } }
        public static string DayAbbrevStatic { get { return Singleton.ResourceManager?.GetString("DayAbbrev", Singleton.Culture); } }
        public string DayOrDays { get { return ResourceManager?.GetString("DayOrDays", Culture); } }
        public static string DayOrDaysStatic { get { return Singleton.ResourceManager?.GetString("DayOrDays", Singleton.Culture); } }
        public string Days { get { return ResourceManager?.GetString("Days", Culture); } }
        public static string DaysStatic { get { return Singleton.ResourceManager?.GetString("Days", Singleton.Culture); } }
        /// <summary>
        /// Deactivate and Deactivated differ by one letter but are separate entries. Mixing them up
        /// in a literal changes the shown text without any compile-time error.
        /// </summary>
        public string Deactivate { get { return ResourceManager?.GetString("Deactivate", Culture); } }
        public static string DeactivateStatic { get { return Singleton.ResourceManager?.GetString("Deactivate", Singleton.Culture); } }
        public string Deactivated { get { return ResourceManager?.GetString("Deactivated", Culture); } }
        public static string DeactivatedStatic { get { return Singleton.ResourceManager?.GetString("Deactivated", Singleton.Culture); } }
        public string Deceased { get { return ResourceManager?.GetString("Deceased", Culture); } }
        public static string DeceasedStatic { get { return Singleton.ResourceManager?.GetString("Deceased", Singleton.Culture); } }
        /// <summary>
        /// DefaultLength returns a caption and carries no length value. The culture passed in
        /// affects only which language's text is returned.
        /// </summary>
        public string DefaultLength { get { return ResourceManager?.GetString("DefaultLength", Culture); } }
        public static string DefaultLengthStatic { get { return Singleton.ResourceManager?.GetString("DefaultLength", Singleton.Culture); } }
        public string Delete { get { return ResourceManager?.GetString("Delete", Culture); } }
        public static string DeleteStatic { get { return Singleton.ResourceManager?.GetString("Delete", Singleton.Culture); } }
        /// <summary>
        /// DeleteAppointmentReminderWarning and DeleteAppointmentReminderWarningMessage are fetched
        /// independently. Each key needs its own entry in every culture that is expected to show
        /// it.
        /// </summary>
        public string DeleteAppointmentReminderWarning { get { return ResourceManager?.GetString("DeleteAppointmentReminderWarning", Culture); } }
        public static string DeleteAppointmentReminderWarningStatic { get { return Singleton.ResourceManager?.GetString("DeleteAppointmentReminderWarning", Singleton.Culture); } }
        public string DeleteAppointmentReminderWarningMessage { get { return ResourceManager?.GetString("DeleteAppointmentReminderWarningMessage", Culture); } }
        public static string DeleteAppointmentReminderWarningMessageStatic { get { return Singleton.ResourceManager?.GetString("DeleteAppointmentReminderWarningMessage", Singleton.Culture); } }
        public string Deleted { get { return ResourceManager?.GetString("Deleted", Culture); } }
        public static string DeletedStatic { get { return Singleton.ResourceManager?.GetString("Deleted", Singleton.Culture); } }
        /// <summary>
        /// DeleteInvoice and DeleteInvoiceMessage are another pair of separate keys. The accessor
        /// only returns text and does not delete anything.
        /// </summary>
        public string DeleteInvoice { get { return ResourceManager?.GetString("DeleteInvoice", Culture); } }
        public static string DeleteInvoiceStatic { get { return Singleton.ResourceManager?.GetString("DeleteInvoice", Singleton.Culture); } }
        public string DeleteInvoiceMessage { get { return ResourceManager?.GetString("DeleteInvoiceMessage", Culture); } }
        public static string DeleteInvoiceMessageStatic { get { return Singleton.ResourceManager?.GetString("DeleteInvoiceMessage", Singleton.Culture); } }
        /// <summary>
        /// DeleteTodoWarning and DeleteTodoWarningMessage pair the same way. Editing one resource
        /// entry never changes what the other returns.
        /// </summary>
        public string DeleteTodoWarning { get { return ResourceManager?.GetString("DeleteTodoWarning", Culture); } }
        public static string DeleteTodoWarningStatic { get { return Singleton.ResourceManager?.GetString("DeleteTodoWarning", Singleton.Culture); } }
        public string DeleteTodoWarningMessage { get { return ResourceManager?.GetString("DeleteTodoWarningMessage", Culture); } }
        public static string DeleteTodoWarningMessageStatic { get { return Singleton.ResourceManager?.GetString("DeleteTodoWarningMessage", Singleton.Culture); } }
        public string Device { get { return ResourceManager?.GetString("Device", Culture); } }
        public static string DeviceStatic { get { return Singleton.ResourceManager?.GetString("Device", Singleton.Culture); } }
        public string Devices { get { return ResourceManager?.GetString("Devices", Culture); } }
        public static string DevicesStatic { get { return Singleton.ResourceManager?.GetString("Devices", Singleton.Culture); } }
        public string Diagnosis { get { return ResourceManager?.GetString("Diagnosis", Culture); } }
        public static string DiagnosisStatic { get { return Singleton.ResourceManager?.GetString("Diagnosis", Singleton.Culture); } }
        /// <summary>
        /// DignitiesAndSections is one key. The texts for its parts are not combined at run time.
        /// </summary>
        public string DignitiesAndSections { get { return ResourceManager?.GetString("DignitiesAndSections", Culture); } }
        public static string DignitiesAndSectionsStatic { get { return Singleton.ResourceManager?.GetString("DignitiesAndSections", Singleton.Culture); } }
        public string DisplayDeactivated { get { return ResourceManager?.GetString("DisplayDeactivated", Culture); } }
        public static string DisplayDeactivatedStatic { get { return Singleton.ResourceManager?.GetString("DisplayDeactivated", Singleton.Culture); } }
        /// <summary>
        /// DisplayDeactivatedPatients and DisplayDeactivated are unrelated lookups. The longer key
        /// does not fall back to the shorter one.
        /// </summary>
        public string DisplayDeactivatedPatients { get { return ResourceManager?.GetString("DisplayDeactivatedPatients", Culture); } }
        public static string DisplayDeactivatedPatientsStatic { get { return Singleton.ResourceManager?.GetString("DisplayDeactivatedPatients", Singleton.Culture); } }
        public string Divorced { get { return ResourceManager?.GetString("Divorced", Culture); } }
        public static string DivorcedStatic { get { return Singleton.ResourceManager?.GetString("Divorced", Singleton.Culture); } }
        public string Doctor { get { return ResourceManager?.GetString("Doctor", Culture); } }
        public static string DoctorStatic { get { return Singleton.ResourceManager?.GetString("Doctor", Singleton.Culture); } }
        public string Documents { get { return ResourceManager?.GetString("Documents", Culture); } }
        public static string DocumentsStatic { get { return Singleton.ResourceManager?.GetString("Documents", Singleton.Culture); } }
        public string Done { get { return ResourceManager?.GetString("Done", Culture); } }
        public static string DoneStatic { get { return Singleton.ResourceManager?.GetString("Done", Singleton.Culture); } }
        public string DragAndDrop { get { return ResourceManager?.GetString("DragAndDrop", Culture); } }
        public static string DragAndDropStatic { get { return Singleton.ResourceManager?.GetString("DragAndDrop", Singleton.Culture); } }
        /// <summary>
        /// DrugPrices uses this instance's ResourceManager and Culture like the other instance
        /// accessors. In this file only the instance form is declared, so its text follows this
        /// object's Culture and not Singleton's.
        /// </summary>
        public string DrugPrices { get { return ResourceManager?.GetString("DrugPrices", Culture); } }
    }
}
