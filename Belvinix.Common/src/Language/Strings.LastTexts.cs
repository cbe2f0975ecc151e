/*
 * Returns localized texts as read-only string properties, each looking up one fixed resource key
 * whenever it is read. Every key is exposed by two members. One is an instance getter that uses
 * this object's ResourceManager and Culture. The other is a static getter with the suffix Static
 * that sends the same key through Singleton, its ResourceManager and its Culture. Nothing is
 * cached, so each read is a fresh lookup that uses whatever Culture is set at that moment. The
 * getters raise no change notification themselves, and they can be read in any order.
 */
using System.ComponentModel;

namespace Belvinix.Common.Language
{
    public partial class Strings : INotifyPropertyChanged
    {
        /// <summary>
        /// The null-conditional call returns null instead of throwing when ResourceManager is null,
        /// so code that shows this text must accept a null string. When ResourceManager is set, the
        /// result is whatever its GetString gives for the key "ZipAndCity" under this instance's
        /// Culture.
        /// </summary>
        public string ZipAndCity => ResourceManager?.GetString("ZipAndCity", Culture);
        /// <summary>
        /// Only ResourceManager is guarded here; Singleton itself is dereferenced directly. Reading
        /// any Static property while Singleton is null therefore throws a NullReferenceException,
        /// while a set Singleton with a null ResourceManager gives null. The lookup uses
        /// Singleton.Culture, so if another instance has a different Culture, ZipAndCity read on
        /// that instance and ZipAndCityStatic can return different texts for the same key.
        /// </summary>
        public static string ZipAndCityStatic => Singleton.ResourceManager?.GetString("ZipAndCity", Singleton.Culture);
        public string Allergy => ResourceManager?.GetString("Allergy", Culture);
        public static string AllergyStatic => Singleton.ResourceManager?.GetString("Allergy", Singleton.Culture);
        /// <summary>
        /// The key is a string literal rather than nameof, so renaming the property leaves the
        /// lookup untouched, and editing the literal changes which resource entry is fetched. Keep
        /// the literal identical in both members of a pair, as ConsAgoFormat and
        /// ConsAgoFormatStatic do, or the two forms will return different texts.
        /// </summary>
        public string ConsAgoFormat => ResourceManager?.GetString("ConsAgoFormat", Culture);
        public static string ConsAgoFormatStatic => Singleton.ResourceManager?.GetString("ConsAgoFormat", Singleton.Culture);
        public string WeekAbbrev => ResourceManager?.GetString("WeekAbbrev", Culture);
        public static string WeekAbbrevStatic => Singleton.ResourceManager?.GetString("WeekAbbrev", Singleton.Culture);
        /// <summary>
        /// A property name that is a plain word, such as Input, still reaches only its own key;
        /// member names in this class have to stay unique, and each key is written out in full on
        /// both lines of its pair.
        /// </summary>
        public string Input => ResourceManager?.GetString("Input", Culture);
        public static string InputStatic => Singleton.ResourceManager?.GetString("Input", Singleton.Culture);
        public string AutocompleteList => ResourceManager?.GetString("AutocompleteList", Culture);
        public static string AutocompleteListStatic => Singleton.ResourceManager?.GetString("AutocompleteList", Singleton.Culture);
        public string CurrentAutocomplete => ResourceManager?.GetString("CurrentAutocomplete", Culture);
        public static string CurrentAutocompleteStatic => Singleton.ResourceManager?.GetString("CurrentAutocomplete", Singleton.Culture);
        /// <summary>
        /// The getter only returns stored text and checks nothing itself, so the condition this
        /// entry names is not enforced anywhere in this class.
        /// </summary>
        public string NoWhitespacesInShortcut => ResourceManager?.GetString("NoWhitespacesInShortcut", Culture);
        public static string NoWhitespacesInShortcutStatic => Singleton.ResourceManager?.GetString("NoWhitespacesInShortcut", Singleton.Culture);
        /// <summary>
        /// ReallyDeleteAutocomplete and ReallyDeleteAutocompleteMessage share a prefix but are
        /// separate keys. A caller that shows a heading and its message makes two independent
        /// lookups, and renaming one resource entry does not affect the other.
        /// </summary>
        public string ReallyDeleteAutocomplete => ResourceManager?.GetString("ReallyDeleteAutocomplete", Culture);
        public static string ReallyDeleteAutocompleteStatic => Singleton.ResourceManager?.GetString("ReallyDeleteAutocomplete", Singleton.Culture);
        public string ReallyDeleteAutocompleteMessage => ResourceManager?.GetString("ReallyDeleteAutocompleteMessage", Culture);
        public static string ReallyDeleteAutocompleteMessageStatic => Singleton.ResourceManager?.GetString("ReallyDeleteAutocompleteMessage", Singleton.Culture);
        public string StaffAlreadyAdded => ResourceManager?.GetString("StaffAlreadyAdded", Culture);
        public static string StaffAlreadyAddedStatic => Singleton.ResourceManager?.GetString("StaffAlreadyAdded", Singleton.Culture);
        /// <summary>
        /// Like its neighbours, this getter returns the resource entry for its key. Nothing in this
        /// class reads, stores or compares any value entered by a user.
        /// </summary>
        public string StatisticsPassword => ResourceManager?.GetString("StatisticsPassword", Culture);
        public static string StatisticsPasswordStatic => Singleton.ResourceManager?.GetString("StatisticsPassword", Singleton.Culture);
        public string Change => ResourceManager?.GetString("Change", Culture);
        public static string ChangeStatic => Singleton.ResourceManager?.GetString("Change", Singleton.Culture);
        public string ChangePassword => ResourceManager?.GetString("ChangePassword", Culture);
        public static string ChangePasswordStatic => Singleton.ResourceManager?.GetString("ChangePassword", Singleton.Culture);
        public string ChangePasswordStatistics => ResourceManager?.GetString("ChangePasswordStatistics", Culture);
        public static string ChangePasswordStatisticsStatic => Singleton.ResourceManager?.GetString("ChangePasswordStatistics", Singleton.Culture);
        /// <summary>
        /// The texts in this password group are independent entries. Changing the Culture between
        /// two reads, such as OldPassword then NewPassword, gives texts from two different
        /// cultures.
        /// </summary>
        public string EmptyPasswordNotAllowed => ResourceManager?.GetString("EmptyPasswordNotAllowed", Culture);
        public static string EmptyPasswordNotAllowedStatic => Singleton.ResourceManager?.GetString("EmptyPasswordNotAllowed", Singleton.Culture);
        public string NewPassword => ResourceManager?.GetString("NewPassword", Culture);
        public static string NewPasswordStatic => Singleton.ResourceManager?.GetString("NewPassword", Singleton.Culture);
        public string OldPassword => ResourceManager?.GetString("OldPassword", Culture);
        public static string OldPasswordStatic => Singleton.ResourceManager?.GetString("OldPassword", Singleton.Culture);
        public string OldPasswordStatistics => ResourceManager?.GetString("OldPasswordStatistics", Culture);
        public static string OldPasswordStatisticsStatic => Singleton.ResourceManager?.GetString("OldPasswordStatistics", Singleton.Culture);
        public string OldPasswordWrong => ResourceManager?.GetString("OldPasswordWrong", Culture);
        public static string OldPasswordWrongStatic => Singleton.ResourceManager?.GetString("OldPasswordWrong", Singleton.Culture);
        /// <summary>
        /// A caller that stores the returned string keeps the text of the culture current at that
        /// read. To follow a later Culture change it must read the property again, because the
        /// getter holds no state.
        /// </summary>
        public string DidNotAppear => ResourceManager?.GetString("DidNotAppear", Culture);
        public static string DidNotAppearStatic => Singleton.ResourceManager?.GetString("DidNotAppear", Singleton.Culture);
        public string EmptyList => ResourceManager?.GetString("EmptyList", Culture);
        public static string EmptyListStatic => Singleton.ResourceManager?.GetString("EmptyList", Singleton.Culture);
        public string Advanced => ResourceManager?.GetString("Advanced", Culture);
        public static string AdvancedStatic => Singleton.ResourceManager?.GetString("Advanced", Singleton.Culture);
        public string HideGlasses => ResourceManager?.GetString("HideGlasses", Culture);
        public static string HideGlassesStatic => Singleton.ResourceManager?.GetString("HideGlasses", Singleton.Culture);
        public string HideKeratometries => ResourceManager?.GetString("HideKeratometries", Culture);
        public static string HideKeratometriesStatic => Singleton.ResourceManager?.GetString("HideKeratometries", Singleton.Culture);
        public string HideObjectiveRefractions => ResourceManager?.GetString("HideObjectiveRefractions", Culture);
        public static string HideObjectiveRefractionsStatic => Singleton.ResourceManager?.GetString("HideObjectiveRefractions", Singleton.Culture);
        public string HideSubjectiveRefractions => ResourceManager?.GetString("HideSubjectiveRefractions", Culture);
        public static string HideSubjectiveRefractionsStatic => Singleton.ResourceManager?.GetString("HideSubjectiveRefractions", Singleton.Culture);
        public string Simple => ResourceManager?.GetString("Simple", Culture);
        public static string SimpleStatic => Singleton.ResourceManager?.GetString("Simple", Singleton.Culture);
        public string More => ResourceManager?.GetString("More", Culture);
        public static string MoreStatic => Singleton.ResourceManager?.GetString("More", Singleton.Culture);
        /// <summary>
        /// The getter returns the raw resource text unchanged. Any placeholders the entry may
        /// contain are not filled in here, so formatting is left to the caller.
        /// </summary>
        public string SearchTextLengthMessage => ResourceManager?.GetString("SearchTextLengthMessage", Culture);
        public static string SearchTextLengthMessageStatic => Singleton.ResourceManager?.GetString("SearchTextLengthMessage", Singleton.Culture);
        public string OneResultPerPatient => ResourceManager?.GetString("OneResultPerPatient", Culture);
        public static string OneResultPerPatientStatic => Singleton.ResourceManager?.GetString("OneResultPerPatient", Singleton.Culture);
        public string RemoveAllInvoicePositions => ResourceManager?.GetString("RemoveAllInvoicePositions", Culture);
        public static string RemoveAllInvoicePositionsStatic => Singleton.ResourceManager?.GetString("RemoveAllInvoicePositions", Singleton.Culture);
        /// <summary>
        /// PdfNotDisplayable and PdfNotDisplayableMessage follow the same heading and message split
        /// as the other Message pairs. Each has its own Static twin with the same key, so this pair
        /// of texts takes four members in total.
        /// </summary>
        public string PdfNotDisplayable => ResourceManager?.GetString("PdfNotDisplayable", Culture);
        public static string PdfNotDisplayableStatic => Singleton.ResourceManager?.GetString("PdfNotDisplayable", Singleton.Culture);
        public string PdfNotDisplayableMessage => ResourceManager?.GetString("PdfNotDisplayableMessage", Culture);
        public static string PdfNotDisplayableMessageStatic => Singleton.ResourceManager?.GetString("PdfNotDisplayableMessage", Singleton.Culture);
        public string AddPrice => ResourceManager?.GetString("AddPrice", Culture);
        public static string AddPriceStatic => Singleton.ResourceManager?.GetString("AddPrice", Singleton.Culture);
        public string CustomServices => ResourceManager?.GetString("CustomServices", Culture);
        public static string CustomServicesStatic => Singleton.ResourceManager?.GetString("CustomServices", Singleton.Culture);
        public string Custom => ResourceManager?.GetString("Custom", Culture);
        public static string CustomStatic => Singleton.ResourceManager?.GetString("Custom", Singleton.Culture);
        /// <summary>
        /// Short keys such as Tarmed and Tariff are matched exactly as written, so a key that
        /// differs only in spelling or letter case from the resource entry produces a separate
        /// lookup.
        /// </summary>
        public string Tarmed => ResourceManager?.GetString("Tarmed", Culture);
        public static string TarmedStatic => Singleton.ResourceManager?.GetString("Tarmed", Singleton.Culture);
        public string Tariff => ResourceManager?.GetString("Tariff", Culture);
        public static string TariffStatic => Singleton.ResourceManager?.GetString("Tariff", Singleton.Culture);
        public string CustomService => ResourceManager?.GetString("CustomService", Culture);
        public static string CustomServiceStatic => Singleton.ResourceManager?.GetString("CustomService", Singleton.Culture);
        public string Positions => ResourceManager?.GetString("Positions", Culture);
        public static string PositionsStatic => Singleton.ResourceManager?.GetString("Positions", Singleton.Culture);
        public string OperationAgenda => ResourceManager?.GetString("OperationAgenda", Culture);
        public static string OperationAgendaStatic => Singleton.ResourceManager?.GetString("OperationAgenda", Singleton.Culture);
        public string Operation => ResourceManager?.GetString("Operation", Culture);
        public static string OperationStatic => Singleton.ResourceManager?.GetString("Operation", Singleton.Culture);
        public string OperationTarget => ResourceManager?.GetString("OperationTarget", Culture);
        public static string OperationTargetStatic => Singleton.ResourceManager?.GetString("OperationTarget", Singleton.Culture);
        public string Lens => ResourceManager?.GetString("Lens", Culture);
        public static string LensStatic => Singleton.ResourceManager?.GetString("Lens", Singleton.Culture);
        public string VisitType => ResourceManager?.GetString("VisitType", Culture);
        public static string VisitTypeStatic => Singleton.ResourceManager?.GetString("VisitType", Singleton.Culture);
        public string DominantEye => ResourceManager?.GetString("DominantEye", Culture);
        public static string DominantEyeStatic => Singleton.ResourceManager?.GetString("DominantEye", Singleton.Culture);
        /// <summary>
        /// A dialog that combines AppointmentNotFound with AppointmentNotFoundMessage needs both
        /// lookups to succeed. If ResourceManager is null, both return null together, because the
        /// same guard applies to each.
        /// </summary>
        public string AppointmentNotFound => ResourceManager?.GetString("AppointmentNotFound", Culture);
        public static string AppointmentNotFoundStatic => Singleton.ResourceManager?.GetString("AppointmentNotFound", Singleton.Culture);
        public string AppointmentNotFoundMessage => ResourceManager?.GetString("AppointmentNotFoundMessage", Culture);
        public static string AppointmentNotFoundMessageStatic => Singleton.ResourceManager?.GetString("AppointmentNotFoundMessage", Singleton.Culture);
        /// <summary>
        /// SiteToken, MachineName and the Psm texts are labels fetched by key like every other
        /// member here; the getters return only the resource text, not any configured value.
        /// </summary>
        public string SiteToken => ResourceManager?.GetString("SiteToken", Culture);
        public static string SiteTokenStatic => Singleton.ResourceManager?.GetString("SiteToken", Singleton.Culture);
        public string MachineName => ResourceManager?.GetString("MachineName", Culture);
        public static string MachineNameStatic => Singleton.ResourceManager?.GetString("MachineName", Singleton.Culture);
        public string ResetList => ResourceManager?.GetString("ResetList", Culture);
        public static string ResetListStatic => Singleton.ResourceManager?.GetString("ResetList", Singleton.Culture);
        public string PsmServer => ResourceManager?.GetString("PsmServer", Culture);
        public static string PsmServerStatic => Singleton.ResourceManager?.GetString("PsmServer", Singleton.Culture);
        public string PsmEnabled => ResourceManager?.GetString("PsmEnabled", Culture);
        public static string PsmEnabledStatic => Singleton.ResourceManager?.GetString("PsmEnabled", Singleton.Culture);
        public string PatientAppointmentMode => ResourceManager?.GetString("PatientAppointmentMode", Culture);
        public static string PatientAppointmentModeStatic => Singleton.ResourceManager?.GetString("PatientAppointmentMode", Singleton.Culture);
        public string Print => ResourceManager?.GetString("Print", Culture);
        public static string PrintStatic => Singleton.ResourceManager?.GetString("Print", Singleton.Culture);
        public string NotInsuredDomestically => ResourceManager?.GetString("NotInsuredDomestically", Culture);
        public static string NotInsuredDomesticallyStatic => Singleton.ResourceManager?.GetString("NotInsuredDomestically", Singleton.Culture);
        public string NoPatient => ResourceManager?.GetString("NoPatient", Culture);
        public static string NoPatientStatic => Singleton.ResourceManager?.GetString("NoPatient", Singleton.Culture);
        public string FromTodo => ResourceManager?.GetString("FromTodo", Culture);
        public static string FromTodoStatic => Singleton.ResourceManager?.GetString("FromTodo", Singleton.Culture);
        public string ShowDone => ResourceManager?.GetString("ShowDone", Culture);
        public static string ShowDoneStatic => Singleton.ResourceManager?.GetString("ShowDone", Singleton.Culture);
        public string CaseNumber => ResourceManager?.GetString("CaseNumber", Culture);
        public static string CaseNumberStatic => Singleton.ResourceManager?.GetString("CaseNumber", Singleton.Culture);
        /// <summary>
        /// The key literal matches the property name character for character, IsLegalRepresentitive
        /// in both. Correcting the spelling in only one place separates the property name from the
        /// key it reads, so the property and its resource entry must be changed together.
        /// </summary>
        public string IsLegalRepresentitive => ResourceManager?.GetString("IsLegalRepresentitive", Culture);
        public static string IsLegalRepresentitiveStatic => Singleton.ResourceManager?.GetString("IsLegalRepresentitive", Singleton.Culture);
        public string Speciality => ResourceManager?.GetString("Speciality", Culture);
        public static string SpecialityStatic => Singleton.ResourceManager?.GetString("Speciality", Singleton.Culture);
        public string VatNumber => ResourceManager?.GetString("VatNumber", Culture);
        public static string VatNumberStatic => Singleton.ResourceManager?.GetString("VatNumber", Singleton.Culture);
        public string Browse => ResourceManager?.GetString("Browse", Culture);
        public static string BrowseStatic => Singleton.ResourceManager?.GetString("Browse", Singleton.Culture);
        public string ToWebInterface => ResourceManager?.GetString("ToWebInterface", Culture);
        public static string ToWebInterfaceStatic => Singleton.ResourceManager?.GetString("ToWebInterface", Singleton.Culture);
        public string DeleteService => ResourceManager?.GetString("DeleteService", Culture);
        public static string DeleteServiceStatic => Singleton.ResourceManager?.GetString("DeleteService", Singleton.Culture);
        public string DeleteServiceMessage => ResourceManager?.GetString("DeleteServiceMessage", Culture);
        public static string DeleteServiceMessageStatic => Singleton.ResourceManager?.GetString("DeleteServiceMessage", Singleton.Culture);
        /// <summary>
        /// CantDeleteService and DeleteService are distinct keys despite their shared wording, so
        /// each pair needs its own entry in every culture that should show it.
        /// </summary>
        public string CantDeleteService => ResourceManager?.GetString("CantDeleteService", Culture);
        public static string CantDeleteServiceStatic => Singleton.ResourceManager?.GetString("CantDeleteService", Singleton.Culture);
        public string CantDeleteServiceMessage => ResourceManager?.GetString("CantDeleteServiceMessage", Culture);
        public static string CantDeleteServiceMessageStatic => Singleton.ResourceManager?.GetString("CantDeleteServiceMessage", Singleton.Culture);
        public string SurgeonIsRequired => ResourceManager?.GetString("SurgeonIsRequired", Culture);
        public static string SurgeonIsRequiredStatic => Singleton.ResourceManager?.GetString("SurgeonIsRequired", Singleton.Culture);
        public string OperationDates => ResourceManager?.GetString("OperationDates", Culture);
        public static string OperationDatesStatic => Singleton.ResourceManager?.GetString("OperationDates", Singleton.Culture);
        public string OperationDayAndDate => ResourceManager?.GetString("OperationDayAndDate", Culture);
        public static string OperationDayAndDateStatic => Singleton.ResourceManager?.GetString("OperationDayAndDate", Singleton.Culture);
        public string ClearSlots => ResourceManager?.GetString("ClearSlots", Culture);
        public static string ClearSlotsStatic => Singleton.ResourceManager?.GetString("ClearSlots", Singleton.Culture);
        public string AddSlot => ResourceManager?.GetString("AddSlot", Culture);
        public static string AddSlotStatic => Singleton.ResourceManager?.GetString("AddSlot", Singleton.Culture);
        /// <summary>
        /// Even a one-word text such as Or goes through the full lookup on every read, which keeps
        /// it in step with the current Culture at the cost of one call per access.
        /// </summary>
        public string Or => ResourceManager?.GetString("Or", Culture);
        public static string OrStatic => Singleton.ResourceManager?.GetString("Or", Singleton.Culture);
        public string Pause => ResourceManager?.GetString("Pause", Culture);
        public static string PauseStatic => Singleton.ResourceManager?.GetString("Pause", Singleton.Culture);
        public string FreeSlot => ResourceManager?.GetString("FreeSlot", Culture);
        public static string FreeSlotStatic => Singleton.ResourceManager?.GetString("FreeSlot", Singleton.Culture);
        public string Slots => ResourceManager?.GetString("Slots", Culture);
        public static string SlotsStatic => Singleton.ResourceManager?.GetString("Slots", Singleton.Culture);
        public string SlotRemove => ResourceManager?.GetString("SlotRemove", Culture);
        public static string SlotRemoveStatic => Singleton.ResourceManager?.GetString("SlotRemove", Singleton.Culture);
        /// <summary>
        /// SlotRemoveMessage, ClearDayMessage and RemoveDayMessage each come with a matching
        /// heading key just above them. Keeping that key order here makes the pairs easy to check
        /// against the resource entries, although the lookup does not depend on the position of a
        /// member in the class.
        /// </summary>
        public string SlotRemoveMessage => ResourceManager?.GetString("SlotRemoveMessage", Culture);
        public static string SlotRemoveMessageStatic => Singleton.ResourceManager?.GetString("SlotRemoveMessage", Singleton.Culture);
        public string ClearDay => ResourceManager?.GetString("ClearDay", Culture);
        public static string ClearDayStatic => Singleton.ResourceManager?.GetString("ClearDay", Singleton.Culture);
        public string ClearDayMessage => ResourceManager?.GetString("ClearDayMessage", Culture);
        public static string ClearDayMessageStatic => Singleton.ResourceManager?.GetString("ClearDayMessage", Singleton.Culture);
        public string RemoveDay => ResourceManager?.GetString("RemoveDay", Culture);
        public static string RemoveDayStatic => Singleton.ResourceManager?.GetString("RemoveDay", Singleton.Culture);
        public string RemoveDayMessage => ResourceManager?.GetString("RemoveDayMessage", Culture);
        public static string RemoveDayMessageStatic => Singleton.ResourceManager?.GetString("RemoveDayMessage", Singleton.Culture);
        public string SelectUser => ResourceManager?.GetString("SelectUser", Culture);
        public static string SelectUserStatic => Singleton.ResourceManager?.GetString("SelectUser", Singleton.Culture);
        public string PatientName => ResourceManager?.GetString("PatientName", Culture);
        public static string PatientNameStatic => Singleton.ResourceManager?.GetString("PatientName", Singleton.Culture);
        public string Provisional => ResourceManager?.GetString("Provisional", Culture);
        public static string ProvisionalStatic => Singleton.ResourceManager?.GetString("Provisional", Singleton.Culture);
        public string TypeOfAnesthesia => ResourceManager?.GetString("TypeOfAnesthesia", Culture);
        public static string TypeOfAnesthesiaStatic => Singleton.ResourceManager?.GetString("TypeOfAnesthesia", Singleton.Culture);
        public string Operations => ResourceManager?.GetString("Operations", Culture);
        public static string OperationsStatic => Singleton.ResourceManager?.GetString("Operations", Singleton.Culture);
        public string Cut => ResourceManager?.GetString("Cut", Culture);
        public static string CutStatic => Singleton.ResourceManager?.GetString("Cut", Singleton.Culture);
        public string Entry => ResourceManager?.GetString("Entry", Culture);
        public static string EntryStatic => Singleton.ResourceManager?.GetString("Entry", Singleton.Culture);
        public string FollowUp => ResourceManager?.GetString("FollowUp", Culture);
        public static string FollowUpStatic => Singleton.ResourceManager?.GetString("FollowUp", Singleton.Culture);
        public string Suggestions => ResourceManager?.GetString("Suggestions", Culture);
        public static string SuggestionsStatic => Singleton.ResourceManager?.GetString("Suggestions", Singleton.Culture);
        public string Consumables => ResourceManager?.GetString("Consumables", Culture);
        public static string ConsumablesStatic => Singleton.ResourceManager?.GetString("Consumables", Singleton.Culture);
        public string ShowOnlyMine => ResourceManager?.GetString("ShowOnlyMine", Culture);
        public static string ShowOnlyMineStatic => Singleton.ResourceManager?.GetString("ShowOnlyMine", Singleton.Culture);
        /// <summary>
        /// Static and instance forms can be mixed freely because neither changes state. Reading
        /// AmountNumberStatic has no effect on what AmountNumber returns afterward.
        /// </summary>
        public string AmountNumber => ResourceManager?.GetString("AmountNumber", Culture);
        public static string AmountNumberStatic => Singleton.ResourceManager?.GetString("AmountNumber", Singleton.Culture);
        public string ReallyDeleteMessage => ResourceManager?.GetString("ReallyDeleteMessage", Culture);
        public static string ReallyDeleteMessageStatic => Singleton.ResourceManager?.GetString("ReallyDeleteMessage", Singleton.Culture);
        public string TreatmentReason => ResourceManager?.GetString("TreatmentReason", Culture);
        public static string TreatmentReasonStatic => Singleton.ResourceManager?.GetString("TreatmentReason", Singleton.Culture);
        public string ShowPastOperations => ResourceManager?.GetString("ShowPastOperations", Culture);
        public static string ShowPastOperationsStatic => Singleton.ResourceManager?.GetString("ShowPastOperations", Singleton.Culture);
        public string FixedBiller => ResourceManager?.GetString("FixedBiller", Culture);
        public static string FixedBillerStatic => Singleton.ResourceManager?.GetString("FixedBiller", Singleton.Culture);
        public string FixedServiceProvider => ResourceManager?.GetString("FixedServiceProvider", Culture);
        public static string FixedServiceProviderStatic => Singleton.ResourceManager?.GetString("FixedServiceProvider", Singleton.Culture);
        public string SendInvoiceImmediately => ResourceManager?.GetString("SendInvoiceImmediately", Culture);
        public static string SendInvoiceImmediatelyStatic => Singleton.ResourceManager?.GetString("SendInvoiceImmediately", Singleton.Culture);
        public string VariableNameMissing => ResourceManager?.GetString("VariableNameMissing", Culture);
        public static string VariableNameMissingStatic => Singleton.ResourceManager?.GetString("VariableNameMissing", Singleton.Culture);
        public string VariableTypeMissing => ResourceManager?.GetString("VariableTypeMissing", Culture);
        public static string VariableTypeMissingStatic => Singleton.ResourceManager?.GetString("VariableTypeMissing", Singleton.Culture);
        public string WeekView => ResourceManager?.GetString("WeekView", Culture);
        public static string WeekViewStatic => Singleton.ResourceManager?.GetString("WeekView", Singleton.Culture);
        public string ReallyLogOut => ResourceManager?.GetString("ReallyLogOut", Culture);
        public static string ReallyLogOutStatic => Singleton.ResourceManager?.GetString("ReallyLogOut", Singleton.Culture);
        /// <summary>
        /// StartMustBeBeforeEndError and StartMustBeBeforeEndErrorHeader only provide text. No
        /// start or end value is compared in this class.
        /// </summary>
        public string StartMustBeBeforeEndError => ResourceManager?.GetString("StartMustBeBeforeEndError", Culture);
        public static string StartMustBeBeforeEndErrorStatic => Singleton.ResourceManager?.GetString("StartMustBeBeforeEndError", Singleton.Culture);
        public string StartMustBeBeforeEndErrorHeader => ResourceManager?.GetString("StartMustBeBeforeEndErrorHeader", Culture);
        public static string StartMustBeBeforeEndErrorHeaderStatic => Singleton.ResourceManager?.GetString("StartMustBeBeforeEndErrorHeader", Singleton.Culture);
        public string Surgeon => ResourceManager?.GetString("Surgeon", Culture);
        public static string SurgeonStatic => Singleton.ResourceManager?.GetString("Surgeon", Singleton.Culture);
        public string Schema => ResourceManager?.GetString("Schema", Culture);
        public static string SchemaStatic => Singleton.ResourceManager?.GetString("Schema", Singleton.Culture);
        /// <summary>
        /// IntervalInMinutes is returned as a string label; nothing here parses or enforces a
        /// number of minutes.
        /// </summary>
        public string IntervalInMinutes => ResourceManager?.GetString("IntervalInMinutes", Culture);
        public static string IntervalInMinutesStatic => Singleton.ResourceManager?.GetString("IntervalInMinutes", Singleton.Culture);
        public string ResetToDefault => ResourceManager?.GetString("ResetToDefault", Culture);
        public static string ResetToDefaultStatic => Singleton.ResourceManager?.GetString("ResetToDefault", Singleton.Culture);
        public string DisplayFutureDates => ResourceManager?.GetString("DisplayFutureDates", Culture);
        public static string DisplayFutureDatesStatic => Singleton.ResourceManager?.GetString("DisplayFutureDates", Singleton.Culture);
        public string DayOff => ResourceManager?.GetString("DayOff", Culture);
        public static string DayOffStatic => Singleton.ResourceManager?.GetString("DayOff", Singleton.Culture);
        public string CreateOperationDay => ResourceManager?.GetString("CreateOperationDay", Culture);
        public static string CreateOperationDayStatic => Singleton.ResourceManager?.GetString("CreateOperationDay", Singleton.Culture);
        public string Irregular => ResourceManager?.GetString("Irregular", Culture);
        public static string IrregularStatic => Singleton.ResourceManager?.GetString("Irregular", Singleton.Culture);
        /// <summary>
        /// The last pair ends the list. A new text goes in as the same two lines, with an instance
        /// getter over ResourceManager and Culture and a Static getter over Singleton, and with an
        /// identical key literal in both.
        /// </summary>
        public string Upload => ResourceManager?.GetString("Upload", Culture);
        public static string UploadStatic => Singleton.ResourceManager?.GetString("Upload", Singleton.Culture);

    }
}
