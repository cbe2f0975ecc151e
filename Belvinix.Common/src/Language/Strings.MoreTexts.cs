/*
 * Exposes localized interface texts as string properties, each tied to one fixed resource key
 * looked up through the class's ResourceManager. Every key is offered twice: an instance property
 * that resolves against this object's own ResourceManager and Culture, and a static twin with the
 * suffix Static that resolves through the shared Singleton instance. Nothing is cached, so each
 * read performs a fresh lookup and reflects whatever Culture holds at that moment. Both forms give
 * null instead of throwing when the ResourceManager is unset. The System.ComponentModel import
 * supplies the INotifyPropertyChanged interface named on the class.
 */
using System.ComponentModel;
namespace Belvinix.Common.Language
{
  ///<summary>A strongly-typed resource class, for looking up localized strings, etc.</summary>
	public partial class Strings : INotifyPropertyChanged
	{
    /// <summary>
    /// Every instance property here follows this pattern. The key is a string literal, not nameof,
    /// so renaming the property leaves the key unchanged. If the key and the resource entry drift
    /// apart, GetString finds no match and the property returns null. The ?. operator turns an
    /// unset ResourceManager into a null result rather than a NullReferenceException.
    /// </summary>
    public string BusinessAbbrev {
			get
			{
				// Culture is passed as it is, and a null Culture makes ResourceManager use the
				// current UI culture of the calling thread. A missing entry falls back along the
				// culture chain: with Culture set to de-CH, the lookup tries de-CH, then de, then
				// the neutral resources before it gives up.
				return ResourceManager?.GetString("BusinessAbbrev", Culture);
			}
		}
		/// <summary>
		/// Each static twin reads Singleton first, and the ?. guards only ResourceManager, not
		/// Singleton itself. Singleton must therefore be assigned before any property ending in
		/// Static is read. When Singleton.ResourceManager is null, the whole call short-circuits
		/// and Singleton.Culture is never evaluated.
		/// </summary>
		public static string BusinessAbbrevStatic {
			get
			{
				// The static form always uses Singleton's Culture. Two Strings objects set to
				// different cultures still get the same text from BusinessAbbrevStatic, whichever
				// one the caller happens to hold.
				return Singleton.ResourceManager?.GetString("BusinessAbbrev", Singleton.Culture);
			}
		}
    /// <summary>
    /// The key literal appears once here and again in CantonStatic. The two properties agree only
    /// because both literals are written identically, so change them together.
    /// </summary>
    public string Canton {
			get
			{
				return ResourceManager?.GetString("Canton", Culture);
			}
		}
		public static string CantonStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Canton", Singleton.Culture);
			}
		}
    /// <summary>
    /// No field stores the result. A caller that reads the same text many times pays for a full
    /// resource lookup on each read.
    /// </summary>
    public string Category {
			get
			{
				return ResourceManager?.GetString("Category", Culture);
			}
		}
		public static string CategoryStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Category", Singleton.Culture);
			}
		}
    /// <summary>
    /// Only the wording is resolved here. Nothing in this class reads or changes invoice data, so
    /// text changes belong in the resource entries rather than in this getter.
    /// </summary>
    public string ChangeInvoiceStatus {
			get
			{
				return ResourceManager?.GetString("ChangeInvoiceStatus", Culture);
			}
		}
		/// <summary>
		/// The static twins serve callers that have no Strings instance at hand. Their text follows
		/// whatever culture Singleton holds at the moment of the call.
		/// </summary>
		public static string ChangeInvoiceStatusStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ChangeInvoiceStatus", Singleton.Culture);
			}
		}
    public string ContactData {
			get
			{
				return ResourceManager?.GetString("ContactData", Culture);
			}
		}
		public static string ContactDataStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ContactData", Singleton.Culture);
			}
		}
    /// <summary>
    /// Contacts and ContactData use distinct keys, so each can be translated separately. Either one
    /// can fall back to neutral text on its own when a culture lacks it.
    /// </summary>
    public string Contacts {
			get
			{
				return ResourceManager?.GetString("Contacts", Culture);
			}
		}
		public static string ContactsStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Contacts", Singleton.Culture);
			}
		}
    public string CreateDocument {
			get
			{
				return ResourceManager?.GetString("CreateDocument", Culture);
			}
		}
		public static string CreateDocumentStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("CreateDocument", Singleton.Culture);
			}
		}
    /// <summary>
    /// This key is independent of NewPatientWarning further down. Each entry resolves on its own
    /// and may be present in one culture and missing in another.
    /// </summary>
    public string CreateNewPatient {
			get
			{
				return ResourceManager?.GetString("CreateNewPatient", Culture);
			}
		}
		public static string CreateNewPatientStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("CreateNewPatient", Singleton.Culture);
			}
		}
    /// <summary>
    /// Data is a short, generic key, but it is matched exactly like every other key. The resource
    /// entry must be named Data with the same casing for the lookup to succeed under default
    /// ResourceManager settings.
    /// </summary>
    public string Data {
			get
			{
				return ResourceManager?.GetString("Data", Culture);
			}
		}
		public static string DataStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Data", Singleton.Culture);
			}
		}
    /// <summary>
    /// Only the label is resolved. The getter formats no date and checks no range, so any
    /// inclusive-bound handling happens wherever the label is shown.
    /// </summary>
    public string DateFromIncl {
			get
			{
				return ResourceManager?.GetString("DateFromIncl", Culture);
			}
		}
		public static string DateFromInclStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("DateFromIncl", Singleton.Culture);
			}
		}
    public string DateToIncl {
			get
			{
				return ResourceManager?.GetString("DateToIncl", Culture);
			}
		}
		public static string DateToInclStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("DateToIncl", Singleton.Culture);
			}
		}
    public string Description {
			get
			{
				return ResourceManager?.GetString("Description", Culture);
			}
		}
		public static string DescriptionStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Description", Singleton.Culture);
			}
		}
    public string DetailedView {
			get
			{
				return ResourceManager?.GetString("DetailedView", Culture);
			}
		}
		public static string DetailedViewStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("DetailedView", Singleton.Culture);
			}
		}
    /// <summary>
    /// The trailing digit is part of the key, so Dioptrine1 and Dioptrine2 are unrelated entries. A
    /// culture may translate one of them and fall back to neutral text for the other.
    /// </summary>
    public string Dioptrine1 {
			get
			{
				return ResourceManager?.GetString("Dioptrine1", Culture);
			}
		}
		public static string Dioptrine1Static {
			get
			{
				return Singleton.ResourceManager?.GetString("Dioptrine1", Singleton.Culture);
			}
		}
    public string Dioptrine2 {
			get
			{
				return ResourceManager?.GetString("Dioptrine2", Culture);
			}
		}
		public static string Dioptrine2Static {
			get
			{
				return Singleton.ResourceManager?.GetString("Dioptrine2", Singleton.Culture);
			}
		}
    /// <summary>
    /// DocumentTemplates, EditDocumentTemplates and EditDocumentCategories are three separate keys.
    /// Renaming one of them in the resources affects only the property that carries that literal.
    /// </summary>
    public string DocumentTemplates {
			get
			{
				return ResourceManager?.GetString("DocumentTemplates", Culture);
			}
		}
		public static string DocumentTemplatesStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("DocumentTemplates", Singleton.Culture);
			}
		}
    public string Drug {
			get
			{
				return ResourceManager?.GetString("Drug", Culture);
			}
		}
		public static string DrugStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Drug", Singleton.Culture);
			}
		}
    /// <summary>
    /// Any currency marker in the shown text comes from the resource value itself. This getter
    /// applies no number or currency formatting, and the same holds for TarmedChf and TotalChf.
    /// </summary>
    public string DrugsChf {
			get
			{
				return ResourceManager?.GetString("DrugsChf", Culture);
			}
		}
		public static string DrugsChfStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("DrugsChf", Singleton.Culture);
			}
		}
    public string DrugStatistic {
			get
			{
				return ResourceManager?.GetString("DrugStatistic", Culture);
			}
		}
		public static string DrugStatisticStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("DrugStatistic", Singleton.Culture);
			}
		}
    public string EditDocumentCategories {
			get
			{
				return ResourceManager?.GetString("EditDocumentCategories", Culture);
			}
		}
		public static string EditDocumentCategoriesStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("EditDocumentCategories", Singleton.Culture);
			}
		}
    public string EditDocumentTemplates {
			get
			{
				return ResourceManager?.GetString("EditDocumentTemplates", Culture);
			}
		}
		public static string EditDocumentTemplatesStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("EditDocumentTemplates", Singleton.Culture);
			}
		}
    public string EditInvoice {
			get
			{
				return ResourceManager?.GetString("EditInvoice", Culture);
			}
		}
		public static string EditInvoiceStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("EditInvoice", Singleton.Culture);
			}
		}
    public string EmailAbbrev {
			get
			{
				return ResourceManager?.GetString("EmailAbbrev", Culture);
			}
		}
		public static string EmailAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("EmailAbbrev", Singleton.Culture);
			}
		}
    /// <summary>
    /// Formal and informal endings are separate keys, and this getter takes no arguments. Choosing
    /// between the two is left entirely to the caller.
    /// </summary>
    public string EndingPhraseFormal {
			get
			{
				return ResourceManager?.GetString("EndingPhraseFormal", Culture);
			}
		}
		public static string EndingPhraseFormalStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("EndingPhraseFormal", Singleton.Culture);
			}
		}
    public string EndingPhraseInformal {
			get
			{
				return ResourceManager?.GetString("EndingPhraseInformal", Culture);
			}
		}
		public static string EndingPhraseInformalStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("EndingPhraseInformal", Singleton.Culture);
			}
		}
    /// <summary>
    /// EveningAbbrev, MorningAbbrev, NoonAbbrev and NightAbbrev are four independent keys spread
    /// through the file. They are tied to each other only by name, not by any shared lookup.
    /// </summary>
    public string EveningAbbrev {
			get
			{
				return ResourceManager?.GetString("EveningAbbrev", Culture);
			}
		}
		public static string EveningAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("EveningAbbrev", Singleton.Culture);
			}
		}
    public string ExportExcel {
			get
			{
				return ResourceManager?.GetString("ExportExcel", Culture);
			}
		}
		public static string ExportExcelStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ExportExcel", Singleton.Culture);
			}
		}
    public string FaxAbbrev {
			get
			{
				return ResourceManager?.GetString("FaxAbbrev", Culture);
			}
		}
		public static string FaxAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("FaxAbbrev", Singleton.Culture);
			}
		}
    public string GeneralMedicine {
			get
			{
				return ResourceManager?.GetString("GeneralMedicine", Culture);
			}
		}
		public static string GeneralMedicineStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("GeneralMedicine", Singleton.Culture);
			}
		}
    public string History {
			get
			{
				return ResourceManager?.GetString("History", Culture);
			}
		}
		public static string HistoryStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("History", Singleton.Culture);
			}
		}
    public string IsACompany {
			get
			{
				return ResourceManager?.GetString("IsACompany", Culture);
			}
		}
		public static string IsACompanyStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("IsACompany", Singleton.Culture);
			}
		}
    /// <summary>
    /// This is a label only and involves no date arithmetic. The period named by LastMonth,
    /// LastWeek or LastYear has to be computed by the code that shows it.
    /// </summary>
    public string LastMonth {
			get
			{
				return ResourceManager?.GetString("LastMonth", Culture);
			}
		}
		public static string LastMonthStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("LastMonth", Singleton.Culture);
			}
		}
    public string LastWeek {
			get
			{
				return ResourceManager?.GetString("LastWeek", Culture);
			}
		}
		public static string LastWeekStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("LastWeek", Singleton.Culture);
			}
		}
    public string LastYear {
			get
			{
				return ResourceManager?.GetString("LastYear", Culture);
			}
		}
		public static string LastYearStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("LastYear", Singleton.Culture);
			}
		}
    /// <summary>
    /// Inside Strings, simple names such as Left, Right, Length, Value and State refer to these
    /// string properties. Code added to this partial class that needs another member with one of
    /// these names must qualify it.
    /// </summary>
    public string Left {
			get
			{
				return ResourceManager?.GetString("Left", Culture);
			}
		}
		public static string LeftStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Left", Singleton.Culture);
			}
		}
    public string Length {
			get
			{
				return ResourceManager?.GetString("Length", Culture);
			}
		}
		public static string LengthStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Length", Singleton.Culture);
			}
		}
    /// <summary>
    /// If the resource text holds format placeholders, they come back unfilled, because this getter
    /// never calls string.Format. Any substitution into the text is the caller's job.
    /// </summary>
    public string LoggedInAs {
			get
			{
				return ResourceManager?.GetString("LoggedInAs", Culture);
			}
		}
		public static string LoggedInAsStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("LoggedInAs", Singleton.Culture);
			}
		}
    public string Logout {
			get
			{
				return ResourceManager?.GetString("Logout", Culture);
			}
		}
		public static string LogoutStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Logout", Singleton.Culture);
			}
		}
    /// <summary>
    /// MobileAbbrev sits among several short contact labels: EmailAbbrev, FaxAbbrev, PrivateAbbrev
    /// and BusinessAbbrev. Each is looked up separately, so a missing translation affects only its
    /// own label.
    /// </summary>
    public string MobileAbbrev {
			get
			{
				return ResourceManager?.GetString("MobileAbbrev", Culture);
			}
		}
		public static string MobileAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("MobileAbbrev", Singleton.Culture);
			}
		}
    public string MorningAbbrev {
			get
			{
				return ResourceManager?.GetString("MorningAbbrev", Culture);
			}
		}
		public static string MorningAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("MorningAbbrev", Singleton.Culture);
			}
		}
    public string NewContact {
			get
			{
				return ResourceManager?.GetString("NewContact", Culture);
			}
		}
		public static string NewContactStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("NewContact", Singleton.Culture);
			}
		}
    public string NewInvoice {
			get
			{
				return ResourceManager?.GetString("NewInvoice", Culture);
			}
		}
		public static string NewInvoiceStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("NewInvoice", Singleton.Culture);
			}
		}
    public string NightAbbrev {
			get
			{
				return ResourceManager?.GetString("NightAbbrev", Culture);
			}
		}
		public static string NightAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("NightAbbrev", Singleton.Culture);
			}
		}
    public string NoonAbbrev {
			get
			{
				return ResourceManager?.GetString("NoonAbbrev", Culture);
			}
		}
		public static string NoonAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("NoonAbbrev", Singleton.Culture);
			}
		}
    public string Occupation {
			get
			{
				return ResourceManager?.GetString("Occupation", Culture);
			}
		}
		public static string OccupationStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Occupation", Singleton.Culture);
			}
		}
    /// <summary>
    /// Ophthalmology and GeneralMedicine are plain labels. Nothing here selects or filters anything
    /// by them.
    /// </summary>
    public string Ophthalmology {
			get
			{
				return ResourceManager?.GetString("Ophthalmology", Culture);
			}
		}
		public static string OphthalmologyStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Ophthalmology", Singleton.Culture);
			}
		}
    public string Parameter {
			get
			{
				return ResourceManager?.GetString("Parameter", Culture);
			}
		}
		public static string ParameterStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Parameter", Singleton.Culture);
			}
		}
    public string PrintInvoice {
			get
			{
				return ResourceManager?.GetString("PrintInvoice", Culture);
			}
		}
		public static string PrintInvoiceStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("PrintInvoice", Singleton.Culture);
			}
		}
    public string PrivateAbbrev {
			get
			{
				return ResourceManager?.GetString("PrivateAbbrev", Culture);
			}
		}
		public static string PrivateAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("PrivateAbbrev", Singleton.Culture);
			}
		}
    public string Quantity {
			get
			{
				return ResourceManager?.GetString("Quantity", Culture);
			}
		}
		public static string QuantityStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Quantity", Singleton.Culture);
			}
		}
    /// <summary>
    /// Radius1 and Radius2 follow the same rule as the Dioptrine pair. The digit belongs to the
    /// key, so each number needs its own resource entry.
    /// </summary>
    public string Radius1 {
			get
			{
				return ResourceManager?.GetString("Radius1", Culture);
			}
		}
		public static string Radius1Static {
			get
			{
				return Singleton.ResourceManager?.GetString("Radius1", Singleton.Culture);
			}
		}
    public string Radius2 {
			get
			{
				return ResourceManager?.GetString("Radius2", Culture);
			}
		}
		public static string Radius2Static {
			get
			{
				return Singleton.ResourceManager?.GetString("Radius2", Singleton.Culture);
			}
		}
    /// <summary>
    /// The short text and its Message variant are two keys read independently. One can resolve
    /// while the other returns null if only one of them exists for a culture.
    /// </summary>
    public string ReallyDeleteContact {
			get
			{
				return ResourceManager?.GetString("ReallyDeleteContact", Culture);
			}
		}
		public static string ReallyDeleteContactStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ReallyDeleteContact", Singleton.Culture);
			}
		}
    public string ReallyDeleteContactMessage {
			get
			{
				return ResourceManager?.GetString("ReallyDeleteContactMessage", Culture);
			}
		}
		public static string ReallyDeleteContactMessageStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ReallyDeleteContactMessage", Singleton.Culture);
			}
		}
    public string Right {
			get
			{
				return ResourceManager?.GetString("Right", Culture);
			}
		}
		public static string RightStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Right", Singleton.Culture);
			}
		}
    /// <summary>
    /// Key and property share the spelling SaluatationInformal, while the formal counterpart below
    /// uses SalutationFormal. The resource entry must carry exactly the spelling in the literal, or
    /// the lookup returns null.
    /// </summary>
    public string SaluatationInformal {
			get
			{
				return ResourceManager?.GetString("SaluatationInformal", Culture);
			}
		}
		public static string SaluatationInformalStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("SaluatationInformal", Singleton.Culture);
			}
		}
    public string SalutationFormal {
			get
			{
				return ResourceManager?.GetString("SalutationFormal", Culture);
			}
		}
		public static string SalutationFormalStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("SalutationFormal", Singleton.Culture);
			}
		}
    /// <summary>
    /// SaveChanges and SaveChangesMessage resolve independently. Their pairing exists only by name.
    /// </summary>
    public string SaveChanges {
			get
			{
				return ResourceManager?.GetString("SaveChanges", Culture);
			}
		}
		public static string SaveChangesStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("SaveChanges", Singleton.Culture);
			}
		}
    public string SaveChangesMessage {
			get
			{
				return ResourceManager?.GetString("SaveChangesMessage", Culture);
			}
		}
		public static string SaveChangesMessageStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("SaveChangesMessage", Singleton.Culture);
			}
		}
    public string SelectReport {
			get
			{
				return ResourceManager?.GetString("SelectReport", Culture);
			}
		}
		public static string SelectReportStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("SelectReport", Singleton.Culture);
			}
		}
    public string SendInvoice {
			get
			{
				return ResourceManager?.GetString("SendInvoice", Culture);
			}
		}
		public static string SendInvoiceStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("SendInvoice", Singleton.Culture);
			}
		}
    /// <summary>
    /// These texts come from local resources through ResourceManager, not from any remote call.
    /// Reading them needs no connection to the service they describe.
    /// </summary>
    public string ServiceNotAvailable {
			get
			{
				return ResourceManager?.GetString("ServiceNotAvailable", Culture);
			}
		}
		public static string ServiceNotAvailableStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ServiceNotAvailable", Singleton.Culture);
			}
		}
    public string ServiceNotResponding {
			get
			{
				return ResourceManager?.GetString("ServiceNotResponding", Culture);
			}
		}
		public static string ServiceNotRespondingStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ServiceNotResponding", Singleton.Culture);
			}
		}
    /// <summary>
    /// Show and ShowAll are distinct keys with no relation in code. A key that is a prefix of
    /// another key has no effect on the lookup.
    /// </summary>
    public string Show {
			get
			{
				return ResourceManager?.GetString("Show", Culture);
			}
		}
		public static string ShowStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Show", Singleton.Culture);
			}
		}
    public string ShowAll {
			get
			{
				return ResourceManager?.GetString("ShowAll", Culture);
			}
		}
		public static string ShowAllStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ShowAll", Singleton.Culture);
			}
		}
    public string SideAbbrev {
			get
			{
				return ResourceManager?.GetString("SideAbbrev", Culture);
			}
		}
		public static string SideAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("SideAbbrev", Singleton.Culture);
			}
		}
    public string State {
			get
			{
				return ResourceManager?.GetString("State", Culture);
			}
		}
		public static string StateStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("State", Singleton.Culture);
			}
		}
    public string Summary {
			get
			{
				return ResourceManager?.GetString("Summary", Culture);
			}
		}
		public static string SummaryStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Summary", Singleton.Culture);
			}
		}
    public string TarmedChf {
			get
			{
				return ResourceManager?.GetString("TarmedChf", Culture);
			}
		}
		public static string TarmedChfStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("TarmedChf", Singleton.Culture);
			}
		}
    public string TaxPointValues {
			get
			{
				return ResourceManager?.GetString("TaxPointValues", Culture);
			}
		}
		public static string TaxPointValuesStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("TaxPointValues", Singleton.Culture);
			}
		}
    /// <summary>
    /// ThisMonth, ThisWeek and ThisYear are labels only. As with the Last variants, no date values
    /// are produced here.
    /// </summary>
    public string ThisMonth {
			get
			{
				return ResourceManager?.GetString("ThisMonth", Culture);
			}
		}
		public static string ThisMonthStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ThisMonth", Singleton.Culture);
			}
		}
    public string ThisWeek {
			get
			{
				return ResourceManager?.GetString("ThisWeek", Culture);
			}
		}
		public static string ThisWeekStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ThisWeek", Singleton.Culture);
			}
		}
    public string ThisYear {
			get
			{
				return ResourceManager?.GetString("ThisYear", Culture);
			}
		}
		public static string ThisYearStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ThisYear", Singleton.Culture);
			}
		}
    public string ToState {
			get
			{
				return ResourceManager?.GetString("ToState", Culture);
			}
		}
		public static string ToStateStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ToState", Singleton.Culture);
			}
		}
    public string TotalChf {
			get
			{
				return ResourceManager?.GetString("TotalChf", Culture);
			}
		}
		public static string TotalChfStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("TotalChf", Singleton.Culture);
			}
		}
    /// <summary>
    /// Update is a text property and has nothing to do with refreshing any data. Reading it only
    /// performs a resource lookup.
    /// </summary>
    public string Update {
			get
			{
				return ResourceManager?.GetString("Update", Culture);
			}
		}
		public static string UpdateStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Update", Singleton.Culture);
			}
		}
    /// <summary>
    /// The getter returns localized wording for the key Url. It builds, checks and opens no
    /// address.
    /// </summary>
    public string Url {
			get
			{
				return ResourceManager?.GetString("Url", Culture);
			}
		}
		public static string UrlStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Url", Singleton.Culture);
			}
		}
    public string UserSelection {
			get
			{
				return ResourceManager?.GetString("UserSelection", Culture);
			}
		}
		public static string UserSelectionStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("UserSelection", Singleton.Culture);
			}
		}
    public string Value {
			get
			{
				return ResourceManager?.GetString("Value", Culture);
			}
		}
		public static string ValueStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Value", Singleton.Culture);
			}
		}
    public string Variables {
			get
			{
				return ResourceManager?.GetString("Variables", Culture);
			}
		}
		public static string VariablesStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Variables", Singleton.Culture);
			}
		}
    public string ViewHistory {
			get
			{
				return ResourceManager?.GetString("ViewHistory", Culture);
			}
		}
		public static string ViewHistoryStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ViewHistory", Singleton.Culture);
			}
		}
    public string ViewPdf {
			get
			{
				return ResourceManager?.GetString("ViewPdf", Culture);
			}
		}
		public static string ViewPdfStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ViewPdf", Singleton.Culture);
			}
		}
    /// <summary>
    /// Position within the class has no effect, because lookups go by key. This entry follows
    /// ViewPdf rather than sitting in alphabetical order, and new entries can be placed anywhere.
    /// </summary>
    public string Statistics {
			get
			{
				return ResourceManager?.GetString("Statistics", Culture);
			}
		}
		public static string StatisticsStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Statistics", Singleton.Culture);
			}
		}
    /// <summary>
    /// Test is resolved like every other key. If the resource set has no entry named Test for the
    /// chosen culture or its fallbacks, callers receive null.
    /// </summary>
    public string Test {
			get
			{
				return ResourceManager?.GetString("Test", Culture);
			}
		}
		public static string TestStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Test", Singleton.Culture);
			}
		}
    public string VariableName {
			get
			{
				return ResourceManager?.GetString("VariableName", Culture);
			}
		}
		public static string VariableNameStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("VariableName", Singleton.Culture);
			}
		}
    /// <summary>
    /// AppointmentReminder returns text only. It schedules nothing and holds no reference to
    /// appointment data.
    /// </summary>
    public string AppointmentReminder {
			get
			{
				return ResourceManager?.GetString("AppointmentReminder", Culture);
			}
		}
		public static string AppointmentReminderStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("AppointmentReminder", Singleton.Culture);
			}
		}
    /// <summary>
    /// GlassesFromSubjective, GlassesAbbrev, ObjectiveAbbrev and SubjectiveAbbrev are unrelated
    /// lookups. Their shared vocabulary has no effect on how each one resolves.
    /// </summary>
    public string GlassesFromSubjective {
			get
			{
				return ResourceManager?.GetString("GlassesFromSubjective", Culture);
			}
		}
		public static string GlassesFromSubjectiveStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("GlassesFromSubjective", Singleton.Culture);
			}
		}
    /// <summary>
    /// Biweekly is a label. No interval or recurrence value is derived from it in this class.
    /// </summary>
    public string Biweekly {
			get
			{
				return ResourceManager?.GetString("Biweekly", Culture);
			}
		}
		public static string BiweeklyStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Biweekly", Singleton.Culture);
			}
		}
    public string GlassesAbbrev {
			get
			{
				return ResourceManager?.GetString("GlassesAbbrev", Culture);
			}
		}
		public static string GlassesAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("GlassesAbbrev", Singleton.Culture);
			}
		}
    public string ObjectiveAbbrev {
			get
			{
				return ResourceManager?.GetString("ObjectiveAbbrev", Culture);
			}
		}
		public static string ObjectiveAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ObjectiveAbbrev", Singleton.Culture);
			}
		}
    public string SubjectiveAbbrev {
			get
			{
				return ResourceManager?.GetString("SubjectiveAbbrev", Culture);
			}
		}
		public static string SubjectiveAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("SubjectiveAbbrev", Singleton.Culture);
			}
		}
    /// <summary>
    /// ForLower is a key like any other. The getter changes no casing, and the returned text is
    /// exactly what the resource holds.
    /// </summary>
    public string ForLower {
			get
			{
				return ResourceManager?.GetString("ForLower", Culture);
			}
		}
		public static string ForLowerStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ForLower", Singleton.Culture);
			}
		}
    /// <summary>
    /// BAbbrev and BFull, like the N, O, P and S pairs after them, make up two keys per letter,
    /// each with instance and static access. All of them resolve separately.
    /// </summary>
    public string BAbbrev {
			get
			{
				return ResourceManager?.GetString("BAbbrev", Culture);
			}
		}
		public static string BAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("BAbbrev", Singleton.Culture);
			}
		}
    public string BFull {
			get
			{
				return ResourceManager?.GetString("BFull", Culture);
			}
		}
		public static string BFullStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("BFull", Singleton.Culture);
			}
		}
    public string NAbbrev {
			get
			{
				return ResourceManager?.GetString("NAbbrev", Culture);
			}
		}
		public static string NAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("NAbbrev", Singleton.Culture);
			}
		}
    public string NFull {
			get
			{
				return ResourceManager?.GetString("NFull", Culture);
			}
		}
		public static string NFullStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("NFull", Singleton.Culture);
			}
		}
    public string OAbbrev {
			get
			{
				return ResourceManager?.GetString("OAbbrev", Culture);
			}
		}
		public static string OAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("OAbbrev", Singleton.Culture);
			}
		}
    public string OFull {
			get
			{
				return ResourceManager?.GetString("OFull", Culture);
			}
		}
		public static string OFullStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("OFull", Singleton.Culture);
			}
		}
    public string PAbbrev {
			get
			{
				return ResourceManager?.GetString("PAbbrev", Culture);
			}
		}
		public static string PAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("PAbbrev", Singleton.Culture);
			}
		}
    public string PFull {
			get
			{
				return ResourceManager?.GetString("PFull", Culture);
			}
		}
		public static string PFullStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("PFull", Singleton.Culture);
			}
		}
    public string SAbbrev {
			get
			{
				return ResourceManager?.GetString("SAbbrev", Culture);
			}
		}
		public static string SAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("SAbbrev", Singleton.Culture);
			}
		}
    public string SFull {
			get
			{
				return ResourceManager?.GetString("SFull", Culture);
			}
		}
		public static string SFullStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("SFull", Singleton.Culture);
			}
		}
    /// <summary>
    /// FemaleAbbrev and MaleAbbrev are separate entries. No mapping from any stored value to these
    /// texts happens in this class.
    /// </summary>
    public string FemaleAbbrev {
			get
			{
				return ResourceManager?.GetString("FemaleAbbrev", Culture);
			}
		}
		public static string FemaleAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("FemaleAbbrev", Singleton.Culture);
			}
		}
    public string MaleAbbrev {
			get
			{
				return ResourceManager?.GetString("MaleAbbrev", Culture);
			}
		}
		public static string MaleAbbrevStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("MaleAbbrev", Singleton.Culture);
			}
		}
    /// <summary>
    /// SpecialColor returns a string, not a colour value. Nothing here parses or converts it.
    /// </summary>
    public string SpecialColor {
			get
			{
				return ResourceManager?.GetString("SpecialColor", Culture);
			}
		}
		public static string SpecialColorStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("SpecialColor", Singleton.Culture);
			}
		}
    public string DeletedByUser {
			get
			{
				return ResourceManager?.GetString("DeletedByUser", Culture);
			}
		}
		public static string DeletedByUserStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("DeletedByUser", Singleton.Culture);
			}
		}
    /// <summary>
    /// PdfDisplayError and PdfDisplayErrorMessage are two independent keys. The getter raises no
    /// error and shows nothing by itself.
    /// </summary>
    public string PdfDisplayError {
			get
			{
				return ResourceManager?.GetString("PdfDisplayError", Culture);
			}
		}
		public static string PdfDisplayErrorStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("PdfDisplayError", Singleton.Culture);
			}
		}
    public string PdfDisplayErrorMessage {
			get
			{
				return ResourceManager?.GetString("PdfDisplayErrorMessage", Culture);
			}
		}
		public static string PdfDisplayErrorMessageStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("PdfDisplayErrorMessage", Singleton.Culture);
			}
		}
    /// <summary>
    /// ReallyReopenInvoice and its Message variant only supply wording. The getter changes no
    /// invoice state.
    /// </summary>
    public string ReallyReopenInvoice {
			get
			{
				return ResourceManager?.GetString("ReallyReopenInvoice", Culture);
			}
		}
		public static string ReallyReopenInvoiceStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ReallyReopenInvoice", Singleton.Culture);
			}
		}
    public string ReallyReopenInvoiceMessage {
			get
			{
				return ResourceManager?.GetString("ReallyReopenInvoiceMessage", Culture);
			}
		}
		public static string ReallyReopenInvoiceMessageStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ReallyReopenInvoiceMessage", Singleton.Culture);
			}
		}
    public string ReportCategories {
			get
			{
				return ResourceManager?.GetString("ReportCategories", Culture);
			}
		}
		public static string ReportCategoriesStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ReportCategories", Singleton.Culture);
			}
		}
    /// <summary>
    /// AccountingSettings and DefaultAccountingSetting are distinct keys with separate entries.
    /// Neither one reads or applies any setting.
    /// </summary>
    public string AccountingSettings {
			get
			{
				return ResourceManager?.GetString("AccountingSettings", Culture);
			}
		}
		public static string AccountingSettingsStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("AccountingSettings", Singleton.Culture);
			}
		}
    /// <summary>
    /// This is text only. No length is taken over, computed or stored by reading this property.
    /// </summary>
    public string TakeOverInvoiceLength {
			get
			{
				return ResourceManager?.GetString("TakeOverInvoiceLength", Culture);
			}
		}
		public static string TakeOverInvoiceLengthStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("TakeOverInvoiceLength", Singleton.Culture);
			}
		}
    /// <summary>
    /// This key has only a Message form here and no short companion entry. It is still resolved the
    /// same way as every other key.
    /// </summary>
    public string ReallyLogOutMessage {
			get
			{
				return ResourceManager?.GetString("ReallyLogOutMessage", Culture);
			}
		}
		public static string ReallyLogOutMessageStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("ReallyLogOutMessage", Singleton.Culture);
			}
		}
    /// <summary>
    /// LengthInDays is separate from Length above. Both are plain labels, and neither one carries
    /// or converts a number.
    /// </summary>
    public string LengthInDays {
			get
			{
				return ResourceManager?.GetString("LengthInDays", Culture);
			}
		}
		public static string LengthInDaysStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("LengthInDays", Singleton.Culture);
			}
		}
    /// <summary>
    /// Only the wording for this key is returned. No default chapter is selected or stored by
    /// reading it, and the same holds for DefaultIcd10Chapter below.
    /// </summary>
    public string DefaultTiChapter {
			get
			{
				return ResourceManager?.GetString("DefaultTiChapter", Culture);
			}
		}
		public static string DefaultTiChapterStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("DefaultTiChapter", Singleton.Culture);
			}
		}
    public string DefaultIcd10Chapter {
			get
			{
				return ResourceManager?.GetString("DefaultIcd10Chapter", Culture);
			}
		}
		public static string DefaultIcd10ChapterStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("DefaultIcd10Chapter", Singleton.Culture);
			}
		}
    public string DefaultAccountingSetting {
			get
			{
				return ResourceManager?.GetString("DefaultAccountingSetting", Culture);
			}
		}
		public static string DefaultAccountingSettingStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("DefaultAccountingSetting", Singleton.Culture);
			}
		}
    /// <summary>
    /// Within this class, the simple name Language refers to this property, not to the enclosing
    /// namespace Belvinix.Common.Language. Code inside Strings must use the fully qualified name to
    /// reach that namespace.
    /// </summary>
    public string Language {
			get
			{
				return ResourceManager?.GetString("Language", Culture);
			}
		}
		public static string LanguageStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("Language", Singleton.Culture);
			}
		}
    /// <summary>
    /// SettingFor is returned exactly as stored. If its text expects something appended or
    /// inserted, the caller must add it.
    /// </summary>
    public string SettingFor {
			get
			{
				return ResourceManager?.GetString("SettingFor", Culture);
			}
		}
		public static string SettingForStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("SettingFor", Singleton.Culture);
			}
		}
    /// <summary>
    /// As with every entry here, reading this on an instance whose ResourceManager is null gives
    /// null. Its static twin below also requires Singleton to be assigned.
    /// </summary>
    public string NewPatientWarning {
			get
			{
				return ResourceManager?.GetString("NewPatientWarning", Culture);
			}
		}
		public static string NewPatientWarningStatic {
			get
			{
				return Singleton.ResourceManager?.GetString("NewPatientWarning", Singleton.Culture);
			}
		}
	}
}
