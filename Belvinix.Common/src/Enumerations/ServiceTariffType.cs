/*
 * Lists the tariff types as shared Enumeration instances. Each real member pairs an integer value
 * with a display name of "T" plus three digits, and Code exposes those digits. Keyed instances
 * come only from the private constructor in the static fields, while the public parameterless
 * constructor makes an instance that is none of them. Code is derived from DisplayName on each
 * read rather than stored, so it always follows the name the instance carries.
 */
using System;

namespace Belvinix.Common.Enumerations
{
	public class ServiceTariffType : Enumeration
	{
		/// <summary>
		/// Unknown has no integer value. Its name also starts with "T", so Code drops that letter
		/// and returns "Unknown" rather than the "000" used for a null name.
		/// </summary>
		public static ServiceTariffType Unknown = new ServiceTariffType(null, "TUnknown");
		/// <summary>
		/// Values run without gaps from 1 here to 71, and the three-digit names rise with them.
		/// Ordering by Value and ordering by Code string therefore agree: Tarmed is 1 with "001",
		/// Migel is 29 with "452". Appending a new member as 72 leaves every existing value
		/// unchanged, while inserting one mid-list and renumbering would shift every later integer.
		/// </summary>
		public static ServiceTariffType Tarmed = new ServiceTariffType(1, "T001");
		public static ServiceTariffType TarmedFlatRates = new ServiceTariffType(2, "T002");
		public static ServiceTariffType SwissDrg = new ServiceTariffType(3, "T010");
		public static ServiceTariffType CommitmentFeesCatalog = new ServiceTariffType(4, "T011");
		public static ServiceTariffType TariffForStationaryServicesOkp = new ServiceTariffType(5, "T012");
		public static ServiceTariffType MedicalTariffLiechtenstein1 = new ServiceTariffType(6, "T272");
		public static ServiceTariffType MedicalTariffLiechtenstein2 = new ServiceTariffType(7, "T273");
		public static ServiceTariffType TariffForeignInvoices = new ServiceTariffType(8, "T280");
		public static ServiceTariffType SwissPhysioTherapistCatalog = new ServiceTariffType(9, "T311");
		public static ServiceTariffType Eal = new ServiceTariffType(10, "T316");
		public static ServiceTariffType EalNew = new ServiceTariffType(11, "T317");
		public static ServiceTariffType EalLiechtenstein = new ServiceTariffType(12, "T318");
		public static ServiceTariffType DentistTariffPpSso = new ServiceTariffType(13, "T320");
		public static ServiceTariffType TariffForDentalTechnicalWorkSso = new ServiceTariffType(14, "T321");
		public static ServiceTariffType DentistTariffForUvMvIvKvSso = new ServiceTariffType(15, "T322");
		public static ServiceTariffType TariffForDentalTechnicalWorkUvMvIvKvSso = new ServiceTariffType(16, "T323");
		public static ServiceTariffType SwissChiropracticsTariff = new ServiceTariffType(17, "T324");
		public static ServiceTariffType SwissOccupationalTherapyTariff = new ServiceTariffType(18, "T325");
		public static ServiceTariffType SwissOrthopedicsShoemakerTariff = new ServiceTariffType(19, "T326");
		public static ServiceTariffType TechnicalOrthopedicApplicationsSvot = new ServiceTariffType(20, "T327");
		public static ServiceTariffType SwissLogopedicsTariff = new ServiceTariffType(21, "T328");
		public static ServiceTariffType TariffForNeurpsychologicApplicationsHPlus = new ServiceTariffType(22, "T330");
		public static ServiceTariffType TariffForDentalTechnicalWorkVzls = new ServiceTariffType(23, "T335");
		public static ServiceTariffType PharmaPlus20 = new ServiceTariffType(24, "T400");
		public static ServiceTariffType AddendaToMedicalTariffs = new ServiceTariffType(25, "T405");
		public static ServiceTariffType RemainingUndefinedServicesMedical = new ServiceTariffType(26, "T406");
		public static ServiceTariffType RemainingUndefinedServicesParamedical = new ServiceTariffType(27, "T407");
		public static ServiceTariffType DrugListWithTariffOld = new ServiceTariffType(28, "T410");
		public static ServiceTariffType Migel = new ServiceTariffType(29, "T452");
		public static ServiceTariffType SvkVblTariff = new ServiceTariffType(30, "T500");
		public static ServiceTariffType SvkTariffSolidOrgans = new ServiceTariffType(31, "T501");
		public static ServiceTariffType SvkTariffForStemcellTransplantation = new ServiceTariffType(32, "T502");
		public static ServiceTariffType SwissTariffForNutritionalConsultingSvde = new ServiceTariffType(33, "T510");
		public static ServiceTariffType SwissTariffForDiabetesConsultingSdg = new ServiceTariffType(34, "T511");
		public static ServiceTariffType TariffForElectricalTreatmentAndConsultationAmbulatoryHPlus = new ServiceTariffType(35, "T513");
		public static ServiceTariffType SwissTariffForNutritionalConsultingAmbulatoryHPlus = new ServiceTariffType(36, "T514");
		public static ServiceTariffType SwissTariffForDiabetesConsultingAmbulatoryHPlus = new ServiceTariffType(37, "T515");
		public static ServiceTariffType SwissTariffForDiabetesConsultingSbk = new ServiceTariffType(38, "T516");
		public static ServiceTariffType SwissSpitexTariff = new ServiceTariffType(39, "T530");
		public static ServiceTariffType CareServiceAmbulatory = new ServiceTariffType(40, "T532");
		public static ServiceTariffType TariffForRentalOfInhalationAndBreathingtherapyEquipment = new ServiceTariffType(41, "T540");
		public static ServiceTariffType TariffLungenliga = new ServiceTariffType(42, "T541");
		public static ServiceTariffType SwissMidwifeTariff = new ServiceTariffType(43, "T550");
		public static ServiceTariffType TariffForMidwifeServicesHospitalHPlusChf = new ServiceTariffType(44, "T551");
		public static ServiceTariffType TariffForMidwifeServicesHospitalHPlusTp = new ServiceTariffType(45, "T552");
		public static ServiceTariffType TariffForAmbulatoryPhysiotherapeuticServicesInHospitalsHPlus = new ServiceTariffType(46, "T553");
		public static ServiceTariffType TariffForAmbulatoryOccupationalTherapyInHospitalsHPlus = new ServiceTariffType(47, "T554");
		public static ServiceTariffType TariffForAmbulatoryLogopedicTreatmentsInHospitalsHPlus = new ServiceTariffType(48, "T555");
		public static ServiceTariffType TariffForMusculoskeletalRehab = new ServiceTariffType(49, "T556");
		public static ServiceTariffType PerformanceOrientedReimburstmentOfApothecaryServices = new ServiceTariffType(50, "T570");
		public static ServiceTariffType TariffForSwissPsycholocists = new ServiceTariffType(51, "T582");
		public static ServiceTariffType AlternativeHealingMethods = new ServiceTariffType(52, "T590");
		public static ServiceTariffType NonTarrifedLaboratoryServices = new ServiceTariffType(53, "T699");
		public static ServiceTariffType CatHospStationnaireVaudoisPourMaladie = new ServiceTariffType(54, "T712");
		public static ServiceTariffType CatHospStationnaireVaudoisPourAccident = new ServiceTariffType(55, "T713");
		public static ServiceTariffType CatHebergementVaudois = new ServiceTariffType(56, "T716");
		public static ServiceTariffType Apdrg32 = new ServiceTariffType(57, "T800");
		public static ServiceTariffType Apdrg41 = new ServiceTariffType(58, "T804");
		public static ServiceTariffType Apdrg5 = new ServiceTariffType(59, "T805");
		public static ServiceTariffType Apdrg6 = new ServiceTariffType(60, "T806");
		public static ServiceTariffType HospitalTariffForPsychiataricServicesStGallen = new ServiceTariffType(61, "T851");
		public static ServiceTariffType HospitalTariffForStationaryServicesVvg = new ServiceTariffType(62, "T930");
		public static ServiceTariffType HospitalTariffForRemainingServices = new ServiceTariffType(63, "T940");
		public static ServiceTariffType ResidentialCareIndexRaiRug12 = new ServiceTariffType(64, "T957");
		public static ServiceTariffType CareServicesStationary = new ServiceTariffType(65, "T960");
		public static ServiceTariffType DayOrNightStructuresAndInhouseSpitexTierFlatRates = new ServiceTariffType(66, "T963");
		public static ServiceTariffType DayOrNightStructuresAndInhouseSpitexTimeTariff = new ServiceTariffType(67, "T964");
		public static ServiceTariffType AcuteAndInterimCareTiers = new ServiceTariffType(68, "T965");
		public static ServiceTariffType AcuteAndInterimCareTimeTariff = new ServiceTariffType(69, "T966");
		public static ServiceTariffType AcuteAndInterimCareFlatRates = new ServiceTariffType(70, "T967");
		/// <summary>
		/// This is the last keyed member: 71 numbered entries plus Unknown make 72 static
		/// instances.
		/// </summary>
		public static ServiceTariffType FlatRatesForNonCareServices = new ServiceTariffType(71, "T970");

		/// <summary>
		/// Creates an instance outside the keyed set. Its Value and DisplayName are whatever the
		/// base parameterless constructor leaves, and that decides whether Code takes the "000"
		/// branch.
		/// </summary>
		public ServiceTariffType() { }

		/// <summary>
		/// Private, so only the static fields above can give a ServiceTariffType a value and
		/// display name. Both are passed unchanged to Enumeration.
		/// </summary>
		private ServiceTariffType(Int32? value, string displayName) : base(
            value, displayName)
		{
		}

        public string Code
        {
            get
            {
                // Substring(1) removes only the first character, so "T320" gives "320" and
                // "TUnknown" gives "Unknown". A null DisplayName, which none of the static members
                // has, gives "000".
                return DisplayName == null ? "000" : DisplayName.Substring(1);
            }
        }
	}
}
