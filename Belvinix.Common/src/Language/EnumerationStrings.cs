/*
 * Serves localized display texts for a fixed set of keys and tells data-bound listeners when those
 * texts may have changed. The texts come from a resource set named
 * Belvinix.Common.Language.EnumerationStrings in this class's assembly. Each key is exposed twice:
 * an instance property reads through this object's ResourceManager and Culture, and a static
 * property with a Static suffix reads through the shared Singleton's. The constructor creates the
 * ResourceManager, and ChangeCulture is the public way to switch language. ChangeCulture goes
 * through the private Culture setter, which raises PropertyChanged for a hand-written list of
 * names, then raises it again for every public string property found by reflection. Until
 * ChangeCulture is called the culture stays null, so lookups follow the calling thread's current
 * UI culture.
 */
namespace Belvinix.Common.Language
{
#region using directives

using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Linq;
using System.Globalization;

#endregion

/// <summary>
///   Displays localized strings.
/// </summary>
public class EnumerationStrings : INotifyPropertyChanged
{
    #region Attributes

    /// <summary>
    /// Stays null until ChangeCulture assigns it. A null culture is passed straight to
    /// ResourceManager.GetString, which then uses the calling thread's current UI culture. So
    /// before the first ChangeCulture, each read follows whatever UI culture the reading thread has
    /// at that moment, and switching the thread's culture raises no PropertyChanged here.
    /// </summary>
    private CultureInfo m_culture;

    /// <summary>
    ///   the ResourceManager for this instance
    /// </summary>
    private ResourceManager m_resourceManager;
    #endregion Attributes

    #region Singleton Pattern

    /// <summary>
    ///   the singleton implementation!
    /// </summary>
    public static readonly EnumerationStrings Singleton;

    /// <summary>
    ///   Initializes static members of the <see cref="EnumerationStrings" /> class.
    /// </summary>
    static EnumerationStrings()
    {
        // Runs once, before the first use of any static member such as a ...Static property, so
        // those properties always find Singleton assigned. Creating the instance here runs the
        // public constructor, which creates the ResourceManager. Its notifications reach no one,
        // because nothing can have subscribed yet. The constructor stays public, so other
        // instances may exist, each with its own ResourceManager and culture, while every
        // ...Static property reads only this one.
        Singleton = new EnumerationStrings();
    }

    #endregion Singleton Pattern

    /// <summary>
    ///   an event to notify subscribers of changes in this object
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    #region Methods

    /// <summary>
    ///   private method that raises the PropertyChanged event
    /// </summary>
    /// <param name="propertyName">the name of the property (optional)</param>
    private void OnPropertyChanged(string propertyName)
    {
        // The null-conditional reads the delegate once and skips the call when there are no
        // subscribers, which is the case during construction. The sender is always this instance,
        // even for the ...Static names. The name is passed through as given, so a name that
        // matches no property raises an event no binding reacts to.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    ///   Gets the culture info program wide
    /// </summary>
    public CultureInfo Culture
    {
        // Returns the field as it is, so this is null until the first ChangeCulture with a
        // non-null culture. Every getter below passes this value on to GetString.
        get => m_culture;
        private set
        {
            // When the same value is assigned again, the setter returns before the field write and
            // before any event, so repeating one culture raises nothing from this setter.
            // ChangeCulture still raises its own reflective round afterwards.
            if (m_culture == value) return;
            // The field is written before any event is raised. A handler that reads a text
            // property inside its callback therefore already gets the string for the new culture.
            // If these two steps were swapped, handlers would read the text of the old culture.
            m_culture = value;

            // Each key is announced twice: first under its instance name, then under the same name
            // with Static appended, matching the two properties declared for it below. The strings
            // must equal the property names exactly, since bindings match on the name. A new key
            // needs an entry here and in the ResourceManager setter, as well as its two
            // properties.
            OnPropertyChanged("Divorced");
            // Raised on this instance even though DivorcedStatic reads only Singleton's state. The
            // static value changes only when Singleton itself gets a new culture or
            // ResourceManager. So this notification goes with an actual change of that value only
            // when this instance is Singleton.
            OnPropertyChanged("DivorcedStatic");
            OnPropertyChanged("IVG");
            OnPropertyChanged("IVGStatic");
            OnPropertyChanged("KVG");
            OnPropertyChanged("KVGStatic");
            OnPropertyChanged("Married");
            OnPropertyChanged("MarriedStatic");
            OnPropertyChanged("MVG");
            OnPropertyChanged("MVGStatic");
            OnPropertyChanged("TiersGarant");
            OnPropertyChanged("TiersGarantStatic");
            OnPropertyChanged("TiersPayantPlusCopy");
            OnPropertyChanged("TiersPayantPlusCopyStatic");
            OnPropertyChanged("TiersPayant");
            OnPropertyChanged("TiersPayantStatic");
            OnPropertyChanged("Undefined");
            OnPropertyChanged("UndefinedStatic");
            OnPropertyChanged("Unknown");
            OnPropertyChanged("UnknownStatic");
            OnPropertyChanged("Unmarried");
            OnPropertyChanged("UnmarriedStatic");
            OnPropertyChanged("UVG");
            OnPropertyChanged("UVGStatic");
            OnPropertyChanged("VVG");
            OnPropertyChanged("VVGStatic");
            OnPropertyChanged("Widowed");
            OnPropertyChanged("WidowedStatic");
            // The names follow the same order as the property declarations further down. Handlers
            // are called in this order, one name at a time. Keeping the order aligned makes it
            // easy to check that both notification lists and the properties agree.
            OnPropertyChanged("Days");
            OnPropertyChanged("DaysStatic");
            OnPropertyChanged("Months");
            OnPropertyChanged("MonthsStatic");
            OnPropertyChanged("Weeks");
            OnPropertyChanged("WeeksStatic");
            OnPropertyChanged("Years");
            OnPropertyChanged("YearsStatic");
            // Names like this one use underscores so that they are valid C# identifiers. The
            // property name, the notification string and the resource key must be the same text,
            // because GetString looks keys up by exact name.
            OnPropertyChanged("A00_B99");
            OnPropertyChanged("A00_B99Static");
            OnPropertyChanged("C00_D48");
            OnPropertyChanged("C00_D48Static");
            OnPropertyChanged("D50_D89");
            OnPropertyChanged("D50_D89Static");
            OnPropertyChanged("E00_E90");
            OnPropertyChanged("E00_E90Static");
            OnPropertyChanged("F00_F99");
            OnPropertyChanged("F00_F99Static");
            OnPropertyChanged("G00_G99");
            OnPropertyChanged("G00_G99Static");
            OnPropertyChanged("H00_H59");
            OnPropertyChanged("H00_H59Static");
            OnPropertyChanged("H60_H95");
            OnPropertyChanged("H60_H95Static");
            OnPropertyChanged("I00_I99");
            OnPropertyChanged("I00_I99Static");
            OnPropertyChanged("J00_J99");
            OnPropertyChanged("J00_J99Static");
            OnPropertyChanged("K00_K93");
            OnPropertyChanged("K00_K93Static");
            OnPropertyChanged("L00_L99");
            OnPropertyChanged("L00_L99Static");
            OnPropertyChanged("M00_M99");
            OnPropertyChanged("M00_M99Static");
            OnPropertyChanged("N00_N99");
            OnPropertyChanged("N00_N99Static");
            OnPropertyChanged("O00_O99");
            OnPropertyChanged("O00_O99Static");
            OnPropertyChanged("P00_P96");
            OnPropertyChanged("P00_P96Static");
            OnPropertyChanged("Q00_Q99");
            OnPropertyChanged("Q00_Q99Static");
            OnPropertyChanged("R00_R99");
            OnPropertyChanged("R00_R99Static");
            OnPropertyChanged("S00_T98");
            OnPropertyChanged("S00_T98Static");
            OnPropertyChanged("U00_U99");
            OnPropertyChanged("U00_U99Static");
            OnPropertyChanged("V01_Y98");
            OnPropertyChanged("V01_Y98Static");
            OnPropertyChanged("Z00_Z99");
            OnPropertyChanged("Z00_Z99Static");
            // Same pattern for this group. If a key is absent from the requested culture, its
            // parents and the neutral resources, the matching getter returns null rather than
            // throwing, as long as the resource set itself exists.
            OnPropertyChanged("TI_A");
            OnPropertyChanged("TI_AStatic");
            OnPropertyChanged("TI_B");
            OnPropertyChanged("TI_BStatic");
            OnPropertyChanged("TI_C");
            OnPropertyChanged("TI_CStatic");
            OnPropertyChanged("TI_D");
            OnPropertyChanged("TI_DStatic");
            OnPropertyChanged("TI_E");
            OnPropertyChanged("TI_EStatic");
            OnPropertyChanged("TI_F");
            OnPropertyChanged("TI_FStatic");
            OnPropertyChanged("TI_G");
            OnPropertyChanged("TI_GStatic");
            OnPropertyChanged("TI_H");
            OnPropertyChanged("TI_HStatic");
            OnPropertyChanged("TI_I");
            OnPropertyChanged("TI_IStatic");
            OnPropertyChanged("TI_K");
            OnPropertyChanged("TI_KStatic");
            OnPropertyChanged("TI_L");
            OnPropertyChanged("TI_LStatic");
            OnPropertyChanged("TI_M");
            OnPropertyChanged("TI_MStatic");
            OnPropertyChanged("TI_N");
            OnPropertyChanged("TI_NStatic");
            OnPropertyChanged("TI_O");
            OnPropertyChanged("TI_OStatic");
            OnPropertyChanged("TI_P");
            OnPropertyChanged("TI_PStatic");
            OnPropertyChanged("TI_Q");
            OnPropertyChanged("TI_QStatic");
            OnPropertyChanged("TI_R");
            OnPropertyChanged("TI_RStatic");
            OnPropertyChanged("TI_S");
            OnPropertyChanged("TI_SStatic");
            OnPropertyChanged("TI_T");
            OnPropertyChanged("TI_TStatic");
            OnPropertyChanged("TI_U");
            OnPropertyChanged("TI_UStatic");
            // These announcements only tell listeners to re-read. Nothing is cached, so the next
            // read of the property performs a fresh lookup with the new culture.
            OnPropertyChanged("ICD_10");
            OnPropertyChanged("ICD_10Static");
            OnPropertyChanged("TI_Code");
            OnPropertyChanged("TI_CodeStatic");
            OnPropertyChanged("KVG_UV");
            OnPropertyChanged("KVG_UVStatic");
            OnPropertyChanged("Left");
            OnPropertyChanged("LeftStatic");
            OnPropertyChanged("None");
            OnPropertyChanged("NoneStatic");
            OnPropertyChanged("Right");
            OnPropertyChanged("RightStatic");
            OnPropertyChanged("Incorrect");
            OnPropertyChanged("IncorrectStatic");
            OnPropertyChanged("Open");
            OnPropertyChanged("OpenStatic");
            OnPropertyChanged("Paid");
            OnPropertyChanged("PaidStatic");
            OnPropertyChanged("Rejected");
            OnPropertyChanged("RejectedStatic");
            OnPropertyChanged("Sent");
            OnPropertyChanged("SentStatic");
            OnPropertyChanged("EAN");
            OnPropertyChanged("EANStatic");
            OnPropertyChanged("Pharmacode");
            OnPropertyChanged("PharmacodeStatic");
            OnPropertyChanged("Swissmedic");
            OnPropertyChanged("SwissmedicStatic");
            OnPropertyChanged("AerztekasseCoop");
            OnPropertyChanged("AerztekasseCoopStatic");
            OnPropertyChanged("MediData");
            OnPropertyChanged("MediDataStatic");
            OnPropertyChanged("NoIntermediary");
            OnPropertyChanged("NoIntermediaryStatic");
            OnPropertyChanged("AppointmentDt");
            OnPropertyChanged("AppointmentDtStatic");
            OnPropertyChanged("ConsultationDt");
            OnPropertyChanged("ConsultationDtStatic");
            OnPropertyChanged("ContactDt");
            OnPropertyChanged("ContactDtStatic");
            OnPropertyChanged("InvoiceDt");
            OnPropertyChanged("InvoiceDtStatic");
            OnPropertyChanged("PatientDt");
            OnPropertyChanged("PatientDtStatic");
            OnPropertyChanged("StaffMemberDt");
            OnPropertyChanged("StaffMemberDtStatic");
            OnPropertyChanged("OphtGlassesDt");
            OnPropertyChanged("OphtGlassesDtStatic");
            OnPropertyChanged("Deleted");
            OnPropertyChanged("DeletedStatic");
            OnPropertyChanged("Reminded");
            OnPropertyChanged("RemindedStatic");
            OnPropertyChanged("OphtKeratometryDt");
            OnPropertyChanged("OphtKeratometryDtStatic");
            OnPropertyChanged("OphtObjectiveRefractionDt");
            OnPropertyChanged("OphtObjectiveRefractionDtStatic");
            OnPropertyChanged("OphtSubjectiveRefractionDt");
            OnPropertyChanged("OphtSubjectiveRefractionDtStatic");
            OnPropertyChanged("InsuranceDt");
            OnPropertyChanged("InsuranceDtStatic");
            OnPropertyChanged("Operation1");
            OnPropertyChanged("Operation1Static");
            OnPropertyChanged("Operation2");
            OnPropertyChanged("Operation2Static");
            OnPropertyChanged("Test");
            OnPropertyChanged("TestStatic");
            OnPropertyChanged("Biweekly");
            OnPropertyChanged("BiweeklyStatic");
            OnPropertyChanged("ApplyFromPrevious");
            OnPropertyChanged("ApplyFromPreviousStatic");
            // StaticValue is an ordinary key whose name happens to contain Static. The suffix rule
            // still appends Static to the whole name, giving StaticValueStatic, so the convention
            // stays mechanical and no name needs special handling.
            OnPropertyChanged("StaticValue");
            OnPropertyChanged("StaticValueStatic");
            OnPropertyChanged("All");
            OnPropertyChanged("AllStatic");
            OnPropertyChanged("Assessment");
            OnPropertyChanged("AssessmentStatic");
            OnPropertyChanged("Objective");
            OnPropertyChanged("ObjectiveStatic");
            OnPropertyChanged("Procedure");
            OnPropertyChanged("ProcedureStatic");
            OnPropertyChanged("Subjective");
            OnPropertyChanged("SubjectiveStatic");
            OnPropertyChanged("T001");
            OnPropertyChanged("T001Static");
            OnPropertyChanged("T002");
            OnPropertyChanged("T002Static");
            OnPropertyChanged("T010");
            OnPropertyChanged("T010Static");
            OnPropertyChanged("T011");
            OnPropertyChanged("T011Static");
            OnPropertyChanged("T012");
            OnPropertyChanged("T012Static");
            OnPropertyChanged("T272");
            OnPropertyChanged("T272Static");
            OnPropertyChanged("T273");
            OnPropertyChanged("T273Static");
            OnPropertyChanged("T280");
            OnPropertyChanged("T280Static");
            OnPropertyChanged("T311");
            OnPropertyChanged("T311Static");
            OnPropertyChanged("T316");
            OnPropertyChanged("T316Static");
            OnPropertyChanged("T317");
            OnPropertyChanged("T317Static");
            OnPropertyChanged("T318");
            OnPropertyChanged("T318Static");
            OnPropertyChanged("T320");
            OnPropertyChanged("T320Static");
            OnPropertyChanged("T321");
            OnPropertyChanged("T321Static");
            OnPropertyChanged("T322");
            OnPropertyChanged("T322Static");
            OnPropertyChanged("T323");
            OnPropertyChanged("T323Static");
            OnPropertyChanged("T324");
            OnPropertyChanged("T324Static");
            OnPropertyChanged("T325");
            OnPropertyChanged("T325Static");
            OnPropertyChanged("T326");
            OnPropertyChanged("T326Static");
            OnPropertyChanged("T327");
            OnPropertyChanged("T327Static");
            OnPropertyChanged("T328");
            OnPropertyChanged("T328Static");
            OnPropertyChanged("T330");
            OnPropertyChanged("T330Static");
            OnPropertyChanged("T335");
            OnPropertyChanged("T335Static");
            OnPropertyChanged("T400");
            OnPropertyChanged("T400Static");
            OnPropertyChanged("T405");
            OnPropertyChanged("T405Static");
            OnPropertyChanged("T406");
            OnPropertyChanged("T406Static");
            OnPropertyChanged("T407");
            OnPropertyChanged("T407Static");
            OnPropertyChanged("T410");
            OnPropertyChanged("T410Static");
            OnPropertyChanged("T452");
            OnPropertyChanged("T452Static");
            OnPropertyChanged("T500");
            OnPropertyChanged("T500Static");
            OnPropertyChanged("T501");
            OnPropertyChanged("T501Static");
            OnPropertyChanged("T502");
            OnPropertyChanged("T502Static");
            OnPropertyChanged("T510");
            OnPropertyChanged("T510Static");
            OnPropertyChanged("T511");
            OnPropertyChanged("T511Static");
            OnPropertyChanged("T513");
            OnPropertyChanged("T513Static");
            OnPropertyChanged("T514");
            OnPropertyChanged("T514Static");
            OnPropertyChanged("T515");
            OnPropertyChanged("T515Static");
            OnPropertyChanged("T516");
            OnPropertyChanged("T516Static");
            OnPropertyChanged("T530");
            OnPropertyChanged("T530Static");
            OnPropertyChanged("T532");
            OnPropertyChanged("T532Static");
            OnPropertyChanged("T540");
            OnPropertyChanged("T540Static");
            OnPropertyChanged("T541");
            OnPropertyChanged("T541Static");
            OnPropertyChanged("T550");
            OnPropertyChanged("T550Static");
            OnPropertyChanged("T551");
            OnPropertyChanged("T551Static");
            OnPropertyChanged("T552");
            OnPropertyChanged("T552Static");
            OnPropertyChanged("T553");
            OnPropertyChanged("T553Static");
            OnPropertyChanged("T554");
            OnPropertyChanged("T554Static");
            OnPropertyChanged("T555");
            OnPropertyChanged("T555Static");
            OnPropertyChanged("T556");
            OnPropertyChanged("T556Static");
            OnPropertyChanged("T570");
            OnPropertyChanged("T570Static");
            OnPropertyChanged("T582");
            OnPropertyChanged("T582Static");
            OnPropertyChanged("T590");
            OnPropertyChanged("T590Static");
            OnPropertyChanged("T699");
            OnPropertyChanged("T699Static");
            OnPropertyChanged("T712");
            OnPropertyChanged("T712Static");
            OnPropertyChanged("T713");
            OnPropertyChanged("T713Static");
            OnPropertyChanged("T716");
            OnPropertyChanged("T716Static");
            OnPropertyChanged("T800");
            OnPropertyChanged("T800Static");
            OnPropertyChanged("T804");
            OnPropertyChanged("T804Static");
            OnPropertyChanged("T805");
            OnPropertyChanged("T805Static");
            OnPropertyChanged("T806");
            OnPropertyChanged("T806Static");
            OnPropertyChanged("T851");
            OnPropertyChanged("T851Static");
            OnPropertyChanged("T930");
            OnPropertyChanged("T930Static");
            OnPropertyChanged("T940");
            OnPropertyChanged("T940Static");
            OnPropertyChanged("T957");
            OnPropertyChanged("T957Static");
            OnPropertyChanged("T960");
            OnPropertyChanged("T960Static");
            OnPropertyChanged("T963");
            OnPropertyChanged("T963Static");
            OnPropertyChanged("T964");
            OnPropertyChanged("T964Static");
            OnPropertyChanged("T965");
            OnPropertyChanged("T965Static");
            OnPropertyChanged("T966");
            OnPropertyChanged("T966Static");
            OnPropertyChanged("T967");
            OnPropertyChanged("T967Static");
            OnPropertyChanged("T970");
            OnPropertyChanged("T970Static");
            // T9701 and T970 are separate property names and separate resource keys. Lookups are
            // exact, so neither key is ever found through the other as a prefix.
            OnPropertyChanged("T9701");
            OnPropertyChanged("T9701Static");
            OnPropertyChanged("ESR");
            OnPropertyChanged("ESRStatic");
            OnPropertyChanged("Manual");
            OnPropertyChanged("ManualStatic");
            OnPropertyChanged("Status");
            OnPropertyChanged("StatusStatic");
            OnPropertyChanged("Operation");
            OnPropertyChanged("OperationStatic");
            OnPropertyChanged("OperationTarget");
            OnPropertyChanged("OperationTargetStatic");
            OnPropertyChanged("Anesthesia");
            OnPropertyChanged("AnesthesiaStatic");
            OnPropertyChanged("Lense");
            OnPropertyChanged("LenseStatic");
            OnPropertyChanged("Allergy");
            OnPropertyChanged("AllergyStatic");
            OnPropertyChanged("Drug");
            OnPropertyChanged("DrugStatic");
            OnPropertyChanged("Assistant");
            OnPropertyChanged("AssistantStatic");
            OnPropertyChanged("Doctor");
            OnPropertyChanged("DoctorStatic");
            OnPropertyChanged("Disease");
            OnPropertyChanged("DiseaseStatic");
            OnPropertyChanged("Accident");
            OnPropertyChanged("AccidentStatic");
            OnPropertyChanged("Maternity");
            OnPropertyChanged("MaternityStatic");
            OnPropertyChanged("Prevention");
            OnPropertyChanged("PreventionStatic");
            OnPropertyChanged("Birthdefect");
            OnPropertyChanged("BirthdefectStatic");
            OnPropertyChanged("EFR_A");
            OnPropertyChanged("EFR_AStatic");
            OnPropertyChanged("EFR_B");
            OnPropertyChanged("EFR_BStatic");
            OnPropertyChanged("EFR_C");
            OnPropertyChanged("EFR_CStatic");
            OnPropertyChanged("EFR_D");
            OnPropertyChanged("EFR_DStatic");
            OnPropertyChanged("EFR_E");
            OnPropertyChanged("EFR_EStatic");
            OnPropertyChanged("EFR_F");
            OnPropertyChanged("EFR_FStatic");
            OnPropertyChanged("Male");
            OnPropertyChanged("MaleStatic");
            OnPropertyChanged("Female");
            OnPropertyChanged("FemaleStatic");
            OnPropertyChanged("Electronic");
            OnPropertyChanged("ElectronicStatic");
            OnPropertyChanged("Print");
            OnPropertyChanged("PrintStatic");
            OnPropertyChanged("Monday");
            OnPropertyChanged("MondayStatic");
            OnPropertyChanged("Tuesday");
            OnPropertyChanged("TuesdayStatic");
            OnPropertyChanged("Wednesday");
            OnPropertyChanged("WednesdayStatic");
            OnPropertyChanged("Thursday");
            OnPropertyChanged("ThursdayStatic");
            OnPropertyChanged("Friday");
            OnPropertyChanged("FridayStatic");
            OnPropertyChanged("Saturday");
            OnPropertyChanged("SaturdayStatic");
            OnPropertyChanged("Sunday");
            OnPropertyChanged("SundayStatic");
            OnPropertyChanged("GLA");
            OnPropertyChanged("GLAStatic");
            OnPropertyChanged("CAT");
            OnPropertyChanged("CATStatic");
            OnPropertyChanged("RET");
            OnPropertyChanged("RETStatic");
            OnPropertyChanged("COR");
            OnPropertyChanged("CORStatic");
            OnPropertyChanged("STB");
            OnPropertyChanged("STBStatic");
            // Culture itself is announced last, after every text name in the list. Handlers run
            // synchronously, so by the time a listener sees Culture, all the text notifications
            // above have already been raised to the attached handlers.
            OnPropertyChanged("Culture");
        }
    }

    /// <summary>
    /// The public way to switch language. It first assigns through the private Culture setter,
    /// which raises the fixed list of names plus Culture when the value differs. It then raises one
    /// event per public string property found by reflection. Example: with Culture null,
    /// ChangeCulture(new CultureInfo("fr-CH")) stores fr-CH, raises Divorced, DivorcedStatic and
    /// the rest plus Culture, then raises each string property name once more. Calling it again
    /// with the same object skips the setter's events but still raises the reflective round.
    /// Passing null sends lookups back to the thread's UI culture.
    /// </summary>
    public void ChangeCulture(CultureInfo culture)
    {
        // This runs before the loop, so the field already holds the new culture when the
        // reflective notifications below go out.
        Culture = culture;
        // notify for every property that is a String, i.e. that can ever be changed by this method
        foreach(var propertyInfo in GetType().GetProperties().Where(p => p.PropertyType == typeof(string)).ToList())
        {
            // GetProperties() with no flags returns both public instance and public static
            // properties, and the filter keeps those typed string, so both Divorced and
            // DivorcedStatic are raised here. ResourceManager and Culture drop out on the type
            // test. ToList builds the full list before the loop, so handlers run only after
            // reflection has finished. A string property added later is covered here without
            // editing this method, but not by the ResourceManager setter's fixed list.
            OnPropertyChanged(propertyInfo.Name);
        }
    }

    /// <summary>
    ///   Gets the ResourceManager for this instance
    /// </summary>
    public ResourceManager ResourceManager
    {
        // Set once, by the constructor; no member of this class replaces it afterwards. Every text
        // getter reads it on each call.
        get => m_resourceManager;
        // Private, so the only way a ResourceManager gets in is the constructor. A new resource
        // source would also need this setter's notification list to stay in step with the
        // properties.
        private set
        {
            // A newly created ResourceManager is a different object from the null the field starts
            // with, so the constructor's assignment always gets past this check. Assigning the
            // same object again would return without raising anything.
            if (m_resourceManager == value) return;
            // Stored before the events, for the same reason as in the Culture setter: handlers
            // that read a text must already see the new resource source.
            m_resourceManager = value;


            // The same names in the same order as the Culture setter's list. Both lists are kept
            // by hand, so a key added to one must be added to the other. When this runs from the
            // constructor, no handler is attached yet, so these calls do nothing.
            OnPropertyChanged("Divorced");
            OnPropertyChanged("DivorcedStatic");
            OnPropertyChanged("IVG");
            OnPropertyChanged("IVGStatic");
            OnPropertyChanged("KVG");
            OnPropertyChanged("KVGStatic");
            OnPropertyChanged("Married");
            OnPropertyChanged("MarriedStatic");
            OnPropertyChanged("MVG");
            OnPropertyChanged("MVGStatic");
            OnPropertyChanged("TiersGarant");
            OnPropertyChanged("TiersGarantStatic");
            OnPropertyChanged("TiersPayantPlusCopy");
            OnPropertyChanged("TiersPayantPlusCopyStatic");
            OnPropertyChanged("TiersPayant");
            OnPropertyChanged("TiersPayantStatic");
            OnPropertyChanged("Undefined");
            OnPropertyChanged("UndefinedStatic");
            OnPropertyChanged("Unknown");
            OnPropertyChanged("UnknownStatic");
            OnPropertyChanged("Unmarried");
            OnPropertyChanged("UnmarriedStatic");
            OnPropertyChanged("UVG");
            OnPropertyChanged("UVGStatic");
            OnPropertyChanged("VVG");
            OnPropertyChanged("VVGStatic");
            OnPropertyChanged("Widowed");
            OnPropertyChanged("WidowedStatic");
            OnPropertyChanged("Days");
            OnPropertyChanged("DaysStatic");
            OnPropertyChanged("Months");
            OnPropertyChanged("MonthsStatic");
            OnPropertyChanged("Weeks");
            OnPropertyChanged("WeeksStatic");
            OnPropertyChanged("Years");
            OnPropertyChanged("YearsStatic");
            OnPropertyChanged("A00_B99");
            OnPropertyChanged("A00_B99Static");
            OnPropertyChanged("C00_D48");
            OnPropertyChanged("C00_D48Static");
            OnPropertyChanged("D50_D89");
            OnPropertyChanged("D50_D89Static");
            OnPropertyChanged("E00_E90");
            OnPropertyChanged("E00_E90Static");
            OnPropertyChanged("F00_F99");
            OnPropertyChanged("F00_F99Static");
            OnPropertyChanged("G00_G99");
            OnPropertyChanged("G00_G99Static");
            OnPropertyChanged("H00_H59");
            OnPropertyChanged("H00_H59Static");
            OnPropertyChanged("H60_H95");
            OnPropertyChanged("H60_H95Static");
            OnPropertyChanged("I00_I99");
            OnPropertyChanged("I00_I99Static");
            OnPropertyChanged("J00_J99");
            OnPropertyChanged("J00_J99Static");
            OnPropertyChanged("K00_K93");
            OnPropertyChanged("K00_K93Static");
            OnPropertyChanged("L00_L99");
            OnPropertyChanged("L00_L99Static");
            OnPropertyChanged("M00_M99");
            OnPropertyChanged("M00_M99Static");
            OnPropertyChanged("N00_N99");
            OnPropertyChanged("N00_N99Static");
            OnPropertyChanged("O00_O99");
            OnPropertyChanged("O00_O99Static");
            OnPropertyChanged("P00_P96");
            OnPropertyChanged("P00_P96Static");
            OnPropertyChanged("Q00_Q99");
            OnPropertyChanged("Q00_Q99Static");
            OnPropertyChanged("R00_R99");
            OnPropertyChanged("R00_R99Static");
            OnPropertyChanged("S00_T98");
            OnPropertyChanged("S00_T98Static");
            OnPropertyChanged("U00_U99");
            OnPropertyChanged("U00_U99Static");
            OnPropertyChanged("V01_Y98");
            OnPropertyChanged("V01_Y98Static");
            OnPropertyChanged("Z00_Z99");
            OnPropertyChanged("Z00_Z99Static");
            OnPropertyChanged("TI_A");
            OnPropertyChanged("TI_AStatic");
            OnPropertyChanged("TI_B");
            OnPropertyChanged("TI_BStatic");
            OnPropertyChanged("TI_C");
            OnPropertyChanged("TI_CStatic");
            OnPropertyChanged("TI_D");
            OnPropertyChanged("TI_DStatic");
            OnPropertyChanged("TI_E");
            OnPropertyChanged("TI_EStatic");
            OnPropertyChanged("TI_F");
            OnPropertyChanged("TI_FStatic");
            OnPropertyChanged("TI_G");
            OnPropertyChanged("TI_GStatic");
            OnPropertyChanged("TI_H");
            OnPropertyChanged("TI_HStatic");
            OnPropertyChanged("TI_I");
            OnPropertyChanged("TI_IStatic");
            OnPropertyChanged("TI_K");
            OnPropertyChanged("TI_KStatic");
            OnPropertyChanged("TI_L");
            OnPropertyChanged("TI_LStatic");
            OnPropertyChanged("TI_M");
            OnPropertyChanged("TI_MStatic");
            OnPropertyChanged("TI_N");
            OnPropertyChanged("TI_NStatic");
            OnPropertyChanged("TI_O");
            OnPropertyChanged("TI_OStatic");
            OnPropertyChanged("TI_P");
            OnPropertyChanged("TI_PStatic");
            OnPropertyChanged("TI_Q");
            OnPropertyChanged("TI_QStatic");
            OnPropertyChanged("TI_R");
            OnPropertyChanged("TI_RStatic");
            OnPropertyChanged("TI_S");
            OnPropertyChanged("TI_SStatic");
            OnPropertyChanged("TI_T");
            OnPropertyChanged("TI_TStatic");
            OnPropertyChanged("TI_U");
            OnPropertyChanged("TI_UStatic");
            OnPropertyChanged("ICD_10");
            OnPropertyChanged("ICD_10Static");
            OnPropertyChanged("TI_Code");
            OnPropertyChanged("TI_CodeStatic");
            OnPropertyChanged("KVG_UV");
            OnPropertyChanged("KVG_UVStatic");
            OnPropertyChanged("Left");
            OnPropertyChanged("LeftStatic");
            OnPropertyChanged("None");
            OnPropertyChanged("NoneStatic");
            OnPropertyChanged("Right");
            OnPropertyChanged("RightStatic");
            OnPropertyChanged("Incorrect");
            OnPropertyChanged("IncorrectStatic");
            OnPropertyChanged("Open");
            OnPropertyChanged("OpenStatic");
            OnPropertyChanged("Paid");
            OnPropertyChanged("PaidStatic");
            OnPropertyChanged("Rejected");
            OnPropertyChanged("RejectedStatic");
            OnPropertyChanged("Sent");
            OnPropertyChanged("SentStatic");
            OnPropertyChanged("EAN");
            OnPropertyChanged("EANStatic");
            OnPropertyChanged("Pharmacode");
            OnPropertyChanged("PharmacodeStatic");
            OnPropertyChanged("Swissmedic");
            OnPropertyChanged("SwissmedicStatic");
            OnPropertyChanged("AerztekasseCoop");
            OnPropertyChanged("AerztekasseCoopStatic");
            OnPropertyChanged("MediData");
            OnPropertyChanged("MediDataStatic");
            OnPropertyChanged("NoIntermediary");
            OnPropertyChanged("NoIntermediaryStatic");
            OnPropertyChanged("AppointmentDt");
            OnPropertyChanged("AppointmentDtStatic");
            OnPropertyChanged("ConsultationDt");
            OnPropertyChanged("ConsultationDtStatic");
            OnPropertyChanged("ContactDt");
            OnPropertyChanged("ContactDtStatic");
            OnPropertyChanged("InvoiceDt");
            OnPropertyChanged("InvoiceDtStatic");
            OnPropertyChanged("PatientDt");
            OnPropertyChanged("PatientDtStatic");
            OnPropertyChanged("StaffMemberDt");
            OnPropertyChanged("StaffMemberDtStatic");
            OnPropertyChanged("OphtGlassesDt");
            OnPropertyChanged("OphtGlassesDtStatic");
            OnPropertyChanged("Deleted");
            OnPropertyChanged("DeletedStatic");
            OnPropertyChanged("Reminded");
            OnPropertyChanged("RemindedStatic");
            OnPropertyChanged("OphtKeratometryDt");
            OnPropertyChanged("OphtKeratometryDtStatic");
            OnPropertyChanged("OphtObjectiveRefractionDt");
            OnPropertyChanged("OphtObjectiveRefractionDtStatic");
            OnPropertyChanged("OphtSubjectiveRefractionDt");
            OnPropertyChanged("OphtSubjectiveRefractionDtStatic");
            OnPropertyChanged("InsuranceDt");
            OnPropertyChanged("InsuranceDtStatic");
            OnPropertyChanged("Operation1");
            OnPropertyChanged("Operation1Static");
            OnPropertyChanged("Operation2");
            OnPropertyChanged("Operation2Static");
            OnPropertyChanged("Test");
            OnPropertyChanged("TestStatic");
            OnPropertyChanged("Biweekly");
            OnPropertyChanged("BiweeklyStatic");
            OnPropertyChanged("ApplyFromPrevious");
            OnPropertyChanged("ApplyFromPreviousStatic");
            OnPropertyChanged("StaticValue");
            OnPropertyChanged("StaticValueStatic");
            OnPropertyChanged("All");
            OnPropertyChanged("AllStatic");
            OnPropertyChanged("Assessment");
            OnPropertyChanged("AssessmentStatic");
            OnPropertyChanged("Objective");
            OnPropertyChanged("ObjectiveStatic");
            OnPropertyChanged("Procedure");
            OnPropertyChanged("ProcedureStatic");
            OnPropertyChanged("Subjective");
            OnPropertyChanged("SubjectiveStatic");
            OnPropertyChanged("T001");
            OnPropertyChanged("T001Static");
            OnPropertyChanged("T002");
            OnPropertyChanged("T002Static");
            OnPropertyChanged("T010");
            OnPropertyChanged("T010Static");
            OnPropertyChanged("T011");
            OnPropertyChanged("T011Static");
            OnPropertyChanged("T012");
            OnPropertyChanged("T012Static");
            OnPropertyChanged("T272");
            OnPropertyChanged("T272Static");
            OnPropertyChanged("T273");
            OnPropertyChanged("T273Static");
            OnPropertyChanged("T280");
            OnPropertyChanged("T280Static");
            OnPropertyChanged("T311");
            OnPropertyChanged("T311Static");
            OnPropertyChanged("T316");
            OnPropertyChanged("T316Static");
            OnPropertyChanged("T317");
            OnPropertyChanged("T317Static");
            OnPropertyChanged("T318");
            OnPropertyChanged("T318Static");
            OnPropertyChanged("T320");
            OnPropertyChanged("T320Static");
            OnPropertyChanged("T321");
            OnPropertyChanged("T321Static");
            OnPropertyChanged("T322");
            OnPropertyChanged("T322Static");
            OnPropertyChanged("T323");
            OnPropertyChanged("T323Static");
            OnPropertyChanged("T324");
            OnPropertyChanged("T324Static");
            OnPropertyChanged("T325");
            OnPropertyChanged("T325Static");
            OnPropertyChanged("T326");
            OnPropertyChanged("T326Static");
            OnPropertyChanged("T327");
            OnPropertyChanged("T327Static");
            OnPropertyChanged("T328");
            OnPropertyChanged("T328Static");
            OnPropertyChanged("T330");
            OnPropertyChanged("T330Static");
            OnPropertyChanged("T335");
            OnPropertyChanged("T335Static");
            OnPropertyChanged("T400");
            OnPropertyChanged("T400Static");
            OnPropertyChanged("T405");
            OnPropertyChanged("T405Static");
            OnPropertyChanged("T406");
            OnPropertyChanged("T406Static");
            OnPropertyChanged("T407");
            OnPropertyChanged("T407Static");
            OnPropertyChanged("T410");
            OnPropertyChanged("T410Static");
            OnPropertyChanged("T452");
            OnPropertyChanged("T452Static");
            OnPropertyChanged("T500");
            OnPropertyChanged("T500Static");
            OnPropertyChanged("T501");
            OnPropertyChanged("T501Static");
            OnPropertyChanged("T502");
            OnPropertyChanged("T502Static");
            OnPropertyChanged("T510");
            OnPropertyChanged("T510Static");
            OnPropertyChanged("T511");
            OnPropertyChanged("T511Static");
            OnPropertyChanged("T513");
            OnPropertyChanged("T513Static");
            OnPropertyChanged("T514");
            OnPropertyChanged("T514Static");
            OnPropertyChanged("T515");
            OnPropertyChanged("T515Static");
            OnPropertyChanged("T516");
            OnPropertyChanged("T516Static");
            OnPropertyChanged("T530");
            OnPropertyChanged("T530Static");
            OnPropertyChanged("T532");
            OnPropertyChanged("T532Static");
            OnPropertyChanged("T540");
            OnPropertyChanged("T540Static");
            OnPropertyChanged("T541");
            OnPropertyChanged("T541Static");
            OnPropertyChanged("T550");
            OnPropertyChanged("T550Static");
            OnPropertyChanged("T551");
            OnPropertyChanged("T551Static");
            OnPropertyChanged("T552");
            OnPropertyChanged("T552Static");
            OnPropertyChanged("T553");
            OnPropertyChanged("T553Static");
            OnPropertyChanged("T554");
            OnPropertyChanged("T554Static");
            OnPropertyChanged("T555");
            OnPropertyChanged("T555Static");
            OnPropertyChanged("T556");
            OnPropertyChanged("T556Static");
            OnPropertyChanged("T570");
            OnPropertyChanged("T570Static");
            OnPropertyChanged("T582");
            OnPropertyChanged("T582Static");
            OnPropertyChanged("T590");
            OnPropertyChanged("T590Static");
            OnPropertyChanged("T699");
            OnPropertyChanged("T699Static");
            OnPropertyChanged("T712");
            OnPropertyChanged("T712Static");
            OnPropertyChanged("T713");
            OnPropertyChanged("T713Static");
            OnPropertyChanged("T716");
            OnPropertyChanged("T716Static");
            OnPropertyChanged("T800");
            OnPropertyChanged("T800Static");
            OnPropertyChanged("T804");
            OnPropertyChanged("T804Static");
            OnPropertyChanged("T805");
            OnPropertyChanged("T805Static");
            OnPropertyChanged("T806");
            OnPropertyChanged("T806Static");
            OnPropertyChanged("T851");
            OnPropertyChanged("T851Static");
            OnPropertyChanged("T930");
            OnPropertyChanged("T930Static");
            OnPropertyChanged("T940");
            OnPropertyChanged("T940Static");
            OnPropertyChanged("T957");
            OnPropertyChanged("T957Static");
            OnPropertyChanged("T960");
            OnPropertyChanged("T960Static");
            OnPropertyChanged("T963");
            OnPropertyChanged("T963Static");
            OnPropertyChanged("T964");
            OnPropertyChanged("T964Static");
            OnPropertyChanged("T965");
            OnPropertyChanged("T965Static");
            OnPropertyChanged("T966");
            OnPropertyChanged("T966Static");
            OnPropertyChanged("T967");
            OnPropertyChanged("T967Static");
            OnPropertyChanged("T970");
            OnPropertyChanged("T970Static");
            OnPropertyChanged("T9701");
            OnPropertyChanged("T9701Static");
            OnPropertyChanged("ESR");
            OnPropertyChanged("ESRStatic");
            OnPropertyChanged("Manual");
            OnPropertyChanged("ManualStatic");
            OnPropertyChanged("Status");
            OnPropertyChanged("StatusStatic");
            OnPropertyChanged("Operation");
            OnPropertyChanged("OperationStatic");
            OnPropertyChanged("OperationTarget");
            OnPropertyChanged("OperationTargetStatic");
            OnPropertyChanged("Anesthesia");
            OnPropertyChanged("AnesthesiaStatic");
            OnPropertyChanged("Lense");
            OnPropertyChanged("LenseStatic");
            OnPropertyChanged("Allergy");
            OnPropertyChanged("AllergyStatic");
            OnPropertyChanged("Drug");
            OnPropertyChanged("DrugStatic");
            OnPropertyChanged("Assistant");
            OnPropertyChanged("AssistantStatic");
            OnPropertyChanged("Doctor");
            OnPropertyChanged("DoctorStatic");
            OnPropertyChanged("Disease");
            OnPropertyChanged("DiseaseStatic");
            OnPropertyChanged("Accident");
            OnPropertyChanged("AccidentStatic");
            OnPropertyChanged("Maternity");
            OnPropertyChanged("MaternityStatic");
            OnPropertyChanged("Prevention");
            OnPropertyChanged("PreventionStatic");
            OnPropertyChanged("Birthdefect");
            OnPropertyChanged("BirthdefectStatic");
            OnPropertyChanged("EFR_A");
            OnPropertyChanged("EFR_AStatic");
            OnPropertyChanged("EFR_B");
            OnPropertyChanged("EFR_BStatic");
            OnPropertyChanged("EFR_C");
            OnPropertyChanged("EFR_CStatic");
            OnPropertyChanged("EFR_D");
            OnPropertyChanged("EFR_DStatic");
            OnPropertyChanged("EFR_E");
            OnPropertyChanged("EFR_EStatic");
            OnPropertyChanged("EFR_F");
            OnPropertyChanged("EFR_FStatic");
            OnPropertyChanged("Male");
            OnPropertyChanged("MaleStatic");
            OnPropertyChanged("Female");
            OnPropertyChanged("FemaleStatic");
            OnPropertyChanged("Electronic");
            OnPropertyChanged("ElectronicStatic");
            OnPropertyChanged("Print");
            OnPropertyChanged("PrintStatic");
            OnPropertyChanged("Monday");
            OnPropertyChanged("MondayStatic");
            OnPropertyChanged("Tuesday");
            OnPropertyChanged("TuesdayStatic");
            OnPropertyChanged("Wednesday");
            OnPropertyChanged("WednesdayStatic");
            OnPropertyChanged("Thursday");
            OnPropertyChanged("ThursdayStatic");
            OnPropertyChanged("Friday");
            OnPropertyChanged("FridayStatic");
            OnPropertyChanged("Saturday");
            OnPropertyChanged("SaturdayStatic");
            OnPropertyChanged("Sunday");
            OnPropertyChanged("SundayStatic");
            OnPropertyChanged("GLA");
            OnPropertyChanged("GLAStatic");
            OnPropertyChanged("CAT");
            OnPropertyChanged("CATStatic");
            OnPropertyChanged("RET");
            OnPropertyChanged("RETStatic");
            OnPropertyChanged("COR");
            OnPropertyChanged("CORStatic");
            OnPropertyChanged("STB");
            OnPropertyChanged("STBStatic");
            // Announced last, after the texts. It is the only name in this list that is not a text
            // property, just as Culture closes the other setter's list.
            OnPropertyChanged("ResourceManager");
        }
    }

    /// <summary>
    /// Reads the key through this instance's ResourceManager and Culture on every read, with no
    /// caching, so the value follows a culture change at once. With Culture null, the thread's UI
    /// culture is used. GetString walks from the specific culture to its parent and then to the
    /// neutral resources, for example de-CH, then de, then neutral. It returns null if none of them
    /// holds the key.
    /// </summary>
    public string Divorced => ResourceManager?.GetString("Divorced", this.Culture);
    /// <summary>
    /// The Static twin takes both the ResourceManager and the culture from Singleton, never from
    /// any other instance, so code with no instance at hand can read it. After
    /// Singleton.ChangeCulture(x) it returns the same text as Singleton.Divorced. Reading it also
    /// triggers the static constructor if that has not run yet.
    /// </summary>
    public static string DivorcedStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Divorced", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// Keys may be all capitals. ResourceManager matches keys case-sensitively unless its
    /// IgnoreCase is set, and nothing here sets it. So the resource entry must be spelled IVG
    /// exactly, and an entry that differs only in case yields null.
    /// </summary>
    public string IVG => ResourceManager?.GetString("IVG", this.Culture);
    public static string IVGStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("IVG", EnumerationStrings.Singleton.Culture);
    public string KVG => ResourceManager?.GetString("KVG", this.Culture);
    public static string KVGStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("KVG", EnumerationStrings.Singleton.Culture);
    public string Married => ResourceManager?.GetString("Married", this.Culture);
    public static string MarriedStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Married", EnumerationStrings.Singleton.Culture);
    public string MVG => ResourceManager?.GetString("MVG", this.Culture);
    public static string MVGStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("MVG", EnumerationStrings.Singleton.Culture);
    public string TiersGarant => ResourceManager?.GetString("TiersGarant", this.Culture);
    public static string TiersGarantStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TiersGarant", EnumerationStrings.Singleton.Culture);
    public string TiersPayantPlusCopy => ResourceManager?.GetString("TiersPayantPlusCopy", this.Culture);
    public static string TiersPayantPlusCopyStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TiersPayantPlusCopy", EnumerationStrings.Singleton.Culture);
    public string TiersPayant => ResourceManager?.GetString("TiersPayant", this.Culture);
    public static string TiersPayantStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TiersPayant", EnumerationStrings.Singleton.Culture);
    public string Undefined => ResourceManager?.GetString("Undefined", this.Culture);
    public static string UndefinedStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Undefined", EnumerationStrings.Singleton.Culture);
    public string Unknown => ResourceManager?.GetString("Unknown", this.Culture);
    public static string UnknownStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Unknown", EnumerationStrings.Singleton.Culture);
    public string Unmarried => ResourceManager?.GetString("Unmarried", this.Culture);
    public static string UnmarriedStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Unmarried", EnumerationStrings.Singleton.Culture);
    public string UVG => ResourceManager?.GetString("UVG", this.Culture);
    public static string UVGStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("UVG", EnumerationStrings.Singleton.Culture);
    public string VVG => ResourceManager?.GetString("VVG", this.Culture);
    public static string VVGStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("VVG", EnumerationStrings.Singleton.Culture);
    public string Widowed => ResourceManager?.GetString("Widowed", this.Culture);
    public static string WidowedStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Widowed", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// Days, Months, Weeks and Years are plain keys like the rest. A binding that listens to
    /// PropertyChanged gets the new text after the notification round raised by ChangeCulture,
    /// because the getter looks the key up again.
    /// </summary>
    public string Days => ResourceManager?.GetString("Days", this.Culture);
    public static string DaysStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Days", EnumerationStrings.Singleton.Culture);
    public string Months => ResourceManager?.GetString("Months", this.Culture);
    public static string MonthsStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Months", EnumerationStrings.Singleton.Culture);
    public string Weeks => ResourceManager?.GetString("Weeks", this.Culture);
    public static string WeeksStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Weeks", EnumerationStrings.Singleton.Culture);
    public string Years => ResourceManager?.GetString("Years", this.Culture);
    public static string YearsStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Years", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// The getter does nothing with the letters and digits in this name; it is used only as the
    /// resource key. The text returned is whatever the resources hold under it.
    /// </summary>
    public string A00_B99 => ResourceManager?.GetString("A00_B99", this.Culture);
    public static string A00_B99Static => EnumerationStrings.Singleton.ResourceManager?.GetString("A00_B99", EnumerationStrings.Singleton.Culture);
    public string C00_D48 => ResourceManager?.GetString("C00_D48", this.Culture);
    public static string C00_D48Static => EnumerationStrings.Singleton.ResourceManager?.GetString("C00_D48", EnumerationStrings.Singleton.Culture);
    public string D50_D89 => ResourceManager?.GetString("D50_D89", this.Culture);
    public static string D50_D89Static => EnumerationStrings.Singleton.ResourceManager?.GetString("D50_D89", EnumerationStrings.Singleton.Culture);
    public string E00_E90 => ResourceManager?.GetString("E00_E90", this.Culture);
    public static string E00_E90Static => EnumerationStrings.Singleton.ResourceManager?.GetString("E00_E90", EnumerationStrings.Singleton.Culture);
    public string F00_F99 => ResourceManager?.GetString("F00_F99", this.Culture);
    public static string F00_F99Static => EnumerationStrings.Singleton.ResourceManager?.GetString("F00_F99", EnumerationStrings.Singleton.Culture);
    public string G00_G99 => ResourceManager?.GetString("G00_G99", this.Culture);
    public static string G00_G99Static => EnumerationStrings.Singleton.ResourceManager?.GetString("G00_G99", EnumerationStrings.Singleton.Culture);
    public string H00_H59 => ResourceManager?.GetString("H00_H59", this.Culture);
    public static string H00_H59Static => EnumerationStrings.Singleton.ResourceManager?.GetString("H00_H59", EnumerationStrings.Singleton.Culture);
    public string H60_H95 => ResourceManager?.GetString("H60_H95", this.Culture);
    public static string H60_H95Static => EnumerationStrings.Singleton.ResourceManager?.GetString("H60_H95", EnumerationStrings.Singleton.Culture);
    public string I00_I99 => ResourceManager?.GetString("I00_I99", this.Culture);
    public static string I00_I99Static => EnumerationStrings.Singleton.ResourceManager?.GetString("I00_I99", EnumerationStrings.Singleton.Culture);
    public string J00_J99 => ResourceManager?.GetString("J00_J99", this.Culture);
    public static string J00_J99Static => EnumerationStrings.Singleton.ResourceManager?.GetString("J00_J99", EnumerationStrings.Singleton.Culture);
    public string K00_K93 => ResourceManager?.GetString("K00_K93", this.Culture);
    public static string K00_K93Static => EnumerationStrings.Singleton.ResourceManager?.GetString("K00_K93", EnumerationStrings.Singleton.Culture);
    public string L00_L99 => ResourceManager?.GetString("L00_L99", this.Culture);
    public static string L00_L99Static => EnumerationStrings.Singleton.ResourceManager?.GetString("L00_L99", EnumerationStrings.Singleton.Culture);
    public string M00_M99 => ResourceManager?.GetString("M00_M99", this.Culture);
    public static string M00_M99Static => EnumerationStrings.Singleton.ResourceManager?.GetString("M00_M99", EnumerationStrings.Singleton.Culture);
    public string N00_N99 => ResourceManager?.GetString("N00_N99", this.Culture);
    public static string N00_N99Static => EnumerationStrings.Singleton.ResourceManager?.GetString("N00_N99", EnumerationStrings.Singleton.Culture);
    public string O00_O99 => ResourceManager?.GetString("O00_O99", this.Culture);
    public static string O00_O99Static => EnumerationStrings.Singleton.ResourceManager?.GetString("O00_O99", EnumerationStrings.Singleton.Culture);
    public string P00_P96 => ResourceManager?.GetString("P00_P96", this.Culture);
    public static string P00_P96Static => EnumerationStrings.Singleton.ResourceManager?.GetString("P00_P96", EnumerationStrings.Singleton.Culture);
    public string Q00_Q99 => ResourceManager?.GetString("Q00_Q99", this.Culture);
    public static string Q00_Q99Static => EnumerationStrings.Singleton.ResourceManager?.GetString("Q00_Q99", EnumerationStrings.Singleton.Culture);
    public string R00_R99 => ResourceManager?.GetString("R00_R99", this.Culture);
    public static string R00_R99Static => EnumerationStrings.Singleton.ResourceManager?.GetString("R00_R99", EnumerationStrings.Singleton.Culture);
    public string S00_T98 => ResourceManager?.GetString("S00_T98", this.Culture);
    public static string S00_T98Static => EnumerationStrings.Singleton.ResourceManager?.GetString("S00_T98", EnumerationStrings.Singleton.Culture);
    public string U00_U99 => ResourceManager?.GetString("U00_U99", this.Culture);
    public static string U00_U99Static => EnumerationStrings.Singleton.ResourceManager?.GetString("U00_U99", EnumerationStrings.Singleton.Culture);
    public string V01_Y98 => ResourceManager?.GetString("V01_Y98", this.Culture);
    public static string V01_Y98Static => EnumerationStrings.Singleton.ResourceManager?.GetString("V01_Y98", EnumerationStrings.Singleton.Culture);
    public string Z00_Z99 => ResourceManager?.GetString("Z00_Z99", this.Culture);
    public static string Z00_Z99Static => EnumerationStrings.Singleton.ResourceManager?.GetString("Z00_Z99", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// If no resource set can be found for any culture in the fallback chain, GetString throws
    /// MissingManifestResourceException instead of returning null. The ?. guards only a null
    /// ResourceManager, not missing resources, so every getter here can throw in that case.
    /// </summary>
    public string TI_A => ResourceManager?.GetString("TI_A", this.Culture);
    public static string TI_AStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_A", EnumerationStrings.Singleton.Culture);
    public string TI_B => ResourceManager?.GetString("TI_B", this.Culture);
    public static string TI_BStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_B", EnumerationStrings.Singleton.Culture);
    public string TI_C => ResourceManager?.GetString("TI_C", this.Culture);
    public static string TI_CStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_C", EnumerationStrings.Singleton.Culture);
    public string TI_D => ResourceManager?.GetString("TI_D", this.Culture);
    public static string TI_DStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_D", EnumerationStrings.Singleton.Culture);
    public string TI_E => ResourceManager?.GetString("TI_E", this.Culture);
    public static string TI_EStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_E", EnumerationStrings.Singleton.Culture);
    public string TI_F => ResourceManager?.GetString("TI_F", this.Culture);
    public static string TI_FStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_F", EnumerationStrings.Singleton.Culture);
    public string TI_G => ResourceManager?.GetString("TI_G", this.Culture);
    public static string TI_GStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_G", EnumerationStrings.Singleton.Culture);
    public string TI_H => ResourceManager?.GetString("TI_H", this.Culture);
    public static string TI_HStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_H", EnumerationStrings.Singleton.Culture);
    public string TI_I => ResourceManager?.GetString("TI_I", this.Culture);
    public static string TI_IStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_I", EnumerationStrings.Singleton.Culture);
    public string TI_K => ResourceManager?.GetString("TI_K", this.Culture);
    public static string TI_KStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_K", EnumerationStrings.Singleton.Culture);
    public string TI_L => ResourceManager?.GetString("TI_L", this.Culture);
    public static string TI_LStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_L", EnumerationStrings.Singleton.Culture);
    public string TI_M => ResourceManager?.GetString("TI_M", this.Culture);
    public static string TI_MStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_M", EnumerationStrings.Singleton.Culture);
    public string TI_N => ResourceManager?.GetString("TI_N", this.Culture);
    public static string TI_NStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_N", EnumerationStrings.Singleton.Culture);
    public string TI_O => ResourceManager?.GetString("TI_O", this.Culture);
    public static string TI_OStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_O", EnumerationStrings.Singleton.Culture);
    public string TI_P => ResourceManager?.GetString("TI_P", this.Culture);
    public static string TI_PStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_P", EnumerationStrings.Singleton.Culture);
    public string TI_Q => ResourceManager?.GetString("TI_Q", this.Culture);
    public static string TI_QStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_Q", EnumerationStrings.Singleton.Culture);
    public string TI_R => ResourceManager?.GetString("TI_R", this.Culture);
    public static string TI_RStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_R", EnumerationStrings.Singleton.Culture);
    public string TI_S => ResourceManager?.GetString("TI_S", this.Culture);
    public static string TI_SStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_S", EnumerationStrings.Singleton.Culture);
    public string TI_T => ResourceManager?.GetString("TI_T", this.Culture);
    public static string TI_TStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_T", EnumerationStrings.Singleton.Culture);
    public string TI_U => ResourceManager?.GetString("TI_U", this.Culture);
    public static string TI_UStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_U", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// The Culture argument is read at each call, not captured once. This expression-bodied
    /// property therefore always uses the current value of m_culture through the Culture getter.
    /// </summary>
    public string ICD_10 => ResourceManager?.GetString("ICD_10", this.Culture);
    public static string ICD_10Static => EnumerationStrings.Singleton.ResourceManager?.GetString("ICD_10", EnumerationStrings.Singleton.Culture);
    public string TI_Code => ResourceManager?.GetString("TI_Code", this.Culture);
    public static string TI_CodeStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("TI_Code", EnumerationStrings.Singleton.Culture);
    public string KVG_UV => ResourceManager?.GetString("KVG_UV", this.Culture);
    public static string KVG_UVStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("KVG_UV", EnumerationStrings.Singleton.Culture);
    public string Left => ResourceManager?.GetString("Left", this.Culture);
    public static string LeftStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Left", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// Returns whatever text the resources hold under the key None; the property is not a sentinel.
    /// A null result means the key was not found in any culture of the fallback chain.
    /// </summary>
    public string None => ResourceManager?.GetString("None", this.Culture);
    public static string NoneStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("None", EnumerationStrings.Singleton.Culture);
    public string Right => ResourceManager?.GetString("Right", this.Culture);
    public static string RightStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Right", EnumerationStrings.Singleton.Culture);
    public string Incorrect => ResourceManager?.GetString("Incorrect", this.Culture);
    public static string IncorrectStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Incorrect", EnumerationStrings.Singleton.Culture);
    public string Open => ResourceManager?.GetString("Open", this.Culture);
    public static string OpenStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Open", EnumerationStrings.Singleton.Culture);
    public string Paid => ResourceManager?.GetString("Paid", this.Culture);
    public static string PaidStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Paid", EnumerationStrings.Singleton.Culture);
    public string Rejected => ResourceManager?.GetString("Rejected", this.Culture);
    public static string RejectedStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Rejected", EnumerationStrings.Singleton.Culture);
    public string Sent => ResourceManager?.GetString("Sent", this.Culture);
    public static string SentStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Sent", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// Short upper-case names are used unchanged as keys. Nothing in this class maps enum values to
    /// these properties, so callers must choose the property whose name matches.
    /// </summary>
    public string EAN => ResourceManager?.GetString("EAN", this.Culture);
    public static string EANStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("EAN", EnumerationStrings.Singleton.Culture);
    public string Pharmacode => ResourceManager?.GetString("Pharmacode", this.Culture);
    public static string PharmacodeStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Pharmacode", EnumerationStrings.Singleton.Culture);
    public string Swissmedic => ResourceManager?.GetString("Swissmedic", this.Culture);
    public static string SwissmedicStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Swissmedic", EnumerationStrings.Singleton.Culture);
    public string AerztekasseCoop => ResourceManager?.GetString("AerztekasseCoop", this.Culture);
    public static string AerztekasseCoopStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("AerztekasseCoop", EnumerationStrings.Singleton.Culture);
    public string MediData => ResourceManager?.GetString("MediData", this.Culture);
    public static string MediDataStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("MediData", EnumerationStrings.Singleton.Culture);
    public string NoIntermediary => ResourceManager?.GetString("NoIntermediary", this.Culture);
    public static string NoIntermediaryStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("NoIntermediary", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// Names ending in Dt are plain keys too. The suffix gets no special treatment from the lookup
    /// or from the notification lists.
    /// </summary>
    public string AppointmentDt => ResourceManager?.GetString("AppointmentDt", this.Culture);
    public static string AppointmentDtStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("AppointmentDt", EnumerationStrings.Singleton.Culture);
    public string ConsultationDt => ResourceManager?.GetString("ConsultationDt", this.Culture);
    public static string ConsultationDtStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("ConsultationDt", EnumerationStrings.Singleton.Culture);
    public string ContactDt => ResourceManager?.GetString("ContactDt", this.Culture);
    public static string ContactDtStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("ContactDt", EnumerationStrings.Singleton.Culture);
    public string InvoiceDt => ResourceManager?.GetString("InvoiceDt", this.Culture);
    public static string InvoiceDtStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("InvoiceDt", EnumerationStrings.Singleton.Culture);
    public string PatientDt => ResourceManager?.GetString("PatientDt", this.Culture);
    public static string PatientDtStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("PatientDt", EnumerationStrings.Singleton.Culture);
    public string StaffMemberDt => ResourceManager?.GetString("StaffMemberDt", this.Culture);
    public static string StaffMemberDtStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("StaffMemberDt", EnumerationStrings.Singleton.Culture);
    public string OphtGlassesDt => ResourceManager?.GetString("OphtGlassesDt", this.Culture);
    public static string OphtGlassesDtStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("OphtGlassesDt", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// Deleted and Reminded sit among the Dt keys both here and in the notification lists. Position
    /// in the file has no effect on the lookup, only on the order in which the setters announce
    /// names.
    /// </summary>
    public string Deleted => ResourceManager?.GetString("Deleted", this.Culture);
    public static string DeletedStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Deleted", EnumerationStrings.Singleton.Culture);
    public string Reminded => ResourceManager?.GetString("Reminded", this.Culture);
    public static string RemindedStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Reminded", EnumerationStrings.Singleton.Culture);
    public string OphtKeratometryDt => ResourceManager?.GetString("OphtKeratometryDt", this.Culture);
    public static string OphtKeratometryDtStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("OphtKeratometryDt", EnumerationStrings.Singleton.Culture);
    public string OphtObjectiveRefractionDt => ResourceManager?.GetString("OphtObjectiveRefractionDt", this.Culture);
    public static string OphtObjectiveRefractionDtStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("OphtObjectiveRefractionDt", EnumerationStrings.Singleton.Culture);
    public string OphtSubjectiveRefractionDt => ResourceManager?.GetString("OphtSubjectiveRefractionDt", this.Culture);
    public static string OphtSubjectiveRefractionDtStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("OphtSubjectiveRefractionDt", EnumerationStrings.Singleton.Culture);
    public string InsuranceDt => ResourceManager?.GetString("InsuranceDt", this.Culture);
    public static string InsuranceDtStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("InsuranceDt", EnumerationStrings.Singleton.Culture);
    public string Operation1 => ResourceManager?.GetString("Operation1", this.Culture);
    public static string Operation1Static => EnumerationStrings.Singleton.ResourceManager?.GetString("Operation1", EnumerationStrings.Singleton.Culture);
    public string Operation2 => ResourceManager?.GetString("Operation2", this.Culture);
    public static string Operation2Static => EnumerationStrings.Singleton.ResourceManager?.GetString("Operation2", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// Announced and looked up like every other key. Removing it means deleting both properties and
    /// its pair of entries in each setter list; otherwise those lists keep announcing a name no
    /// property answers to.
    /// </summary>
    public string Test => ResourceManager?.GetString("Test", this.Culture);
    public static string TestStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Test", EnumerationStrings.Singleton.Culture);
    public string Biweekly => ResourceManager?.GetString("Biweekly", this.Culture);
    public static string BiweeklyStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Biweekly", EnumerationStrings.Singleton.Culture);
    public string ApplyFromPrevious => ResourceManager?.GetString("ApplyFromPrevious", this.Culture);
    public static string ApplyFromPreviousStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("ApplyFromPrevious", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// Although its name ends in Value after Static, this property is an instance property. Only
    /// StaticValueStatic on the next line is static: the modifier decides that, not the name.
    /// </summary>
    public string StaticValue => ResourceManager?.GetString("StaticValue", this.Culture);
    public static string StaticValueStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("StaticValue", EnumerationStrings.Singleton.Culture);
    public string All => ResourceManager?.GetString("All", this.Culture);
    public static string AllStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("All", EnumerationStrings.Singleton.Culture);
    public string Assessment => ResourceManager?.GetString("Assessment", this.Culture);
    public static string AssessmentStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Assessment", EnumerationStrings.Singleton.Culture);
    public string Objective => ResourceManager?.GetString("Objective", this.Culture);
    public static string ObjectiveStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Objective", EnumerationStrings.Singleton.Culture);
    public string Procedure => ResourceManager?.GetString("Procedure", this.Culture);
    public static string ProcedureStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Procedure", EnumerationStrings.Singleton.Culture);
    public string Subjective => ResourceManager?.GetString("Subjective", this.Culture);
    public static string SubjectiveStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Subjective", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// Each T-prefixed numeric name is a separate key. The digits are part of the name only, and no
    /// arithmetic or ordering is applied to them.
    /// </summary>
    public string T001 => ResourceManager?.GetString("T001", this.Culture);
    public static string T001Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T001", EnumerationStrings.Singleton.Culture);
    public string T002 => ResourceManager?.GetString("T002", this.Culture);
    public static string T002Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T002", EnumerationStrings.Singleton.Culture);
    public string T010 => ResourceManager?.GetString("T010", this.Culture);
    public static string T010Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T010", EnumerationStrings.Singleton.Culture);
    public string T011 => ResourceManager?.GetString("T011", this.Culture);
    public static string T011Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T011", EnumerationStrings.Singleton.Culture);
    public string T012 => ResourceManager?.GetString("T012", this.Culture);
    public static string T012Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T012", EnumerationStrings.Singleton.Culture);
    public string T272 => ResourceManager?.GetString("T272", this.Culture);
    public static string T272Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T272", EnumerationStrings.Singleton.Culture);
    public string T273 => ResourceManager?.GetString("T273", this.Culture);
    public static string T273Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T273", EnumerationStrings.Singleton.Culture);
    public string T280 => ResourceManager?.GetString("T280", this.Culture);
    public static string T280Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T280", EnumerationStrings.Singleton.Culture);
    public string T311 => ResourceManager?.GetString("T311", this.Culture);
    public static string T311Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T311", EnumerationStrings.Singleton.Culture);
    public string T316 => ResourceManager?.GetString("T316", this.Culture);
    public static string T316Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T316", EnumerationStrings.Singleton.Culture);
    public string T317 => ResourceManager?.GetString("T317", this.Culture);
    public static string T317Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T317", EnumerationStrings.Singleton.Culture);
    public string T318 => ResourceManager?.GetString("T318", this.Culture);
    public static string T318Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T318", EnumerationStrings.Singleton.Culture);
    public string T320 => ResourceManager?.GetString("T320", this.Culture);
    public static string T320Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T320", EnumerationStrings.Singleton.Culture);
    public string T321 => ResourceManager?.GetString("T321", this.Culture);
    public static string T321Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T321", EnumerationStrings.Singleton.Culture);
    public string T322 => ResourceManager?.GetString("T322", this.Culture);
    public static string T322Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T322", EnumerationStrings.Singleton.Culture);
    public string T323 => ResourceManager?.GetString("T323", this.Culture);
    public static string T323Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T323", EnumerationStrings.Singleton.Culture);
    public string T324 => ResourceManager?.GetString("T324", this.Culture);
    public static string T324Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T324", EnumerationStrings.Singleton.Culture);
    public string T325 => ResourceManager?.GetString("T325", this.Culture);
    public static string T325Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T325", EnumerationStrings.Singleton.Culture);
    public string T326 => ResourceManager?.GetString("T326", this.Culture);
    public static string T326Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T326", EnumerationStrings.Singleton.Culture);
    public string T327 => ResourceManager?.GetString("T327", this.Culture);
    public static string T327Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T327", EnumerationStrings.Singleton.Culture);
    public string T328 => ResourceManager?.GetString("T328", this.Culture);
    public static string T328Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T328", EnumerationStrings.Singleton.Culture);
    public string T330 => ResourceManager?.GetString("T330", this.Culture);
    public static string T330Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T330", EnumerationStrings.Singleton.Culture);
    public string T335 => ResourceManager?.GetString("T335", this.Culture);
    public static string T335Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T335", EnumerationStrings.Singleton.Culture);
    public string T400 => ResourceManager?.GetString("T400", this.Culture);
    public static string T400Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T400", EnumerationStrings.Singleton.Culture);
    public string T405 => ResourceManager?.GetString("T405", this.Culture);
    public static string T405Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T405", EnumerationStrings.Singleton.Culture);
    public string T406 => ResourceManager?.GetString("T406", this.Culture);
    public static string T406Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T406", EnumerationStrings.Singleton.Culture);
    public string T407 => ResourceManager?.GetString("T407", this.Culture);
    public static string T407Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T407", EnumerationStrings.Singleton.Culture);
    public string T410 => ResourceManager?.GetString("T410", this.Culture);
    public static string T410Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T410", EnumerationStrings.Singleton.Culture);
    public string T452 => ResourceManager?.GetString("T452", this.Culture);
    public static string T452Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T452", EnumerationStrings.Singleton.Culture);
    public string T500 => ResourceManager?.GetString("T500", this.Culture);
    public static string T500Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T500", EnumerationStrings.Singleton.Culture);
    public string T501 => ResourceManager?.GetString("T501", this.Culture);
    public static string T501Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T501", EnumerationStrings.Singleton.Culture);
    public string T502 => ResourceManager?.GetString("T502", this.Culture);
    public static string T502Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T502", EnumerationStrings.Singleton.Culture);
    public string T510 => ResourceManager?.GetString("T510", this.Culture);
    public static string T510Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T510", EnumerationStrings.Singleton.Culture);
    public string T511 => ResourceManager?.GetString("T511", this.Culture);
    public static string T511Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T511", EnumerationStrings.Singleton.Culture);
    public string T513 => ResourceManager?.GetString("T513", this.Culture);
    public static string T513Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T513", EnumerationStrings.Singleton.Culture);
    public string T514 => ResourceManager?.GetString("T514", this.Culture);
    public static string T514Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T514", EnumerationStrings.Singleton.Culture);
    public string T515 => ResourceManager?.GetString("T515", this.Culture);
    public static string T515Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T515", EnumerationStrings.Singleton.Culture);
    public string T516 => ResourceManager?.GetString("T516", this.Culture);
    public static string T516Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T516", EnumerationStrings.Singleton.Culture);
    public string T530 => ResourceManager?.GetString("T530", this.Culture);
    public static string T530Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T530", EnumerationStrings.Singleton.Culture);
    public string T532 => ResourceManager?.GetString("T532", this.Culture);
    public static string T532Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T532", EnumerationStrings.Singleton.Culture);
    public string T540 => ResourceManager?.GetString("T540", this.Culture);
    public static string T540Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T540", EnumerationStrings.Singleton.Culture);
    public string T541 => ResourceManager?.GetString("T541", this.Culture);
    public static string T541Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T541", EnumerationStrings.Singleton.Culture);
    public string T550 => ResourceManager?.GetString("T550", this.Culture);
    public static string T550Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T550", EnumerationStrings.Singleton.Culture);
    public string T551 => ResourceManager?.GetString("T551", this.Culture);
    public static string T551Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T551", EnumerationStrings.Singleton.Culture);
    public string T552 => ResourceManager?.GetString("T552", this.Culture);
    public static string T552Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T552", EnumerationStrings.Singleton.Culture);
    public string T553 => ResourceManager?.GetString("T553", this.Culture);
    public static string T553Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T553", EnumerationStrings.Singleton.Culture);
    public string T554 => ResourceManager?.GetString("T554", this.Culture);
    public static string T554Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T554", EnumerationStrings.Singleton.Culture);
    public string T555 => ResourceManager?.GetString("T555", this.Culture);
    public static string T555Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T555", EnumerationStrings.Singleton.Culture);
    public string T556 => ResourceManager?.GetString("T556", this.Culture);
    public static string T556Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T556", EnumerationStrings.Singleton.Culture);
    public string T570 => ResourceManager?.GetString("T570", this.Culture);
    public static string T570Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T570", EnumerationStrings.Singleton.Culture);
    public string T582 => ResourceManager?.GetString("T582", this.Culture);
    public static string T582Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T582", EnumerationStrings.Singleton.Culture);
    public string T590 => ResourceManager?.GetString("T590", this.Culture);
    public static string T590Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T590", EnumerationStrings.Singleton.Culture);
    public string T699 => ResourceManager?.GetString("T699", this.Culture);
    public static string T699Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T699", EnumerationStrings.Singleton.Culture);
    public string T712 => ResourceManager?.GetString("T712", this.Culture);
    public static string T712Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T712", EnumerationStrings.Singleton.Culture);
    public string T713 => ResourceManager?.GetString("T713", this.Culture);
    public static string T713Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T713", EnumerationStrings.Singleton.Culture);
    public string T716 => ResourceManager?.GetString("T716", this.Culture);
    public static string T716Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T716", EnumerationStrings.Singleton.Culture);
    public string T800 => ResourceManager?.GetString("T800", this.Culture);
    public static string T800Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T800", EnumerationStrings.Singleton.Culture);
    public string T804 => ResourceManager?.GetString("T804", this.Culture);
    public static string T804Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T804", EnumerationStrings.Singleton.Culture);
    public string T805 => ResourceManager?.GetString("T805", this.Culture);
    public static string T805Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T805", EnumerationStrings.Singleton.Culture);
    public string T806 => ResourceManager?.GetString("T806", this.Culture);
    public static string T806Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T806", EnumerationStrings.Singleton.Culture);
    public string T851 => ResourceManager?.GetString("T851", this.Culture);
    public static string T851Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T851", EnumerationStrings.Singleton.Culture);
    public string T930 => ResourceManager?.GetString("T930", this.Culture);
    public static string T930Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T930", EnumerationStrings.Singleton.Culture);
    public string T940 => ResourceManager?.GetString("T940", this.Culture);
    public static string T940Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T940", EnumerationStrings.Singleton.Culture);
    public string T957 => ResourceManager?.GetString("T957", this.Culture);
    public static string T957Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T957", EnumerationStrings.Singleton.Culture);
    public string T960 => ResourceManager?.GetString("T960", this.Culture);
    public static string T960Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T960", EnumerationStrings.Singleton.Culture);
    public string T963 => ResourceManager?.GetString("T963", this.Culture);
    public static string T963Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T963", EnumerationStrings.Singleton.Culture);
    public string T964 => ResourceManager?.GetString("T964", this.Culture);
    public static string T964Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T964", EnumerationStrings.Singleton.Culture);
    public string T965 => ResourceManager?.GetString("T965", this.Culture);
    public static string T965Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T965", EnumerationStrings.Singleton.Culture);
    public string T966 => ResourceManager?.GetString("T966", this.Culture);
    public static string T966Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T966", EnumerationStrings.Singleton.Culture);
    public string T967 => ResourceManager?.GetString("T967", this.Culture);
    public static string T967Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T967", EnumerationStrings.Singleton.Culture);
    public string T970 => ResourceManager?.GetString("T970", this.Culture);
    public static string T970Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T970", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// T9701 follows T970 as its own key. The resource file needs both entries for both getters to
    /// return text.
    /// </summary>
    public string T9701 => ResourceManager?.GetString("T9701", this.Culture);
    public static string T9701Static => EnumerationStrings.Singleton.ResourceManager?.GetString("T9701", EnumerationStrings.Singleton.Culture);
    public string ESR => ResourceManager?.GetString("ESR", this.Culture);
    public static string ESRStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("ESR", EnumerationStrings.Singleton.Culture);
    public string Manual => ResourceManager?.GetString("Manual", this.Culture);
    public static string ManualStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Manual", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// This text has no setter of its own. A listener bound to Status hears about it only from the
    /// two setters' lists and from ChangeCulture's reflective round.
    /// </summary>
    public string Status => ResourceManager?.GetString("Status", this.Culture);
    public static string StatusStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Status", EnumerationStrings.Singleton.Culture);
    public string Operation => ResourceManager?.GetString("Operation", this.Culture);
    public static string OperationStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Operation", EnumerationStrings.Singleton.Culture);
    public string OperationTarget => ResourceManager?.GetString("OperationTarget", this.Culture);
    public static string OperationTargetStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("OperationTarget", EnumerationStrings.Singleton.Culture);
    public string Anesthesia => ResourceManager?.GetString("Anesthesia", this.Culture);
    public static string AnesthesiaStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Anesthesia", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// Spelled Lense in the property names, in both notification lists and in the key. Renaming
    /// only some of these breaks either the binding name or the lookup.
    /// </summary>
    public string Lense => ResourceManager?.GetString("Lense", this.Culture);
    public static string LenseStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Lense", EnumerationStrings.Singleton.Culture);
    public string Allergy => ResourceManager?.GetString("Allergy", this.Culture);
    public static string AllergyStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Allergy", EnumerationStrings.Singleton.Culture);
    public string Drug => ResourceManager?.GetString("Drug", this.Culture);
    public static string DrugStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Drug", EnumerationStrings.Singleton.Culture);
    public string Assistant => ResourceManager?.GetString("Assistant", this.Culture);
    public static string AssistantStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Assistant", EnumerationStrings.Singleton.Culture);
    public string Doctor => ResourceManager?.GetString("Doctor", this.Culture);
    public static string DoctorStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Doctor", EnumerationStrings.Singleton.Culture);
    public string Disease => ResourceManager?.GetString("Disease", this.Culture);
    public static string DiseaseStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Disease", EnumerationStrings.Singleton.Culture);
    public string Accident => ResourceManager?.GetString("Accident", this.Culture);
    public static string AccidentStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Accident", EnumerationStrings.Singleton.Culture);
    public string Maternity => ResourceManager?.GetString("Maternity", this.Culture);
    public static string MaternityStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Maternity", EnumerationStrings.Singleton.Culture);
    public string Prevention => ResourceManager?.GetString("Prevention", this.Culture);
    public static string PreventionStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Prevention", EnumerationStrings.Singleton.Culture);
    public string Birthdefect => ResourceManager?.GetString("Birthdefect", this.Culture);
    public static string BirthdefectStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Birthdefect", EnumerationStrings.Singleton.Culture);
    public string EFR_A => ResourceManager?.GetString("EFR_A", this.Culture);
    public static string EFR_AStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("EFR_A", EnumerationStrings.Singleton.Culture);
    public string EFR_B => ResourceManager?.GetString("EFR_B", this.Culture);
    public static string EFR_BStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("EFR_B", EnumerationStrings.Singleton.Culture);
    public string EFR_C => ResourceManager?.GetString("EFR_C", this.Culture);
    public static string EFR_CStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("EFR_C", EnumerationStrings.Singleton.Culture);
    public string EFR_D => ResourceManager?.GetString("EFR_D", this.Culture);
    public static string EFR_DStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("EFR_D", EnumerationStrings.Singleton.Culture);
    public string EFR_E => ResourceManager?.GetString("EFR_E", this.Culture);
    public static string EFR_EStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("EFR_E", EnumerationStrings.Singleton.Culture);
    public string EFR_F => ResourceManager?.GetString("EFR_F", this.Culture);
    public static string EFR_FStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("EFR_F", EnumerationStrings.Singleton.Culture);
    public string Male => ResourceManager?.GetString("Male", this.Culture);
    public static string MaleStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Male", EnumerationStrings.Singleton.Culture);
    public string Female => ResourceManager?.GetString("Female", this.Culture);
    public static string FemaleStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Female", EnumerationStrings.Singleton.Culture);
    public string Electronic => ResourceManager?.GetString("Electronic", this.Culture);
    public static string ElectronicStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Electronic", EnumerationStrings.Singleton.Culture);
    public string Print => ResourceManager?.GetString("Print", this.Culture);
    public static string PrintStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Print", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// Weekday names come from the resource file, not from the culture's date formatting data.
    /// Their translation depends only on the entries supplied for each culture.
    /// </summary>
    public string Monday => ResourceManager?.GetString("Monday", this.Culture);
    public static string MondayStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Monday", EnumerationStrings.Singleton.Culture);
    public string Tuesday => ResourceManager?.GetString("Tuesday", this.Culture);
    public static string TuesdayStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Tuesday", EnumerationStrings.Singleton.Culture);
    public string Wednesday => ResourceManager?.GetString("Wednesday", this.Culture);
    public static string WednesdayStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Wednesday", EnumerationStrings.Singleton.Culture);
    public string Thursday => ResourceManager?.GetString("Thursday", this.Culture);
    public static string ThursdayStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Thursday", EnumerationStrings.Singleton.Culture);
    public string Friday => ResourceManager?.GetString("Friday", this.Culture);
    public static string FridayStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Friday", EnumerationStrings.Singleton.Culture);
    public string Saturday => ResourceManager?.GetString("Saturday", this.Culture);
    public static string SaturdayStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Saturday", EnumerationStrings.Singleton.Culture);
    public string Sunday => ResourceManager?.GetString("Sunday", this.Culture);
    public static string SundayStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("Sunday", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// ResourceManager keeps a resource set once it has loaded it for a culture, so repeated reads
    /// of these getters in the same culture do not reload the resources.
    /// </summary>
    public string GLA => ResourceManager?.GetString("GLA", this.Culture);
    public static string GLAStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("GLA", EnumerationStrings.Singleton.Culture);
    public string CAT => ResourceManager?.GetString("CAT", this.Culture);
    public static string CATStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("CAT", EnumerationStrings.Singleton.Culture);
    public string RET => ResourceManager?.GetString("RET", this.Culture);
    public static string RETStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("RET", EnumerationStrings.Singleton.Culture);
    public string COR => ResourceManager?.GetString("COR", this.Culture);
    public static string CORStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("COR", EnumerationStrings.Singleton.Culture);
    /// <summary>
    /// STB is the last name announced in both setter lists, before each setter's own property name.
    /// </summary>
    public string STB => ResourceManager?.GetString("STB", this.Culture);
    public static string STBStatic => EnumerationStrings.Singleton.ResourceManager?.GetString("STB", EnumerationStrings.Singleton.Culture);
    #endregion
    /// <summary>
    ///   Initializes a new instance of the <see cref="EnumerationStrings" /> class.
    /// </summary>
    public EnumerationStrings()
    {
        // Taken from typeof rather than GetType(), so an instance of a derived class still looks
        // for the resources in this class's assembly.
        Assembly assembly = typeof(EnumerationStrings).Assembly;
        // The base name is the full resource name without culture or file extension.
        // ResourceManager looks for neutral text in this assembly and for culture-specific text in
        // satellite assemblies, and loads nothing until the first GetString. Assigning through the
        // property rather than the field runs the setter's notifications, which reach no one
        // during construction.
        ResourceManager = new ResourceManager("Belvinix.Common.Language.EnumerationStrings", assembly);
    }
}
}
