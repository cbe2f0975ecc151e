/*
 * Holds the TreatmentType instances: Undefined with a null value and three treatment kinds
 * numbered 0 to 2, each displayed under its field name.
 */
namespace Belvinix.Common.Enumerations
{
    public class TreatmentType : Enumeration
    {
        public static TreatmentType Undefined = new TreatmentType(null, "Undefined");
        public static TreatmentType InternalMedicineDrugTreatment = new TreatmentType(0, "InternalMedicineDrugTreatment");
        public static TreatmentType OphthalmicDrugTreatment = new TreatmentType(1, "OphthalmicDrugTreatment");
        public static TreatmentType DropTreatment = new TreatmentType(2, "DropTreatment");

        private TreatmentType(int? value, string displayName)
            : base(value, displayName)
        {
        }
        /// <summary>
        /// The parameterless constructor leaves value and name to the base default.
        /// </summary>
        public TreatmentType() { }
    }
}
