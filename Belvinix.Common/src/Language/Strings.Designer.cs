namespace Belvinix.Common.Language {
    
    
    /// <summary>
    ///   Provides access to localized strings.
    /// </summary>
    public partial class Strings : global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        ///   Looks up a localized string similar to Saturday.
        /// </summary>
        public string Saturday {
            get {
                return ResourceManager?.GetString("Saturday", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saturday.
        /// </summary>
        public static string SaturdayStatic {
            get {
                return Singleton.ResourceManager?.GetString("Saturday", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public string Save {
            get {
                return ResourceManager?.GetString("Save", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string SaveStatic {
            get {
                return Singleton.ResourceManager?.GetString("Save", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save and continue.
        /// </summary>
        public string SaveAndContinue {
            get {
                return ResourceManager?.GetString("SaveAndContinue", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save and continue.
        /// </summary>
        public static string SaveAndContinueStatic {
            get {
                return Singleton.ResourceManager?.GetString("SaveAndContinue", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SC.
        /// </summary>
        public string SC {
            get {
                return ResourceManager?.GetString("SC", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SC.
        /// </summary>
        public static string SCStatic {
            get {
                return Singleton.ResourceManager?.GetString("SC", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search.
        /// </summary>
        public string Search {
            get {
                return ResourceManager?.GetString("Search", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search.
        /// </summary>
        public static string SearchStatic {
            get {
                return Singleton.ResourceManager?.GetString("Search", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search appointment.
        /// </summary>
        public string SearchAppointment {
            get {
                return ResourceManager?.GetString("SearchAppointment", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search appointment.
        /// </summary>
        public static string SearchAppointmentStatic {
            get {
                return Singleton.ResourceManager?.GetString("SearchAppointment", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Searching for card informations....
        /// </summary>
        public string SearchingForCardInformations {
            get {
                return ResourceManager?.GetString("SearchingForCardInformations", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Searching for card informations....
        /// </summary>
        public static string SearchingForCardInformationsStatic {
            get {
                return Singleton.ResourceManager?.GetString("SearchingForCardInformations", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second first name.
        /// </summary>
        public string SecondFirstName {
            get {
                return ResourceManager?.GetString("SecondFirstName", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second first name.
        /// </summary>
        public static string SecondFirstNameStatic {
            get {
                return Singleton.ResourceManager?.GetString("SecondFirstName", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second last name.
        /// </summary>
        public string SecondLastName {
            get {
                return ResourceManager?.GetString("SecondLastName", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second last name.
        /// </summary>
        public static string SecondLastNameStatic {
            get {
                return Singleton.ResourceManager?.GetString("SecondLastName", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        public string Select {
            get {
                return ResourceManager?.GetString("Select", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        public static string SelectStatic {
            get {
                return Singleton.ResourceManager?.GetString("Select", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select file.
        /// </summary>
        public string SelectFile {
            get {
                return ResourceManager?.GetString("SelectFile", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select file.
        /// </summary>
        public static string SelectFileStatic {
            get {
                return Singleton.ResourceManager?.GetString("SelectFile", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select something.
        /// </summary>
        public string SelectSomething {
            get {
                return ResourceManager?.GetString("SelectSomething", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select something.
        /// </summary>
        public static string SelectSomethingStatic {
            get {
                return Singleton.ResourceManager?.GetString("SelectSomething", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensitive remarks.
        /// </summary>
        public string SensitiveRemarks {
            get {
                return ResourceManager?.GetString("SensitiveRemarks", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensitive remarks.
        /// </summary>
        public static string SensitiveRemarksStatic {
            get {
                return Singleton.ResourceManager?.GetString("SensitiveRemarks", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sent.
        /// </summary>
        public string Sent {
            get {
                return ResourceManager?.GetString("Sent", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sent.
        /// </summary>
        public static string SentStatic {
            get {
                return Singleton.ResourceManager?.GetString("Sent", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sent date.
        /// </summary>
        public string SentDate {
            get {
                return ResourceManager?.GetString("SentDate", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sent date.
        /// </summary>
        public static string SentDateStatic {
            get {
                return Singleton.ResourceManager?.GetString("SentDate", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sent invoices.
        /// </summary>
        public string SentInvoices {
            get {
                return ResourceManager?.GetString("SentInvoices", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sent invoices.
        /// </summary>
        public static string SentInvoicesStatic {
            get {
                return Singleton.ResourceManager?.GetString("SentInvoices", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service provider.
        /// </summary>
        public string ServiceProvider {
            get {
                return ResourceManager?.GetString("ServiceProvider", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service provider.
        /// </summary>
        public static string ServiceProviderStatic {
            get {
                return Singleton.ResourceManager?.GetString("ServiceProvider", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SP.
        /// </summary>
        public string ServiceProviderAbbrev {
            get {
                return ResourceManager?.GetString("ServiceProviderAbbrev", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SP.
        /// </summary>
        public static string ServiceProviderAbbrevStatic {
            get {
                return Singleton.ResourceManager?.GetString("ServiceProviderAbbrev", Singleton.Culture);
            }
        }
        
        public string Services {
            get {
                return ResourceManager?.GetString("Services", Culture);
            }
        }
        
        public static string ServicesStatic {
            get {
                return Singleton.ResourceManager?.GetString("Services", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Session.
        /// </summary>
        public string Session {
            get {
                return ResourceManager?.GetString("Session", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Session.
        /// </summary>
        public static string SessionStatic {
            get {
                return Singleton.ResourceManager?.GetString("Session", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SN.
        /// </summary>
        public string SessionAbbrev {
            get {
                return ResourceManager?.GetString("SessionAbbrev", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SN.
        /// </summary>
        public static string SessionAbbrevStatic {
            get {
                return Singleton.ResourceManager?.GetString("SessionAbbrev", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        public string Settings {
            get {
                return ResourceManager?.GetString("Settings", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        public static string SettingsStatic {
            get {
                return Singleton.ResourceManager?.GetString("Settings", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shortcuts.
        /// </summary>
        public string Shortcuts {
            get {
                return ResourceManager?.GetString("Shortcuts", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shortcuts.
        /// </summary>
        public static string ShortcutsStatic {
            get {
                return Singleton.ResourceManager?.GetString("Shortcuts", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Side.
        /// </summary>
        public string Side {
            get {
                return ResourceManager?.GetString("Side", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Side.
        /// </summary>
        public static string SideStatic {
            get {
                return Singleton.ResourceManager?.GetString("Side", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SP for new position.
        /// </summary>
        public string SPForNewPosition {
            get {
                return ResourceManager?.GetString("SPForNewPosition", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SP for new position.
        /// </summary>
        public static string SPForNewPositionStatic {
            get {
                return Singleton.ResourceManager?.GetString("SPForNewPosition", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staff.
        /// </summary>
        public string Staff {
            get {
                return ResourceManager?.GetString("Staff", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staff.
        /// </summary>
        public static string StaffStatic {
            get {
                return Singleton.ResourceManager?.GetString("Staff", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staff member.
        /// </summary>
        public string StaffMember {
            get {
                return ResourceManager?.GetString("StaffMember", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staff member.
        /// </summary>
        public static string StaffMemberStatic {
            get {
                return Singleton.ResourceManager?.GetString("StaffMember", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staff members.
        /// </summary>
        public string StaffMembers {
            get {
                return ResourceManager?.GetString("StaffMembers", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staff members.
        /// </summary>
        public static string StaffMembersStatic {
            get {
                return Singleton.ResourceManager?.GetString("StaffMembers", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard dose.
        /// </summary>
        public string StandardDose {
            get {
                return ResourceManager?.GetString("StandardDose", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard dose.
        /// </summary>
        public static string StandardDoseStatic {
            get {
                return Singleton.ResourceManager?.GetString("StandardDose", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public string Start {
            get {
                return ResourceManager?.GetString("Start", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public static string StartStatic {
            get {
                return Singleton.ResourceManager?.GetString("Start", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public string StartTime {
            get {
                return ResourceManager?.GetString("StartTime", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public static string StartTimeStatic {
            get {
                return Singleton.ResourceManager?.GetString("StartTime", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public string Status {
            get {
                return ResourceManager?.GetString("Status", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string StatusStatic {
            get {
                return Singleton.ResourceManager?.GetString("Status", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Street.
        /// </summary>
        public string Street1 {
            get {
                return ResourceManager?.GetString("Street1", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Street.
        /// </summary>
        public static string Street1Static {
            get {
                return Singleton.ResourceManager?.GetString("Street1", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Street 2.
        /// </summary>
        public string Street2 {
            get {
                return ResourceManager?.GetString("Street2", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Street 2.
        /// </summary>
        public static string Street2Static {
            get {
                return Singleton.ResourceManager?.GetString("Street2", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subjective refraction.
        /// </summary>
        public string SubjectiveRefraction {
            get {
                return ResourceManager?.GetString("SubjectiveRefraction", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subjective refraction.
        /// </summary>
        public static string SubjectiveRefractionStatic {
            get {
                return Singleton.ResourceManager?.GetString("SubjectiveRefraction", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visual {0} from {1}.
        /// </summary>
        public string SubjectiveRefractionXOfY {
            get {
                return ResourceManager?.GetString("SubjectiveRefractionXOfY", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visual {0} from {1}.
        /// </summary>
        public static string SubjectiveRefractionXOfYStatic {
            get {
                return Singleton.ResourceManager?.GetString("SubjectiveRefractionXOfY", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Submit error.
        /// </summary>
        public string SubmitError {
            get {
                return ResourceManager?.GetString("SubmitError", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Submit error.
        /// </summary>
        public static string SubmitErrorStatic {
            get {
                return Singleton.ResourceManager?.GetString("SubmitError", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ONLY IN FOLLOW-UP CASES.
        /// </summary>
        public string SubsequentOnly {
            get {
                return ResourceManager?.GetString("SubsequentOnly", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ONLY IN FOLLOW-UP CASES.
        /// </summary>
        public static string SubsequentOnlyStatic {
            get {
                return Singleton.ResourceManager?.GetString("SubsequentOnly", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Succor.
        /// </summary>
        public string Succor {
            get {
                return ResourceManager?.GetString("Succor", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Succor.
        /// </summary>
        public static string SuccorStatic {
            get {
                return Singleton.ResourceManager?.GetString("Succor", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sunday.
        /// </summary>
        public string Sunday {
            get {
                return ResourceManager?.GetString("Sunday", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sunday.
        /// </summary>
        public static string SundayStatic {
            get {
                return Singleton.ResourceManager?.GetString("Sunday", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tarmed service.
        /// </summary>
        public string TarmedService {
            get {
                return ResourceManager?.GetString("TarmedService", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tarmed service.
        /// </summary>
        public static string TarmedServiceStatic {
            get {
                return Singleton.ResourceManager?.GetString("TarmedService", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Text.
        /// </summary>
        public string Text {
            get {
                return ResourceManager?.GetString("Text", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Text.
        /// </summary>
        public static string TextStatic {
            get {
                return Singleton.ResourceManager?.GetString("Text", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text is empty.
        /// </summary>
        public string TextEmpty {
            get {
                return ResourceManager?.GetString("TextEmpty", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text is empty.
        /// </summary>
        public static string TextEmptyStatic {
            get {
                return Singleton.ResourceManager?.GetString("TextEmpty", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thursday.
        /// </summary>
        public string Thursday {
            get {
                return ResourceManager?.GetString("Thursday", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thursday.
        /// </summary>
        public static string ThursdayStatic {
            get {
                return Singleton.ResourceManager?.GetString("Thursday", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tick reminder warning.
        /// </summary>
        public string TickReminderWarning {
            get {
                return ResourceManager?.GetString("TickReminderWarning", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tick reminder warning.
        /// </summary>
        public static string TickReminderWarningStatic {
            get {
                return Singleton.ResourceManager?.GetString("TickReminderWarning", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are warnings. Do you really want to tick this reminder?.
        /// </summary>
        public string TickReminderWarningMessage {
            get {
                return ResourceManager?.GetString("TickReminderWarningMessage", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are warnings. Do you really want to tick this reminder?.
        /// </summary>
        public static string TickReminderWarningMessageStatic {
            get {
                return Singleton.ResourceManager?.GetString("TickReminderWarningMessage", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tick todo warning.
        /// </summary>
        public string TickTodoWarning {
            get {
                return ResourceManager?.GetString("TickTodoWarning", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tick todo warning.
        /// </summary>
        public static string TickTodoWarningStatic {
            get {
                return Singleton.ResourceManager?.GetString("TickTodoWarning", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are warnings. Do you really want to tick this todo?.
        /// </summary>
        public string TickTodoWarningMessage {
            get {
                return ResourceManager?.GetString("TickTodoWarningMessage", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are warnings. Do you really want to tick this todo?.
        /// </summary>
        public static string TickTodoWarningMessageStatic {
            get {
                return Singleton.ResourceManager?.GetString("TickTodoWarningMessage", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tiers garant.
        /// </summary>
        public string TiersGarant {
            get {
                return ResourceManager?.GetString("TiersGarant", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tiers garant.
        /// </summary>
        public static string TiersGarantStatic {
            get {
                return Singleton.ResourceManager?.GetString("TiersGarant", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tiers payant.
        /// </summary>
        public string TiersPayant {
            get {
                return ResourceManager?.GetString("TiersPayant", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tiers payant.
        /// </summary>
        public static string TiersPayantStatic {
            get {
                return Singleton.ResourceManager?.GetString("TiersPayant", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tiers payant + copy.
        /// </summary>
        public string TiersPayantPlusCopy {
            get {
                return ResourceManager?.GetString("TiersPayantPlusCopy", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tiers payant + copy.
        /// </summary>
        public static string TiersPayantPlusCopyStatic {
            get {
                return Singleton.ResourceManager?.GetString("TiersPayantPlusCopy", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From.
        /// </summary>
        public string TimeFrom {
            get {
                return ResourceManager?.GetString("TimeFrom", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From.
        /// </summary>
        public static string TimeFromStatic {
            get {
                return Singleton.ResourceManager?.GetString("TimeFrom", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public string TimeTo {
            get {
                return ResourceManager?.GetString("TimeTo", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public static string TimeToStatic {
            get {
                return Singleton.ResourceManager?.GetString("TimeTo", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public string Title {
            get {
                return ResourceManager?.GetString("Title", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public static string TitleStatic {
            get {
                return Singleton.ResourceManager?.GetString("Title", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title is empty.
        /// </summary>
        public string TitleEmpty {
            get {
                return ResourceManager?.GetString("TitleEmpty", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title is empty.
        /// </summary>
        public static string TitleEmptyStatic {
            get {
                return Singleton.ResourceManager?.GetString("TitleEmpty", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public string To {
            get {
                return ResourceManager?.GetString("To", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public static string ToStatic {
            get {
                return Singleton.ResourceManager?.GetString("To", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        public string Today {
            get {
                return ResourceManager?.GetString("Today", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        public static string TodayStatic {
            get {
                return Singleton.ResourceManager?.GetString("Today", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todo.
        /// </summary>
        public string Todo {
            get {
                return ResourceManager?.GetString("Todo", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todo.
        /// </summary>
        public static string TodoStatic {
            get {
                return Singleton.ResourceManager?.GetString("Todo", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter insurance.
        /// </summary>
        public string TodoEnterInsurance {
            get {
                return ResourceManager?.GetString("TodoEnterInsurance", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter insurance.
        /// </summary>
        public static string TodoEnterInsuranceStatic {
            get {
                return Singleton.ResourceManager?.GetString("TodoEnterInsurance", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todos.
        /// </summary>
        public string Todos {
            get {
                return ResourceManager?.GetString("Todos", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todos.
        /// </summary>
        public static string TodosStatic {
            get {
                return Singleton.ResourceManager?.GetString("Todos", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todos and reminders.
        /// </summary>
        public string TodosAndReminders {
            get {
                return ResourceManager?.GetString("TodosAndReminders", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todos and reminders.
        /// </summary>
        public static string TodosAndRemindersStatic {
            get {
                return Singleton.ResourceManager?.GetString("TodosAndReminders", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todos by.
        /// </summary>
        public string TodosBy {
            get {
                return ResourceManager?.GetString("TodosBy", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todos by.
        /// </summary>
        public static string TodosByStatic {
            get {
                return Singleton.ResourceManager?.GetString("TodosBy", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todos for.
        /// </summary>
        public string TodosFor {
            get {
                return ResourceManager?.GetString("TodosFor", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todos for.
        /// </summary>
        public static string TodosForStatic {
            get {
                return Singleton.ResourceManager?.GetString("TodosFor", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todo template from.
        /// </summary>
        public string TodoTemplateFrom {
            get {
                return ResourceManager?.GetString("TodoTemplateFrom", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todo template from.
        /// </summary>
        public static string TodoTemplateFromStatic {
            get {
                return Singleton.ResourceManager?.GetString("TodoTemplateFrom", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FAB im Detail ausfüllen.
        /// </summary>
        public string ToInsuranceDetail {
            get {
                return ResourceManager?.GetString("ToInsuranceDetail", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FAB im Detail ausfüllen.
        /// </summary>
        public static string ToInsuranceDetailStatic {
            get {
                return Singleton.ResourceManager?.GetString("ToInsuranceDetail", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Token.
        /// </summary>
        public string Token {
            get {
                return ResourceManager?.GetString("Token", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Token.
        /// </summary>
        public static string TokenStatic {
            get {
                return Singleton.ResourceManager?.GetString("Token", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tuesday.
        /// </summary>
        public string Tuesday {
            get {
                return ResourceManager?.GetString("Tuesday", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tuesday.
        /// </summary>
        public static string TuesdayStatic {
            get {
                return Singleton.ResourceManager?.GetString("Tuesday", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public string Type {
            get {
                return ResourceManager?.GetString("Type", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string TypeStatic {
            get {
                return Singleton.ResourceManager?.GetString("Type", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the insurance type.
        /// </summary>
        public string TypInsuranceDetail {
            get {
                return ResourceManager?.GetString("TypInsuranceDetail", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the insurance type.
        /// </summary>
        public static string TypInsuranceDetailStatic {
            get {
                return Singleton.ResourceManager?.GetString("TypInsuranceDetail", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        public string Undefined {
            get {
                return ResourceManager?.GetString("Undefined", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        public static string UndefinedStatic {
            get {
                return Singleton.ResourceManager?.GetString("Undefined", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public string Unknown {
            get {
                return ResourceManager?.GetString("Unknown", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string UnknownStatic {
            get {
                return Singleton.ResourceManager?.GetString("Unknown", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unmarried.
        /// </summary>
        public string Unmarried {
            get {
                return ResourceManager?.GetString("Unmarried", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unmarried.
        /// </summary>
        public static string UnmarriedStatic {
            get {
                return Singleton.ResourceManager?.GetString("Unmarried", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upcoming appointments.
        /// </summary>
        public string UpcomingAppointments {
            get {
                return ResourceManager?.GetString("UpcomingAppointments", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upcoming appointments.
        /// </summary>
        public static string UpcomingAppointmentsStatic {
            get {
                return Singleton.ResourceManager?.GetString("UpcomingAppointments", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update time.
        /// </summary>
        public string UpdateTime {
            get {
                return ResourceManager?.GetString("UpdateTime", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update time.
        /// </summary>
        public static string UpdateTimeStatic {
            get {
                return Singleton.ResourceManager?.GetString("UpdateTime", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User.
        /// </summary>
        public string User {
            get {
                return ResourceManager?.GetString("User", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User.
        /// </summary>
        public static string UserStatic {
            get {
                return Singleton.ResourceManager?.GetString("User", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User admin create warning.
        /// </summary>
        public string UserAdminCreateWarning {
            get {
                return ResourceManager?.GetString("UserAdminCreateWarning", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User admin create warning.
        /// </summary>
        public static string UserAdminCreateWarningStatic {
            get {
                return Singleton.ResourceManager?.GetString("UserAdminCreateWarning", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This will create an admin user any admin user can access any data within the system. System will restart if confirmed.
        ///Proceed?.
        /// </summary>
        public string UserAdminCreateWarningMessage {
            get {
                return ResourceManager?.GetString("UserAdminCreateWarningMessage", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This will create an admin user any admin user can access any data within the system. System will restart if confirmed.
        ///Proceed?.
        /// </summary>
        public static string UserAdminCreateWarningMessageStatic {
            get {
                return Singleton.ResourceManager?.GetString("UserAdminCreateWarningMessage", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User admin overwrite warning.
        /// </summary>
        public string UserAdminOverwriteWarning {
            get {
                return ResourceManager?.GetString("UserAdminOverwriteWarning", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User admin overwrite warning.
        /// </summary>
        public static string UserAdminOverwriteWarningStatic {
            get {
                return Singleton.ResourceManager?.GetString("UserAdminOverwriteWarning", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This will overwrite the user: {0} . Proceed?.
        /// </summary>
        public string UserAdminOverwriteWarningMessage {
            get {
                return ResourceManager?.GetString("UserAdminOverwriteWarningMessage", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This will overwrite the user: {0} . Proceed?.
        /// </summary>
        public static string UserAdminOverwriteWarningMessageStatic {
            get {
                return Singleton.ResourceManager?.GetString("UserAdminOverwriteWarningMessage", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User data.
        /// </summary>
        public string UserData {
            get {
                return ResourceManager?.GetString("UserData", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User data.
        /// </summary>
        public static string UserDataStatic {
            get {
                return Singleton.ResourceManager?.GetString("UserData", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only users.
        /// </summary>
        public string UserOnly {
            get {
                return ResourceManager?.GetString("UserOnly", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only users.
        /// </summary>
        public static string UserOnlyStatic {
            get {
                return Singleton.ResourceManager?.GetString("UserOnly", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Users.
        /// </summary>
        public string Users {
            get {
                return ResourceManager?.GetString("Users", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Users.
        /// </summary>
        public static string UsersStatic {
            get {
                return Singleton.ResourceManager?.GetString("Users", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Users and staff members.
        /// </summary>
        public string UsersAndStaffMembers {
            get {
                return ResourceManager?.GetString("UsersAndStaffMembers", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Users and staff members.
        /// </summary>
        public static string UsersAndStaffMembersStatic {
            get {
                return Singleton.ResourceManager?.GetString("UsersAndStaffMembers", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Using as billing address.
        /// </summary>
        public string UsingAsBillingAddress {
            get {
                return ResourceManager?.GetString("UsingAsBillingAddress", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Using as billing address.
        /// </summary>
        public static string UsingAsBillingAddressStatic {
            get {
                return Singleton.ResourceManager?.GetString("UsingAsBillingAddress", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Using this staff member as billing address.
        /// </summary>
        public string UsingAsBillingAddressToolTip {
            get {
                return ResourceManager?.GetString("UsingAsBillingAddressToolTip", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Using this staff member as billing address.
        /// </summary>
        public static string UsingAsBillingAddressToolTipStatic {
            get {
                return Singleton.ResourceManager?.GetString("UsingAsBillingAddressToolTip", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UVG.
        /// </summary>
        public string UVG {
            get {
                return ResourceManager?.GetString("UVG", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UVG.
        /// </summary>
        public static string UVGStatic {
            get {
                return Singleton.ResourceManager?.GetString("UVG", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vision.
        /// </summary>
        public string VA {
            get {
                return ResourceManager?.GetString("VA", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vision.
        /// </summary>
        public static string VAStatic {
            get {
                return Singleton.ResourceManager?.GetString("VA", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation.
        /// </summary>
        public string Validation {
            get {
                return ResourceManager?.GetString("Validation", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation.
        /// </summary>
        public static string ValidationStatic {
            get {
                return Singleton.ResourceManager?.GetString("Validation", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation error.
        /// </summary>
        public string ValidationErrorGeneric {
            get {
                return ResourceManager?.GetString("ValidationErrorGeneric", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation error.
        /// </summary>
        public static string ValidationErrorGenericStatic {
            get {
                return Singleton.ResourceManager?.GetString("ValidationErrorGeneric", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid from.
        /// </summary>
        public string ValidFrom {
            get {
                return ResourceManager?.GetString("ValidFrom", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid from.
        /// </summary>
        public static string ValidFromStatic {
            get {
                return Singleton.ResourceManager?.GetString("ValidFrom", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid to.
        /// </summary>
        public string ValidTo {
            get {
                return ResourceManager?.GetString("ValidTo", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid to.
        /// </summary>
        public static string ValidToStatic {
            get {
                return Singleton.ResourceManager?.GetString("ValidTo", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VVG.
        /// </summary>
        public string VVG {
            get {
                return ResourceManager?.GetString("VVG", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VVG.
        /// </summary>
        public static string VVGStatic {
            get {
                return Singleton.ResourceManager?.GetString("VVG", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warnings.
        /// </summary>
        public string Warnings {
            get {
                return ResourceManager?.GetString("Warnings", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warnings.
        /// </summary>
        public static string WarningsStatic {
            get {
                return Singleton.ResourceManager?.GetString("Warnings", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wednesday.
        /// </summary>
        public string Wednesday {
            get {
                return ResourceManager?.GetString("Wednesday", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wednesday.
        /// </summary>
        public static string WednesdayStatic {
            get {
                return Singleton.ResourceManager?.GetString("Wednesday", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekly.
        /// </summary>
        public string Weekly {
            get {
                return ResourceManager?.GetString("Weekly", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekly.
        /// </summary>
        public static string WeeklyStatic {
            get {
                return Singleton.ResourceManager?.GetString("Weekly", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weeks.
        /// </summary>
        public string Weeks {
            get {
                return ResourceManager?.GetString("Weeks", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weeks.
        /// </summary>
        public static string WeeksStatic {
            get {
                return Singleton.ResourceManager?.GetString("Weeks", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to s.
        /// </summary>
        public string WeeksOrWeeks {
            get {
                return ResourceManager?.GetString("WeeksOrWeeks", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to s.
        /// </summary>
        public static string WeeksOrWeeksStatic {
            get {
                return Singleton.ResourceManager?.GetString("WeeksOrWeeks", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WELCOME.
        /// </summary>
        public string WelcomePage {
            get {
                return ResourceManager?.GetString("WelcomePage", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WELCOME.
        /// </summary>
        public static string WelcomePageStatic {
            get {
                return Singleton.ResourceManager?.GetString("WelcomePage", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Widowed.
        /// </summary>
        public string Widowed {
            get {
                return ResourceManager?.GetString("Widowed", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Widowed.
        /// </summary>
        public static string WidowedStatic {
            get {
                return Singleton.ResourceManager?.GetString("Widowed", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Will be sent.
        /// </summary>
        public string WillBeSent {
            get {
                return ResourceManager?.GetString("WillBeSent", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Will be sent.
        /// </summary>
        public static string WillBeSentStatic {
            get {
                return Singleton.ResourceManager?.GetString("WillBeSent", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Writable.
        /// </summary>
        public string Writable {
            get {
                return ResourceManager?.GetString("Writable", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Writable.
        /// </summary>
        public static string WritableStatic {
            get {
                return Singleton.ResourceManager?.GetString("Writable", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to y.
        /// </summary>
        public string YearAbbrev {
            get {
                return ResourceManager?.GetString("YearAbbrev", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to y.
        /// </summary>
        public static string YearAbbrevStatic {
            get {
                return Singleton.ResourceManager?.GetString("YearAbbrev", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Years.
        /// </summary>
        public string Years {
            get {
                return ResourceManager?.GetString("Years", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Years.
        /// </summary>
        public static string YearsStatic {
            get {
                return Singleton.ResourceManager?.GetString("Years", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to s.
        /// </summary>
        public string YearsOrYears {
            get {
                return ResourceManager?.GetString("YearsOrYears", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to s.
        /// </summary>
        public static string YearsOrYearsStatic {
            get {
                return Singleton.ResourceManager?.GetString("YearsOrYears", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public string Yes {
            get {
                return ResourceManager?.GetString("Yes", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string YesStatic {
            get {
                return Singleton.ResourceManager?.GetString("Yes", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zip.
        /// </summary>
        public string Zip {
            get {
                return ResourceManager?.GetString("Zip", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zip.
        /// </summary>
        public static string ZipStatic {
            get {
                return Singleton.ResourceManager?.GetString("Zip", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zip file.
        /// </summary>
        public string ZipFile {
            get {
                return ResourceManager?.GetString("ZipFile", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zip file.
        /// </summary>
        public static string ZipFileStatic {
            get {
                return Singleton.ResourceManager?.GetString("ZipFile", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zip folder.
        /// </summary>
        public string ZipFolder {
            get {
                return ResourceManager?.GetString("ZipFolder", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zip folder.
        /// </summary>
        public static string ZipFolderStatic {
            get {
                return Singleton.ResourceManager?.GetString("ZipFolder", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ZSR number.
        /// </summary>
        public string ZsrNumber {
            get {
                return ResourceManager?.GetString("ZsrNumber", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ZSR number.
        /// </summary>
        public static string ZsrNumberStatic {
            get {
                return Singleton.ResourceManager?.GetString("ZsrNumber", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No biller selected.
        /// </summary>
        public string NoBillerSelected {
            get {
                return ResourceManager?.GetString("NoBillerSelected", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No biller selected.
        /// </summary>
        public static string NoBillerSelectedStatic {
            get {
                return Singleton.ResourceManager?.GetString("NoBillerSelected", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Favourites.
        /// </summary>
        public string AgendaTextFavourites {
            get {
                return ResourceManager?.GetString("AgendaTextFavourites", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Favourites.
        /// </summary>
        public static string AgendaTextFavouritesStatic {
            get {
                return Singleton.ResourceManager?.GetString("AgendaTextFavourites", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allergies.
        /// </summary>
        public string Allergies {
            get {
                return ResourceManager?.GetString("Allergies", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allergies.
        /// </summary>
        public static string AllergiesStatic {
            get {
                return Singleton.ResourceManager?.GetString("Allergies", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axis 1.
        /// </summary>
        public string Axis1 {
            get {
                return ResourceManager?.GetString("Axis1", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axis 1.
        /// </summary>
        public static string Axis1Static {
            get {
                return Singleton.ResourceManager?.GetString("Axis1", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axis 2.
        /// </summary>
        public string Axis2 {
            get {
                return ResourceManager?.GetString("Axis2", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axis 2.
        /// </summary>
        public static string Axis2Static {
            get {
                return Singleton.ResourceManager?.GetString("Axis2", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BL.
        /// </summary>
        public string BillerAbbrev {
            get {
                return ResourceManager?.GetString("BillerAbbrev", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BL.
        /// </summary>
        public static string BillerAbbrevStatic {
            get {
                return Singleton.ResourceManager?.GetString("BillerAbbrev", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Biller/Provider different + not doctor.
        /// </summary>
        public string BillerButNonDoctorProvider {
            get {
                return ResourceManager?.GetString("BillerButNonDoctorProvider", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Biller/Provider different + not doctor.
        /// </summary>
        public static string BillerButNonDoctorProviderStatic {
            get {
                return Singleton.ResourceManager?.GetString("BillerButNonDoctorProvider", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Biller is provider.
        /// </summary>
        public string BillerIsServiceProvider {
            get {
                return ResourceManager?.GetString("BillerIsServiceProvider", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Biller is provider.
        /// </summary>
        public static string BillerIsServiceProviderStatic {
            get {
                return Singleton.ResourceManager?.GetString("BillerIsServiceProvider", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Biller/provider different.
        /// </summary>
        public string BillerOtherDoctorProvider {
            get {
                return ResourceManager?.GetString("BillerOtherDoctorProvider", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Biller/provider different.
        /// </summary>
        public static string BillerOtherDoctorProviderStatic {
            get {
                return Singleton.ResourceManager?.GetString("BillerOtherDoctorProvider", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tarmed total.
        /// </summary>
        public string BillerTotal {
            get {
                return ResourceManager?.GetString("BillerTotal", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tarmed total.
        /// </summary>
        public static string BillerTotalStatic {
            get {
                return Singleton.ResourceManager?.GetString("BillerTotal", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing law.
        /// </summary>
        public string BillingLaw {
            get {
                return ResourceManager?.GetString("BillingLaw", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing law.
        /// </summary>
        public static string BillingLawStatic {
            get {
                return Singleton.ResourceManager?.GetString("BillingLaw", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing mode.
        /// </summary>
        public string BillingMode {
            get {
                return ResourceManager?.GetString("BillingMode", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing mode.
        /// </summary>
        public static string BillingModeStatic {
            get {
                return Singleton.ResourceManager?.GetString("BillingMode", Singleton.Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Both sides.
        /// </summary>
        public string BothSides {
            get {
                return ResourceManager?.GetString("BothSides", Culture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Both sides.
        /// </summary>
        public static string BothSidesStatic {
            get {
                return Singleton.ResourceManager?.GetString("BothSides", Singleton.Culture);
            }
        }
    }
}
