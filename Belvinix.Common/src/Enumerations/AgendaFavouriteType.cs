/*
 * Holds the fixed set of AgendaFavouriteType instances, each pairing a numeric value with a
 * display name passed to the Enumeration base. Undefined has a null value; the named kinds use 0
 * to 6.
 */
namespace Belvinix.Common.Enumerations
{
    public class AgendaFavouriteType : Enumeration
    {
        public static AgendaFavouriteType Undefined = new AgendaFavouriteType(null, "Undefined");
        public static AgendaFavouriteType Status = new AgendaFavouriteType(0, "Status");
        public static AgendaFavouriteType Operation = new AgendaFavouriteType(1, "Operation");
        public static AgendaFavouriteType OperationTarget = new AgendaFavouriteType(2, "OperationTarget");
        public static AgendaFavouriteType Anesthesia = new AgendaFavouriteType(3, "Anesthesia");
        public static AgendaFavouriteType Lense = new AgendaFavouriteType(4, "Lense");
        public static AgendaFavouriteType Allergy = new AgendaFavouriteType(5, "Allergy");
        public static AgendaFavouriteType Drug = new AgendaFavouriteType(6, "Drug");

        /// <summary>
        /// The parameterless constructor sets no value or name, leaving both to the base default
        /// constructor.
        /// </summary>
        public AgendaFavouriteType()
        {
        }

        private AgendaFavouriteType(int? value, string displayName)
            : base(value, displayName)
        {
        }
    }
}
