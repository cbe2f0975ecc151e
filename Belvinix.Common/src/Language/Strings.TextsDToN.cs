/*
 * Exposes localized text entries as read-only string properties. Each getter passes a fixed key
 * and a Culture value to ResourceManager.GetString and returns what comes back, or null when
 * ResourceManager is null. Most keys appear twice: once as an instance property that reads this
 * object's own ResourceManager and Culture, and once as a Static-suffixed property that reads them
 * from the shared Singleton. Nothing is cached, so every read is a fresh lookup and a change to
 * Culture shows up on the next read. The class implements INotifyPropertyChanged so the instance
 * properties can be bound, but these getters raise no change events themselves.
 */
using System.ComponentModel;

namespace Belvinix.Common.Language {
  public partial class Strings : INotifyPropertyChanged {
    /// <summary>
    /// Shared instance that every Static-suffixed property reads from. It is created when the type
    /// is initialized and can never be reassigned because the field is readonly. Its state can
    /// still change, so any change to its Culture switches the language of all static accessors at
    /// once.
    /// </summary>
    public static readonly Strings Singleton = new Strings();

    /// <summary>
    /// Static accessor that always reads through Singleton. A caller holding a different Strings
    /// instance with another Culture still gets the Singleton's language here.
    /// </summary>
    public static string DrugPricesStatic => Singleton.ResourceManager?.GetString("DrugPrices", Singleton.Culture);

    /// <summary>
    /// Instance getter. The ?. operator yields null instead of throwing when this object's
    /// ResourceManager is null, so callers and bindings must tolerate a null label.
    /// </summary>
    public string Drugs {
      get {
        // The key literal is passed verbatim and must match the resource entry name exactly.
        // Renaming the property does not rename the key; the two are kept in step only by hand.
        return ResourceManager?.GetString("Drugs", Culture);
      }
    }

    /// <summary>
    /// Same key as Drugs, but resolved against Singleton. For the Singleton itself both accessors
    /// return the same text. For any other instance they differ whenever its Culture or
    /// ResourceManager differs from the Singleton's.
    /// </summary>
    public static string DrugsStatic => Singleton.ResourceManager?.GetString("Drugs", Singleton.Culture);

    /// <summary>
    /// Each read calls GetString again, so the result is never stale after a culture switch, but
    /// every access costs a lookup. Holding the value in a local avoids repeated lookups in a loop.
    /// </summary>
    public string DueDate {
      get {
        return ResourceManager?.GetString("DueDate", Culture);
      }
    }

    /// <summary>
    /// Static accessors are get-only expression bodies and cannot be assigned. Their result depends
    /// only on Singleton's ResourceManager and Culture at the moment of the call.
    /// </summary>
    public static string DueDateStatic => Singleton.ResourceManager?.GetString("DueDate", Singleton.Culture);

    public string Duration {
      get {
        return ResourceManager?.GetString("Duration", Culture);
      }
    }

    public static string DurationStatic => Singleton.ResourceManager?.GetString("Duration", Singleton.Culture);

    /// <summary>
    /// DurationDays and Duration are independent keys. Editing the text of one resource entry
    /// leaves the other property's result unchanged.
    /// </summary>
    public string DurationDays {
      get {
        return ResourceManager?.GetString("DurationDays", Culture);
      }
    }

    public static string DurationDaysStatic => Singleton.ResourceManager?.GetString("DurationDays", Singleton.Culture);

    /// <summary>
    /// The key casing, EanNumber here and InsurerEAN or IntermediateEAN further down, is passed
    /// exactly as written. Each spelling names a separate resource entry.
    /// </summary>
    public string EanNumber {
      get {
        return ResourceManager?.GetString("EanNumber", Culture);
      }
    }

    public static string EanNumberStatic => Singleton.ResourceManager?.GetString("EanNumber", Singleton.Culture);

    /// <summary>
    /// Both the property and its key start with a lowercase letter. The lookup passes the text as
    /// is, so the resource entry must use the same casing.
    /// </summary>
    public string eB {
      get {
        return ResourceManager?.GetString("eB", Culture);
      }
    }

    /// <summary>
    /// The Static suffix is added only to the property name, never to the key. This accessor still
    /// asks for eB, not eBStatic.
    /// </summary>
    public static string eBStatic => Singleton.ResourceManager?.GetString("eB", Singleton.Culture);

    public string Edit {
      get {
        return ResourceManager?.GetString("Edit", Culture);
      }
    }

    public static string EditStatic => Singleton.ResourceManager?.GetString("Edit", Singleton.Culture);

    /// <summary>
    /// EditPatient and EditTodo use the same pattern as Edit. Each is a standalone lookup with no
    /// composition from the shorter Edit text.
    /// </summary>
    public string EditPatient {
      get {
        return ResourceManager?.GetString("EditPatient", Culture);
      }
    }

    public static string EditPatientStatic => Singleton.ResourceManager?.GetString("EditPatient", Singleton.Culture);

    public string EditTodo {
      get {
        return ResourceManager?.GetString("EditTodo", Culture);
      }
    }

    public static string EditTodoStatic => Singleton.ResourceManager?.GetString("EditTodo", Singleton.Culture);

    public string EMail {
      get {
        return ResourceManager?.GetString("EMail", Culture);
      }
    }

    public static string EMailStatic => Singleton.ResourceManager?.GetString("EMail", Singleton.Culture);

    /// <summary>
    /// End and EndTime are distinct entries. Both read the same Culture at call time, so they
    /// always come back in the same language when read from the same instance.
    /// </summary>
    public string End {
      get {
        return ResourceManager?.GetString("End", Culture);
      }
    }

    public static string EndStatic => Singleton.ResourceManager?.GetString("End", Singleton.Culture);

    public string EndTime {
      get {
        return ResourceManager?.GetString("EndTime", Culture);
      }
    }

    public static string EndTimeStatic => Singleton.ResourceManager?.GetString("EndTime", Singleton.Culture);

    /// <summary>
    /// Error, ErrorLoadingData and ErrorLoadingDataMessage are fetched by independent calls. A
    /// title and its longer message resolve separately, and a missing message entry does not change
    /// the title's result.
    /// </summary>
    public string Error {
      get {
        return ResourceManager?.GetString("Error", Culture);
      }
    }

    public static string ErrorStatic => Singleton.ResourceManager?.GetString("Error", Singleton.Culture);

    public string ErrorLoadingData {
      get {
        return ResourceManager?.GetString("ErrorLoadingData", Culture);
      }
    }

    public static string ErrorLoadingDataStatic => Singleton.ResourceManager?.GetString("ErrorLoadingData", Singleton.Culture);

    public string ErrorLoadingDataMessage {
      get {
        return ResourceManager?.GetString("ErrorLoadingDataMessage", Culture);
      }
    }

    public static string ErrorLoadingDataMessageStatic => Singleton.ResourceManager?.GetString("ErrorLoadingDataMessage", Singleton.Culture);

    /// <summary>
    /// Errors differs from Error only by a trailing s and maps to its own entry. A typo in any key
    /// string is not caught by the compiler; it only surfaces at runtime as whatever GetString
    /// returns for that key.
    /// </summary>
    public string Errors {
      get {
        return ResourceManager?.GetString("Errors", Culture);
      }
    }

    public static string ErrorsStatic => Singleton.ResourceManager?.GetString("Errors", Singleton.Culture);

    /// <summary>
    /// ErrorSavingData and ErrorSavingDataMessage mirror the loading pair above: one short text and
    /// one longer text, each with its own key and lookup.
    /// </summary>
    public string ErrorSavingData {
      get {
        return ResourceManager?.GetString("ErrorSavingData", Culture);
      }
    }

    public static string ErrorSavingDataStatic => Singleton.ResourceManager?.GetString("ErrorSavingData", Singleton.Culture);

    public string ErrorSavingDataMessage {
      get {
        return ResourceManager?.GetString("ErrorSavingDataMessage", Culture);
      }
    }

    public static string ErrorSavingDataMessageStatic => Singleton.ResourceManager?.GetString("ErrorSavingDataMessage", Singleton.Culture);

    public string ErrorSendingInvoice {
      get {
        return ResourceManager?.GetString("ErrorSendingInvoice", Culture);
      }
    }

    public static string ErrorSendingInvoiceStatic => Singleton.ResourceManager?.GetString("ErrorSendingInvoice", Singleton.Culture);

    /// <summary>
    /// The ESR-prefixed keys keep their upper-case prefix in both the property name and the key,
    /// and resolve like every other getter.
    /// </summary>
    public string ESRAccountBank {
      get {
        return ResourceManager?.GetString("ESRAccountBank", Culture);
      }
    }

    public static string ESRAccountBankStatic => Singleton.ResourceManager?.GetString("ESRAccountBank", Singleton.Culture);

    public string ESRMemberNumber {
      get {
        return ResourceManager?.GetString("ESRMemberNumber", Culture);
      }
    }

    public static string ESRMemberNumberStatic => Singleton.ResourceManager?.GetString("ESRMemberNumber", Singleton.Culture);

    public string ExpiringDate {
      get {
        return ResourceManager?.GetString("ExpiringDate", Culture);
      }
    }

    public static string ExpiringDateStatic => Singleton.ResourceManager?.GetString("ExpiringDate", Singleton.Culture);

    public string Export {
      get {
        return ResourceManager?.GetString("Export", Culture);
      }
    }

    public static string ExportStatic => Singleton.ResourceManager?.GetString("Export", Singleton.Culture);

    /// <summary>
    /// GeneralPractitioner sits out of alphabetical sequence between Export and Favorites. Position
    /// in the file has no effect on lookup or binding.
    /// </summary>
    public string GeneralPractitioner {
      get {
        return ResourceManager?.GetString("GeneralPractitioner", Culture);
      }
    }

    public static string GeneralPractitionerStatic => Singleton.ResourceManager?.GetString("GeneralPractitioner", Singleton.Culture);

    /// <summary>
    /// Favorites and Favourites are two distinct keys looked up independently. They return the same
    /// text only if both resource entries hold it, and changing one entry leaves the other
    /// untouched.
    /// </summary>
    public string Favorites {
      get {
        return ResourceManager?.GetString("Favorites", Culture);
      }
    }

    public static string FavoritesStatic => Singleton.ResourceManager?.GetString("Favorites", Singleton.Culture);

    public string Favourites {
      get {
        return ResourceManager?.GetString("Favourites", Culture);
      }
    }

    public static string FavouritesStatic => Singleton.ResourceManager?.GetString("Favourites", Singleton.Culture);

    public string Fax {
      get {
        return ResourceManager?.GetString("Fax", Culture);
      }
    }

    public static string FaxStatic => Singleton.ResourceManager?.GetString("Fax", Singleton.Culture);

    public string Files {
      get {
        return ResourceManager?.GetString("Files", Culture);
      }
    }

    public static string FilesStatic => Singleton.ResourceManager?.GetString("Files", Singleton.Culture);

    public string Filter {
      get {
        return ResourceManager?.GetString("Filter", Culture);
      }
    }

    public static string FilterStatic => Singleton.ResourceManager?.GetString("Filter", Singleton.Culture);

    public string FirstName {
      get {
        return ResourceManager?.GetString("FirstName", Culture);
      }
    }

    public static string FirstNameStatic => Singleton.ResourceManager?.GetString("FirstName", Singleton.Culture);

    public string Folder {
      get {
        return ResourceManager?.GetString("Folder", Culture);
      }
    }

    public static string FolderStatic => Singleton.ResourceManager?.GetString("Folder", Singleton.Culture);

    /// <summary>
    /// Every Folder-prefixed property passes its own full key. FolderRejections, FolderState and
    /// the rest share no lookup with Folder, so each needs its own resource entry.
    /// </summary>
    public string FolderRejections {
      get {
        return ResourceManager?.GetString("FolderRejections", Culture);
      }
    }

    public static string FolderRejectionsStatic => Singleton.ResourceManager?.GetString("FolderRejections", Singleton.Culture);

    public string FolderState {
      get {
        return ResourceManager?.GetString("FolderState", Culture);
      }
    }

    public static string FolderStateStatic => Singleton.ResourceManager?.GetString("FolderState", Singleton.Culture);

    /// <summary>
    /// FolderTiersGarant, FolderTiersPayant and FolderTiersPayantCopy share a prefix only. A change
    /// to one entry's text does not carry over to the others.
    /// </summary>
    public string FolderTiersGarant {
      get {
        return ResourceManager?.GetString("FolderTiersGarant", Culture);
      }
    }

    public static string FolderTiersGarantStatic => Singleton.ResourceManager?.GetString("FolderTiersGarant", Singleton.Culture);

    public string FolderTiersPayant {
      get {
        return ResourceManager?.GetString("FolderTiersPayant", Culture);
      }
    }

    public static string FolderTiersPayantStatic => Singleton.ResourceManager?.GetString("FolderTiersPayant", Singleton.Culture);

    public string FolderTiersPayantCopy {
      get {
        return ResourceManager?.GetString("FolderTiersPayantCopy", Culture);
      }
    }

    public static string FolderTiersPayantCopyStatic => Singleton.ResourceManager?.GetString("FolderTiersPayantCopy", Singleton.Culture);

    public string FolderUser {
      get {
        return ResourceManager?.GetString("FolderUser", Culture);
      }
    }

    public static string FolderUserStatic => Singleton.ResourceManager?.GetString("FolderUser", Singleton.Culture);

    /// <summary>
    /// For, like In and New further down, is a legal property name because C# keywords are
    /// lowercase and identifiers are case-sensitive.
    /// </summary>
    public string For {
      get {
        return ResourceManager?.GetString("For", Culture);
      }
    }

    public static string ForStatic => Singleton.ResourceManager?.GetString("For", Singleton.Culture);

    /// <summary>
    /// Friday and Monday are looked up as plain resource entries with the current Culture. They are
    /// not derived from the culture's own day names.
    /// </summary>
    public string Friday {
      get {
        return ResourceManager?.GetString("Friday", Culture);
      }
    }

    public static string FridayStatic => Singleton.ResourceManager?.GetString("Friday", Singleton.Culture);

    public string From {
      get {
        return ResourceManager?.GetString("From", Culture);
      }
    }

    public static string FromStatic => Singleton.ResourceManager?.GetString("From", Singleton.Culture);

    public string Gender {
      get {
        return ResourceManager?.GetString("Gender", Culture);
      }
    }

    public static string GenderStatic => Singleton.ResourceManager?.GetString("Gender", Singleton.Culture);

    public string Glasses {
      get {
        return ResourceManager?.GetString("Glasses", Culture);
      }
    }

    public static string GlassesStatic => Singleton.ResourceManager?.GetString("Glasses", Singleton.Culture);

    /// <summary>
    /// The string is returned unformatted. Any placeholders it contains are left for the caller to
    /// fill, for example with string.Format, and the caller must pass at least as many arguments as
    /// the text references.
    /// </summary>
    public string GlassesXOfY {
      get {
        return ResourceManager?.GetString("GlassesXOfY", Culture);
      }
    }

    public static string GlassesXOfYStatic => Singleton.ResourceManager?.GetString("GlassesXOfY", Singleton.Culture);

    public string Guardian {
      get {
        return ResourceManager?.GetString("Guardian", Culture);
      }
    }

    public static string GuardianStatic => Singleton.ResourceManager?.GetString("Guardian", Singleton.Culture);

    /// <summary>
    /// Lowercase-first like eB. Callers must write gW exactly, since C# member names are
    /// case-sensitive and no alias exists.
    /// </summary>
    public string gW {
      get {
        return ResourceManager?.GetString("gW", Culture);
      }
    }

    public static string gWStatic => Singleton.ResourceManager?.GetString("gW", Singleton.Culture);

    public string HasAgenda {
      get {
        return ResourceManager?.GetString("HasAgenda", Culture);
      }
    }

    public static string HasAgendaStatic => Singleton.ResourceManager?.GetString("HasAgenda", Singleton.Culture);

    public string Home {
      get {
        return ResourceManager?.GetString("Home", Culture);
      }
    }

    public static string HomeStatic => Singleton.ResourceManager?.GetString("Home", Singleton.Culture);

    /// <summary>
    /// ID resolves through the same localized lookup as every label, so its text can vary with
    /// Culture just like the others.
    /// </summary>
    public string ID {
      get {
        return ResourceManager?.GetString("ID", Culture);
      }
    }

    public static string IDStatic => Singleton.ResourceManager?.GetString("ID", Singleton.Culture);

    /// <summary>
    /// IISBasepath is fetched through the same culture-aware lookup as the display labels. Its
    /// value can therefore differ per Culture if the resource entries differ per language.
    /// </summary>
    public string IISBasepath {
      get {
        return ResourceManager?.GetString("IISBasepath", Culture);
      }
    }

    public static string IISBasepathStatic => Singleton.ResourceManager?.GetString("IISBasepath", Singleton.Culture);

    public string Images {
      get {
        return ResourceManager?.GetString("Images", Culture);
      }
    }

    public static string ImagesStatic => Singleton.ResourceManager?.GetString("Images", Singleton.Culture);

    public string Import {
      get {
        return ResourceManager?.GetString("Import", Culture);
      }
    }

    public static string ImportStatic => Singleton.ResourceManager?.GetString("Import", Singleton.Culture);

    public string ImportDate {
      get {
        return ResourceManager?.GetString("ImportDate", Culture);
      }
    }

    public static string ImportDateStatic => Singleton.ResourceManager?.GetString("ImportDate", Singleton.Culture);

    public string ImportKind {
      get {
        return ResourceManager?.GetString("ImportKind", Culture);
      }
    }

    public static string ImportKindStatic => Singleton.ResourceManager?.GetString("ImportKind", Singleton.Culture);

    /// <summary>
    /// In is an ordinary property name that is distinct from the in keyword by case, and InStatic
    /// follows the same Singleton route.
    /// </summary>
    public string In {
      get {
        return ResourceManager?.GetString("In", Culture);
      }
    }

    public static string InStatic => Singleton.ResourceManager?.GetString("In", Singleton.Culture);

    /// <summary>
    /// Long descriptive keys such as IncorrectAtIntermediate and InitialsRecommended are fetched
    /// exactly like one-word labels. Length or content of the text plays no part in the lookup.
    /// </summary>
    public string IncorrectAtIntermediate {
      get {
        return ResourceManager?.GetString("IncorrectAtIntermediate", Culture);
      }
    }

    public static string IncorrectAtIntermediateStatic => Singleton.ResourceManager?.GetString("IncorrectAtIntermediate", Singleton.Culture);

    public string InitialsRecommended {
      get {
        return ResourceManager?.GetString("InitialsRecommended", Culture);
      }
    }

    public static string InitialsRecommendedStatic => Singleton.ResourceManager?.GetString("InitialsRecommended", Singleton.Culture);

    public string Insurance {
      get {
        return ResourceManager?.GetString("Insurance", Culture);
      }
    }

    public static string InsuranceStatic => Singleton.ResourceManager?.GetString("Insurance", Singleton.Culture);

    /// <summary>
    /// InsuranceDoesNotProvide is returned unformatted; any placeholders in its text are for the
    /// caller to fill.
    /// </summary>
    public string InsuranceDoesNotProvide {
      get {
        return ResourceManager?.GetString("InsuranceDoesNotProvide", Culture);
      }
    }

    public static string InsuranceDoesNotProvideStatic => Singleton.ResourceManager?.GetString("InsuranceDoesNotProvide", Singleton.Culture);

    public string InsuranceNumber {
      get {
        return ResourceManager?.GetString("InsuranceNumber", Culture);
      }
    }

    public static string InsuranceNumberStatic => Singleton.ResourceManager?.GetString("InsuranceNumber", Singleton.Culture);

    public string Insurances {
      get {
        return ResourceManager?.GetString("Insurances", Culture);
      }
    }

    public static string InsurancesStatic => Singleton.ResourceManager?.GetString("Insurances", Singleton.Culture);

    public string InsurerEAN {
      get {
        return ResourceManager?.GetString("InsurerEAN", Culture);
      }
    }

    public static string InsurerEANStatic => Singleton.ResourceManager?.GetString("InsurerEAN", Singleton.Culture);

    public string Intermediate {
      get {
        return ResourceManager?.GetString("Intermediate", Culture);
      }
    }

    public static string IntermediateStatic => Singleton.ResourceManager?.GetString("Intermediate", Singleton.Culture);

    public string IntermediateEAN {
      get {
        return ResourceManager?.GetString("IntermediateEAN", Culture);
      }
    }

    public static string IntermediateEANStatic => Singleton.ResourceManager?.GetString("IntermediateEAN", Singleton.Culture);

    public string IntervalBetweenTimes {
      get {
        return ResourceManager?.GetString("IntervalBetweenTimes", Culture);
      }
    }

    public static string IntervalBetweenTimesStatic => Singleton.ResourceManager?.GetString("IntervalBetweenTimes", Singleton.Culture);

    /// <summary>
    /// Invalid and InvalidInput are separate entries. The shorter key is not a prefix match for the
    /// longer one, because the lookup is by whole key.
    /// </summary>
    public string Invalid {
      get {
        return ResourceManager?.GetString("Invalid", Culture);
      }
    }

    public static string InvalidStatic => Singleton.ResourceManager?.GetString("Invalid", Singleton.Culture);

    public string InvalidInput {
      get {
        return ResourceManager?.GetString("InvalidInput", Culture);
      }
    }

    public static string InvalidInputStatic => Singleton.ResourceManager?.GetString("InvalidInput", Singleton.Culture);

    public string Invoice {
      get {
        return ResourceManager?.GetString("Invoice", Culture);
      }
    }

    public static string InvoiceStatic => Singleton.ResourceManager?.GetString("Invoice", Singleton.Culture);

    /// <summary>
    /// InvoiceInvalid and InvoiceInvalidMessage form a title and message pair like the error pairs
    /// above, with each text fetched by its own call.
    /// </summary>
    public string InvoiceInvalid {
      get {
        return ResourceManager?.GetString("InvoiceInvalid", Culture);
      }
    }

    public static string InvoiceInvalidStatic => Singleton.ResourceManager?.GetString("InvoiceInvalid", Singleton.Culture);

    public string InvoiceInvalidMessage {
      get {
        return ResourceManager?.GetString("InvoiceInvalidMessage", Culture);
      }
    }

    public static string InvoiceInvalidMessageStatic => Singleton.ResourceManager?.GetString("InvoiceInvalidMessage", Singleton.Culture);

    public string InvoiceKind {
      get {
        return ResourceManager?.GetString("InvoiceKind", Culture);
      }
    }

    public static string InvoiceKindStatic => Singleton.ResourceManager?.GetString("InvoiceKind", Singleton.Culture);

    public string InvoiceLaw {
      get {
        return ResourceManager?.GetString("InvoiceLaw", Culture);
      }
    }

    public static string InvoiceLawStatic => Singleton.ResourceManager?.GetString("InvoiceLaw", Singleton.Culture);

    /// <summary>
    /// InvoiceNr and InvoiceNumber are separate keys, each returning its own resource text. They
    /// are not aliases of each other.
    /// </summary>
    public string InvoiceNr {
      get {
        return ResourceManager?.GetString("InvoiceNr", Culture);
      }
    }

    public static string InvoiceNrStatic => Singleton.ResourceManager?.GetString("InvoiceNr", Singleton.Culture);

    public string InvoiceNumber {
      get {
        return ResourceManager?.GetString("InvoiceNumber", Culture);
      }
    }

    public static string InvoiceNumberStatic => Singleton.ResourceManager?.GetString("InvoiceNumber", Singleton.Culture);

    public string InvoiceOverview {
      get {
        return ResourceManager?.GetString("InvoiceOverview", Culture);
      }
    }

    public static string InvoiceOverviewStatic => Singleton.ResourceManager?.GetString("InvoiceOverview", Singleton.Culture);

    public string InvoicePositions {
      get {
        return ResourceManager?.GetString("InvoicePositions", Culture);
      }
    }

    public static string InvoicePositionsStatic => Singleton.ResourceManager?.GetString("InvoicePositions", Singleton.Culture);

    public string Invoices {
      get {
        return ResourceManager?.GetString("Invoices", Culture);
      }
    }

    public static string InvoicesStatic => Singleton.ResourceManager?.GetString("Invoices", Singleton.Culture);

    public string InvoiceSender {
      get {
        return ResourceManager?.GetString("InvoiceSender", Culture);
      }
    }

    public static string InvoiceSenderStatic => Singleton.ResourceManager?.GetString("InvoiceSender", Singleton.Culture);

    /// <summary>
    /// Success and status texts go through the same null-tolerant lookup. When ResourceManager is
    /// null, this yields null just like an error label.
    /// </summary>
    public string InvoicesSuccessfullyUpdated {
      get {
        return ResourceManager?.GetString("InvoicesSuccessfullyUpdated", Culture);
      }
    }

    public static string InvoicesSuccessfullyUpdatedStatic => Singleton.ResourceManager?.GetString("InvoicesSuccessfullyUpdated", Singleton.Culture);

    public string InvoiceStatistic {
      get {
        return ResourceManager?.GetString("InvoiceStatistic", Culture);
      }
    }

    public static string InvoiceStatisticStatic => Singleton.ResourceManager?.GetString("InvoiceStatistic", Singleton.Culture);

    public string InvoiceStatisticOverdue {
      get {
        return ResourceManager?.GetString("InvoiceStatisticOverdue", Culture);
      }
    }

    public static string InvoiceStatisticOverdueStatic => Singleton.ResourceManager?.GetString("InvoiceStatisticOverdue", Singleton.Culture);

    public string IsBillingAddress {
      get {
        return ResourceManager?.GetString("IsBillingAddress", Culture);
      }
    }

    public static string IsBillingAddressStatic => Singleton.ResourceManager?.GetString("IsBillingAddress", Singleton.Culture);

    /// <summary>
    /// Short upper-case keys such as IVG, KVG and MVG are passed to GetString as they stand, with
    /// no expansion or formatting.
    /// </summary>
    public string IVG {
      get {
        return ResourceManager?.GetString("IVG", Culture);
      }
    }

    public static string IVGStatic => Singleton.ResourceManager?.GetString("IVG", Singleton.Culture);

    public string Keratometry {
      get {
        return ResourceManager?.GetString("Keratometry", Culture);
      }
    }

    public static string KeratometryStatic => Singleton.ResourceManager?.GetString("Keratometry", Singleton.Culture);

    /// <summary>
    /// KeratometryXOfY, like GlassesXOfY, returns raw text. Filling in any placeholders is left
    /// entirely to the caller.
    /// </summary>
    public string KeratometryXOfY {
      get {
        return ResourceManager?.GetString("KeratometryXOfY", Culture);
      }
    }

    public static string KeratometryXOfYStatic => Singleton.ResourceManager?.GetString("KeratometryXOfY", Singleton.Culture);

    public string KVG {
      get {
        return ResourceManager?.GetString("KVG", Culture);
      }
    }

    public static string KVGStatic => Singleton.ResourceManager?.GetString("KVG", Singleton.Culture);

    public string LastName {
      get {
        return ResourceManager?.GetString("LastName", Culture);
      }
    }

    public static string LastNameStatic => Singleton.ResourceManager?.GetString("LastName", Singleton.Culture);

    public string Lists {
      get {
        return ResourceManager?.GetString("Lists", Culture);
      }
    }

    public static string ListsStatic => Singleton.ResourceManager?.GetString("Lists", Singleton.Culture);

    /// <summary>
    /// LoginError and LoginFailed, each with a Message variant, are four independent keys. Which
    /// pair a caller shows is decided outside these getters.
    /// </summary>
    public string LoginError {
      get {
        return ResourceManager?.GetString("LoginError", Culture);
      }
    }

    public static string LoginErrorStatic => Singleton.ResourceManager?.GetString("LoginError", Singleton.Culture);

    public string LoginErrorMessage {
      get {
        return ResourceManager?.GetString("LoginErrorMessage", Culture);
      }
    }

    public static string LoginErrorMessageStatic => Singleton.ResourceManager?.GetString("LoginErrorMessage", Singleton.Culture);

    public string LoginFailed {
      get {
        return ResourceManager?.GetString("LoginFailed", Culture);
      }
    }

    public static string LoginFailedStatic => Singleton.ResourceManager?.GetString("LoginFailed", Singleton.Culture);

    public string LoginFailedMessage {
      get {
        return ResourceManager?.GetString("LoginFailedMessage", Culture);
      }
    }

    public static string LoginFailedMessageStatic => Singleton.ResourceManager?.GetString("LoginFailedMessage", Singleton.Culture);

    /// <summary>
    /// The LoginView prefix is part of the key itself. All three LoginView pairs resolve through
    /// the same ResourceManager and Culture, so they switch language together.
    /// </summary>
    public string LoginViewLogin {
      get {
        return ResourceManager?.GetString("LoginViewLogin", Culture);
      }
    }

    public static string LoginViewLoginStatic => Singleton.ResourceManager?.GetString("LoginViewLogin", Singleton.Culture);

    public string LoginViewPassword {
      get {
        return ResourceManager?.GetString("LoginViewPassword", Culture);
      }
    }

    public static string LoginViewPasswordStatic => Singleton.ResourceManager?.GetString("LoginViewPassword", Singleton.Culture);

    public string LoginViewUserName {
      get {
        return ResourceManager?.GetString("LoginViewUserName", Culture);
      }
    }

    public static string LoginViewUserNameStatic => Singleton.ResourceManager?.GetString("LoginViewUserName", Singleton.Culture);

    /// <summary>
    /// BelvinixPlusUnreachable and its Message variant sit between the Login and Main entries.
    /// Order in the file has no effect on which entry is read.
    /// </summary>
    public string BelvinixPlusUnreachable {
      get {
        return ResourceManager?.GetString("BelvinixPlusUnreachable", Culture);
      }
    }

    public static string BelvinixPlusUnreachableStatic => Singleton.ResourceManager?.GetString("BelvinixPlusUnreachable", Singleton.Culture);

    public string BelvinixPlusUnreachableMessage {
      get {
        return ResourceManager?.GetString("BelvinixPlusUnreachableMessage", Culture);
      }
    }

    public static string BelvinixPlusUnreachableMessageStatic => Singleton.ResourceManager?.GetString("BelvinixPlusUnreachableMessage", Singleton.Culture);

    public string MainData {
      get {
        return ResourceManager?.GetString("MainData", Culture);
      }
    }

    public static string MainDataStatic => Singleton.ResourceManager?.GetString("MainData", Singleton.Culture);

    /// <summary>
    /// Attending also sits out of alphabetical order. Like every entry here, it resolves only by
    /// its key string.
    /// </summary>
    public string Attending {
      get {
        return ResourceManager?.GetString("Attending", Culture);
      }
    }

    public static string AttendingStatic => Singleton.ResourceManager?.GetString("Attending", Singleton.Culture);

    public string Mandatory {
      get {
        return ResourceManager?.GetString("Mandatory", Culture);
      }
    }

    public static string MandatoryStatic => Singleton.ResourceManager?.GetString("Mandatory", Singleton.Culture);

    public string MaritalStatus {
      get {
        return ResourceManager?.GetString("MaritalStatus", Culture);
      }
    }

    public static string MaritalStatusStatic => Singleton.ResourceManager?.GetString("MaritalStatus", Singleton.Culture);

    /// <summary>
    /// MarkNotInsured and MarkNotInsuredMessage pair a short text with a longer one, fetched
    /// separately.
    /// </summary>
    public string MarkNotInsured {
      get {
        return ResourceManager?.GetString("MarkNotInsured", Culture);
      }
    }

    public static string MarkNotInsuredStatic => Singleton.ResourceManager?.GetString("MarkNotInsured", Singleton.Culture);

    public string MarkNotInsuredMessage {
      get {
        return ResourceManager?.GetString("MarkNotInsuredMessage", Culture);
      }
    }

    public static string MarkNotInsuredMessageStatic => Singleton.ResourceManager?.GetString("MarkNotInsuredMessage", Singleton.Culture);

    public string Married {
      get {
        return ResourceManager?.GetString("Married", Culture);
      }
    }

    public static string MarriedStatic => Singleton.ResourceManager?.GetString("Married", Singleton.Culture);

    public string Match {
      get {
        return ResourceManager?.GetString("Match", Culture);
      }
    }

    public static string MatchStatic => Singleton.ResourceManager?.GetString("Match", Singleton.Culture);

    public string MediData {
      get {
        return ResourceManager?.GetString("MediData", Culture);
      }
    }

    public static string MediDataStatic => Singleton.ResourceManager?.GetString("MediData", Singleton.Culture);

    public string MediService {
      get {
        return ResourceManager?.GetString("MediService", Culture);
      }
    }

    public static string MediServiceStatic => Singleton.ResourceManager?.GetString("MediService", Singleton.Culture);

    public string Miscellaneous {
      get {
        return ResourceManager?.GetString("Miscellaneous", Culture);
      }
    }

    public static string MiscellaneousStatic => Singleton.ResourceManager?.GetString("Miscellaneous", Singleton.Culture);

    /// <summary>
    /// Monday uses the same plain lookup as Friday, so day names follow the resource entries for
    /// the current Culture.
    /// </summary>
    public string Monday {
      get {
        return ResourceManager?.GetString("Monday", Culture);
      }
    }

    public static string MondayStatic => Singleton.ResourceManager?.GetString("Monday", Singleton.Culture);

    /// <summary>
    /// MonthAbbrev, Monthly, MonthOrMonths and Months are four separate keys. No text here is
    /// computed from another, so each needs its own entry in every resource language.
    /// </summary>
    public string MonthAbbrev {
      get {
        return ResourceManager?.GetString("MonthAbbrev", Culture);
      }
    }

    public static string MonthAbbrevStatic => Singleton.ResourceManager?.GetString("MonthAbbrev", Singleton.Culture);

    public string Monthly {
      get {
        return ResourceManager?.GetString("Monthly", Culture);
      }
    }

    public static string MonthlyStatic => Singleton.ResourceManager?.GetString("Monthly", Singleton.Culture);

    public string MonthOrMonths {
      get {
        return ResourceManager?.GetString("MonthOrMonths", Culture);
      }
    }

    public static string MonthOrMonthsStatic => Singleton.ResourceManager?.GetString("MonthOrMonths", Singleton.Culture);

    public string Months {
      get {
        return ResourceManager?.GetString("Months", Culture);
      }
    }

    public static string MonthsStatic => Singleton.ResourceManager?.GetString("Months", Singleton.Culture);

    public string MPCFolder {
      get {
        return ResourceManager?.GetString("MPCFolder", Culture);
      }
    }

    public static string MPCFolderStatic => Singleton.ResourceManager?.GetString("MPCFolder", Singleton.Culture);

    public string MustSelectInterval {
      get {
        return ResourceManager?.GetString("MustSelectInterval", Culture);
      }
    }

    public static string MustSelectIntervalStatic => Singleton.ResourceManager?.GetString("MustSelectInterval", Singleton.Culture);

    public string MVG {
      get {
        return ResourceManager?.GetString("MVG", Culture);
      }
    }

    public static string MVGStatic => Singleton.ResourceManager?.GetString("MVG", Singleton.Culture);

    /// <summary>
    /// Name returns the localized text for the key Name. It does not identify the Strings object or
    /// its culture.
    /// </summary>
    public string Name {
      get {
        return ResourceManager?.GetString("Name", Culture);
      }
    }

    public static string NameStatic => Singleton.ResourceManager?.GetString("Name", Singleton.Culture);

    /// <summary>
    /// NameFrench, NameGerman and NameItalian are still looked up with the current Culture, not
    /// with French, German or Italian cultures. Each returns the current-language text of its own
    /// entry.
    /// </summary>
    public string NameFrench {
      get {
        return ResourceManager?.GetString("NameFrench", Culture);
      }
    }

    public static string NameFrenchStatic => Singleton.ResourceManager?.GetString("NameFrench", Singleton.Culture);

    public string NameGerman {
      get {
        return ResourceManager?.GetString("NameGerman", Culture);
      }
    }

    public static string NameGermanStatic => Singleton.ResourceManager?.GetString("NameGerman", Singleton.Culture);

    public string NameItalian {
      get {
        return ResourceManager?.GetString("NameItalian", Culture);
      }
    }

    public static string NameItalianStatic => Singleton.ResourceManager?.GetString("NameItalian", Singleton.Culture);

    /// <summary>
    /// NameOrOrganisation uses the spelling Organisation in both the property and the key, so the
    /// resource entry must be spelled the same way.
    /// </summary>
    public string NameOrOrganisation {
      get {
        return ResourceManager?.GetString("NameOrOrganisation", Culture);
      }
    }

    public static string NameOrOrganisationStatic => Singleton.ResourceManager?.GetString("NameOrOrganisation", Singleton.Culture);

    public string Navigation {
      get {
        return ResourceManager?.GetString("Navigation", Culture);
      }
    }

    public static string NavigationStatic => Singleton.ResourceManager?.GetString("Navigation", Singleton.Culture);

    /// <summary>
    /// New differs from the new keyword only by case. NewStatic reads the same key through
    /// Singleton.
    /// </summary>
    public string New {
      get {
        return ResourceManager?.GetString("New", Culture);
      }
    }

    public static string NewStatic => Singleton.ResourceManager?.GetString("New", Singleton.Culture);

    /// <summary>
    /// Instance-only accessor; reading it through Strings.Singleton.NewPatient gives the shared
    /// culture that the static accessors use.
    /// </summary>
    public string NewPatient {
      get {
        return ResourceManager?.GetString("NewPatient", Culture);
      }
    }
  }
}
