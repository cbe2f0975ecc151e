/*
 * Each property looks up the resource entry whose key is the property's own name, passing Culture.
 * Every read goes back to the ResourceManager, so a text always follows the Culture set at that
 * moment. Nothing is cached in this class.
 */
using System.Globalization;
using System.Resources;

namespace Belvinix.Common.Data.Language
{
    /// <summary>
    /// The warning and validation texts of the data model, read from ValidationStrings.resx in the
    /// style of a resx designer class. A null Culture reads the current UI culture.
    /// </summary>
    public static class ValidationStrings
    {
        /// <summary>
        /// The base name must equal the embedded resource's full name. If it does not, GetString
        /// throws MissingManifestResourceException.
        /// </summary>
        public static ResourceManager ResourceManager { get; } =
            new ResourceManager("Belvinix.Common.Data.Language.ValidationStrings", typeof(ValidationStrings).Assembly);

        /// <summary>
        /// Static and shared, so setting it switches every text below for all callers at once.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// The key literal must match an entry in ValidationStrings.resx. A key with no entry in
        /// any culture makes GetString return null.
        /// </summary>
        public static string PatientDeceased => ResourceManager.GetString("PatientDeceased", Culture);
        public static string PatientInactive => ResourceManager.GetString("PatientInactive", Culture);
        public static string PatientHasAssociate => ResourceManager.GetString("PatientHasAssociate", Culture);
        public static string PatientHasNoBillingMode => ResourceManager.GetString("PatientHasNoBillingMode", Culture);
        public static string PatientNotInsured => ResourceManager.GetString("PatientNotInsured", Culture);
        public static string PatientHasRemarks => ResourceManager.GetString("PatientHasRemarks", Culture);
        public static string PatientHasCave => ResourceManager.GetString("PatientHasCave", Culture);
        public static string PatientHasUnpaidBills => ResourceManager.GetString("PatientHasUnpaidBills", Culture);
        public static string PatientOK => ResourceManager.GetString("PatientOK", Culture);
        public static string PlanningAppointment => ResourceManager.GetString("PlanningAppointment", Culture);
    }
}
