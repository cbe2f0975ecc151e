/*
 * Holds the AgendaNavigationType instances: Undefined with a null value, then four named choices
 * numbered 0 to 3. Each one's display name matches its field name.
 */
namespace Belvinix.Common.Enumerations
{
    public class AgendaNavigationType : Enumeration
    {
        public static AgendaNavigationType Undefined = new AgendaNavigationType(null, "Undefined");
        public static AgendaNavigationType LastDate = new AgendaNavigationType(0, "LastDate");
        public static AgendaNavigationType Today = new AgendaNavigationType(1, "Today");
        public static AgendaNavigationType SpecificDate = new AgendaNavigationType(2, "SpecificDate");
        public static AgendaNavigationType ToAppointment = new AgendaNavigationType(3, "ToAppointment");

        /// <summary>
        /// Sets no value or name; the static instances are built only through the private
        /// constructor.
        /// </summary>
        public AgendaNavigationType()
        {
        }

        private AgendaNavigationType(int? value, string displayName)
            : base(value, displayName)
        {
        }
    }
}
