/*
 * Exposes localized texts as pairs of properties, each a resource lookup keyed by nameof of the
 * instance property. The instance getter reads through this object's ResourceManager and Culture,
 * while the matching Static getter reads through Singleton's, for callers that hold no Strings
 * object. The constructor creates the ResourceManager, so a new Strings can look texts up at once.
 * Getters cache nothing, so every read performs a fresh GetString with whatever culture is current
 * at that moment.
 */
using System.ComponentModel;
using System.Resources;

namespace Belvinix.Common.Language
{
    public partial class Strings : INotifyPropertyChanged
    {
        /// <summary>
        /// ?. turns a null ResourceManager into a null result instead of an exception. An absent
        /// key also returns null from GetString.
        /// </summary>
        public string PleaseConfirm
        {
            get { return ResourceManager?.GetString(nameof(PleaseConfirm), Culture); }
        }

        /// <summary>
        /// Uses the same key as the instance property, so both return the same text when this
        /// object and Singleton share a culture. They can differ when the two Culture values
        /// differ.
        /// </summary>
        public static string PleaseConfirmStatic => Singleton.ResourceManager?.GetString(nameof(PleaseConfirm), Singleton.Culture);

        public string ReallySendInvoiceMessage
        {
            // nameof ties the key to the property name; renaming the property changes the key
            // looked up, and the resources must be renamed to match.
            get { return ResourceManager?.GetString(nameof(ReallySendInvoiceMessage), Culture); }
        }

        public static string ReallySendInvoiceMessageStatic => Singleton.ResourceManager?.GetString(nameof(ReallySendInvoiceMessage), Singleton.Culture);

        public string ReallyPrintInvoice
        {
            // With a null Culture, GetString falls back to the current UI culture of the thread.
            get { return ResourceManager?.GetString(nameof(ReallyPrintInvoice), Culture); }
        }

        public static string ReallyPrintInvoiceStatic => Singleton.ResourceManager?.GetString(nameof(ReallyPrintInvoice), Singleton.Culture);

        public string ReallyRemindInvoice
        {
            // A missing key in a specific culture makes ResourceManager fall back through parent
            // cultures to the neutral resources before returning null.
            get { return ResourceManager?.GetString(nameof(ReallyRemindInvoice), Culture); }
        }

        public static string ReallyRemindInvoiceStatic => Singleton.ResourceManager?.GetString(nameof(ReallyRemindInvoice), Singleton.Culture);

        public string BookingSuccessfulMessage
        {
            // Each read calls GetString again, so a Culture change shows in the next value
            // returned.
            get { return ResourceManager?.GetString(nameof(BookingSuccessfulMessage), Culture); }
        }

        public static string BookingSuccessfulMessageStatic => Singleton.ResourceManager?.GetString(nameof(BookingSuccessfulMessage), Singleton.Culture);

        public string ServerIpAddress
        {
            // Keys are matched case-sensitively by default, so the resource entry must be spelled
            // ServerIpAddress exactly.
            get { return ResourceManager?.GetString(nameof(ServerIpAddress), Culture); }
        }

        public static string ServerIpAddressStatic => Singleton.ResourceManager?.GetString(nameof(ServerIpAddress), Singleton.Culture);

        public string PsmName
        {
            // Returns null rather than throwing when the resources hold no PsmName entry.
            get { return ResourceManager?.GetString(nameof(PsmName), Culture); }
        }

        public static string PsmNameStatic => Singleton.ResourceManager?.GetString(nameof(PsmName), Singleton.Culture);

        public string Protocol
        {
            // Follows the same pattern: instance culture here, Singleton culture in
            // ProtocolStatic.
            get { return ResourceManager?.GetString(nameof(Protocol), Culture); }
        }

        public static string ProtocolStatic => Singleton.ResourceManager?.GetString(nameof(Protocol), Singleton.Culture);

        public string ComPort
        {
            // ComPort, DataBits, StopBits, Parity, Handshake and BaudRate are separate keys, each
            // resolved on its own.
            get { return ResourceManager?.GetString(nameof(ComPort), Culture); }
        }

        public static string ComPortStatic => Singleton.ResourceManager?.GetString(nameof(ComPort), Singleton.Culture);

        public string DataBits
        {
            get { return ResourceManager?.GetString(nameof(DataBits), Culture); }
        }

        /// <summary>
        /// Reading DataBitsStatic requires Singleton to be set; only its ResourceManager is guarded
        /// by ?..
        /// </summary>
        public static string DataBitsStatic => Singleton.ResourceManager?.GetString(nameof(DataBits), Singleton.Culture);

        public string StopBits
        {
            get { return ResourceManager?.GetString(nameof(StopBits), Culture); }
        }

        public static string StopBitsStatic => Singleton.ResourceManager?.GetString(nameof(StopBits), Singleton.Culture);

        public string Parity
        {
            get { return ResourceManager?.GetString(nameof(Parity), Culture); }
        }

        public static string ParityStatic => Singleton.ResourceManager?.GetString(nameof(Parity), Singleton.Culture);

        public string Handshake
        {
            get { return ResourceManager?.GetString(nameof(Handshake), Culture); }
        }

        public static string HandshakeStatic => Singleton.ResourceManager?.GetString(nameof(Handshake), Singleton.Culture);

        public string BaudRate
        {
            // The property name doubles as the resource key, so BaudRate looks up the entry
            // BaudRate.
            get { return ResourceManager?.GetString(nameof(BaudRate), Culture); }
        }

        public static string BaudRateStatic => Singleton.ResourceManager?.GetString(nameof(BaudRate), Singleton.Culture);

        public string CardReader
        {
            get { return ResourceManager?.GetString(nameof(CardReader), Culture); }
        }

        public static string CardReaderStatic => Singleton.ResourceManager?.GetString(nameof(CardReader), Singleton.Culture);

        public string MaxRetries
        {
            get { return ResourceManager?.GetString(nameof(MaxRetries), Culture); }
        }

        /// <summary>
        /// Static twins give code without a Strings object the same text through Singleton.
        /// </summary>
        public static string MaxRetriesStatic => Singleton.ResourceManager?.GetString(nameof(MaxRetries), Singleton.Culture);

        public string IntervalBetweenRetries
        {
            get { return ResourceManager?.GetString(nameof(IntervalBetweenRetries), Culture); }
        }

        public static string IntervalBetweenRetriesStatic => Singleton.ResourceManager?.GetString(nameof(IntervalBetweenRetries), Singleton.Culture);

        public string ScLong
        {
            // ScLong, EbLong, GwLong and PhLong each look up their own key; no short entry is
            // derived from a long one.
            get { return ResourceManager?.GetString(nameof(ScLong), Culture); }
        }

        public static string ScLongStatic => Singleton.ResourceManager?.GetString(nameof(ScLong), Singleton.Culture);

        public string EbLong
        {
            get { return ResourceManager?.GetString(nameof(EbLong), Culture); }
        }

        public static string EbLongStatic => Singleton.ResourceManager?.GetString(nameof(EbLong), Singleton.Culture);

        public string GwLong
        {
            get { return ResourceManager?.GetString(nameof(GwLong), Culture); }
        }

        public static string GwLongStatic => Singleton.ResourceManager?.GetString(nameof(GwLong), Singleton.Culture);

        public string PhLong
        {
            get { return ResourceManager?.GetString(nameof(PhLong), Culture); }
        }

        public static string PhLongStatic => Singleton.ResourceManager?.GetString(nameof(PhLong), Singleton.Culture);

        /// <summary>
        /// Ph and PhLong are independent keys; a missing Ph returns null even when PhLong exists.
        /// </summary>
        public string Ph
        {
            get { return ResourceManager?.GetString(nameof(Ph), Culture); }
        }

        public static string PhStatic => Singleton.ResourceManager?.GetString(nameof(Ph), Singleton.Culture);

        public string NV
        {
            // The key is the upper-case NV, and with case-sensitive lookup an entry named Nv would
            // not be found.
            get { return ResourceManager?.GetString(nameof(NV), Culture); }
        }

        public static string NVStatic => Singleton.ResourceManager?.GetString(nameof(NV), Singleton.Culture);

        public string NVLong
        {
            get { return ResourceManager?.GetString(nameof(NVLong), Culture); }
        }

        public static string NVLongStatic => Singleton.ResourceManager?.GetString(nameof(NVLong), Singleton.Culture);

        public string BC
        {
            // BC and BCLong, like NV and NVLong, are looked up separately.
            get { return ResourceManager?.GetString(nameof(BC), Culture); }
        }

        public static string BCStatic => Singleton.ResourceManager?.GetString(nameof(BC), Singleton.Culture);

        public string BCLong
        {
            get { return ResourceManager?.GetString(nameof(BCLong), Culture); }
        }

        public static string BCLongStatic => Singleton.ResourceManager?.GetString(nameof(BCLong), Singleton.Culture);

        public string IopMmhg
        {
            // IopMmhg and IopMmhgLong use distinct keys, so each must exist in the resources to
            // return text.
            get { return ResourceManager?.GetString(nameof(IopMmhg), Culture); }
        }

        public static string IopMmhgStatic => Singleton.ResourceManager?.GetString(nameof(IopMmhg), Singleton.Culture);

        public string IopMmhgLong
        {
            get { return ResourceManager?.GetString(nameof(IopMmhgLong), Culture); }
        }

        public static string IopMmhgLongStatic => Singleton.ResourceManager?.GetString(nameof(IopMmhgLong), Singleton.Culture);

        public string FileNotFound
        {
            // FileNotFound and FileNotFoundMessage are two separate entries; one does not fill in
            // for the other.
            get { return ResourceManager?.GetString(nameof(FileNotFound), Culture); }
        }

        public static string FileNotFoundStatic => Singleton.ResourceManager?.GetString(nameof(FileNotFound), Singleton.Culture);

        public string FileNotFoundMessage
        {
            get { return ResourceManager?.GetString(nameof(FileNotFoundMessage), Culture); }
        }

        public static string FileNotFoundMessageStatic => Singleton.ResourceManager?.GetString(nameof(FileNotFoundMessage), Singleton.Culture);

        public string Yearly
        {
            // Yearly and WeekDay resolve for the current Culture at each read.
            get { return ResourceManager?.GetString(nameof(Yearly), Culture); }
        }

        public static string YearlyStatic => Singleton.ResourceManager?.GetString(nameof(Yearly), Singleton.Culture);

        public string WeekDay
        {
            get { return ResourceManager?.GetString(nameof(WeekDay), Culture); }
        }

        public static string WeekDayStatic => Singleton.ResourceManager?.GetString(nameof(WeekDay), Singleton.Culture);

        public string Dose
        {
            // Dose and DoseType are separate keys with no shared fallback between them.
            get { return ResourceManager?.GetString(nameof(Dose), Culture); }
        }

        public static string DoseStatic => Singleton.ResourceManager?.GetString(nameof(Dose), Singleton.Culture);

        public string DoseType
        {
            get { return ResourceManager?.GetString(nameof(DoseType), Culture); }
        }

        public static string DoseTypeStatic => Singleton.ResourceManager?.GetString(nameof(DoseType), Singleton.Culture);

        public string Interventions
        {
            // Interventions, Injections and LaserTreatments each read their own entry.
            get { return ResourceManager?.GetString(nameof(Interventions), Culture); }
        }

        public static string InterventionsStatic => Singleton.ResourceManager?.GetString(nameof(Interventions), Singleton.Culture);

        public string Injections
        {
            get { return ResourceManager?.GetString(nameof(Injections), Culture); }
        }

        public static string InjectionsStatic => Singleton.ResourceManager?.GetString(nameof(Injections), Singleton.Culture);

        public string LaserTreatments
        {
            get { return ResourceManager?.GetString(nameof(LaserTreatments), Culture); }
        }

        public static string LaserTreatmentsStatic => Singleton.ResourceManager?.GetString(nameof(LaserTreatments), Singleton.Culture);

        public string NoInjections
        {
            // NoInjections is a separate entry from Injections.
            get { return ResourceManager?.GetString(nameof(NoInjections), Culture); }
        }

        public static string NoInjectionsStatic => Singleton.ResourceManager?.GetString(nameof(NoInjections), Singleton.Culture);

        public string Treatments
        {
            get { return ResourceManager?.GetString(nameof(Treatments), Culture); }
        }

        public static string TreatmentsStatic => Singleton.ResourceManager?.GetString(nameof(Treatments), Singleton.Culture);

        public string Eyedrops
        {
            // Treatments and Eyedrops follow the same lookup: this object's Culture, or the UI
            // culture when Culture is null.
            get { return ResourceManager?.GetString(nameof(Eyedrops), Culture); }
        }

        public static string EyedropsStatic => Singleton.ResourceManager?.GetString(nameof(Eyedrops), Singleton.Culture);

        public string AddToInjections
        {
            // AddToInjections and AddToEyedrops read distinct keys through this object's
            // ResourceManager.
            get { return ResourceManager?.GetString(nameof(AddToInjections), Culture); }
        }

        public static string AddToInjectionsStatic => Singleton.ResourceManager?.GetString(nameof(AddToInjections), Singleton.Culture);

        public string AddToEyedrops
        {
            get { return ResourceManager?.GetString(nameof(AddToEyedrops), Culture); }
        }

        /// <summary>
        /// Reads through Singleton, as every Static twin does, so it follows Singleton's Culture
        /// rather than this object's.
        /// </summary>
        public static string AddToEyedropsStatic => Singleton.ResourceManager?.GetString(nameof(AddToEyedrops), Singleton.Culture);

        public Strings()
        {
            // The resources are read from the assembly that contains Strings itself.
            var assembly = typeof(Strings).Assembly;
            // The base name must match the embedded resource's full name; if no usable resources
            // are found, GetString throws MissingManifestResourceException instead of returning
            // null. Each Strings instance builds its own ResourceManager.
            ResourceManager = new ResourceManager("Belvinix.Common.Language.Strings", assembly);
        }
    }
}
