/*
 * Holds the DayOfWeekType instances and converts them to System.DayOfWeek. The numbering starts
 * with Monday at 0 and ends with Sunday at 6, while System.DayOfWeek starts with Sunday at 0.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class DayOfWeekType : Enumeration
    {
        public static DayOfWeekType Undefined = new DayOfWeekType(null, "Undefined");
        public static DayOfWeekType Monday = new DayOfWeekType(0, "Monday");
        public static DayOfWeekType Tuesday = new DayOfWeekType(1, "Tuesday");
        public static DayOfWeekType Wednesday = new DayOfWeekType(2, "Wednesday");
        public static DayOfWeekType Thursday = new DayOfWeekType(3, "Thursday");
        public static DayOfWeekType Friday = new DayOfWeekType(4, "Friday");
        public static DayOfWeekType Saturday = new DayOfWeekType(5, "Saturday");
        public static DayOfWeekType Sunday = new DayOfWeekType(6, "Sunday");

        public DayOfWeekType()
        {
        }

        private DayOfWeekType(int? value, string displayName)
            : base(value, displayName)
        {
        }

        /// <summary>
        /// The conversion matches the instance itself with == rather than its number, so Monday (0
        /// here) maps to DayOfWeek.Monday (1) and Sunday (6) maps to DayOfWeek.Sunday (0). Casting
        /// the numbers across would shift every day.
        /// </summary>
        public static implicit operator DayOfWeek(DayOfWeekType dayOfWeek)
        {
            if (dayOfWeek == Monday)
                return DayOfWeek.Monday;
            if (dayOfWeek == Tuesday)
                return DayOfWeek.Tuesday;
            if (dayOfWeek == Wednesday)
                return DayOfWeek.Wednesday;
            if (dayOfWeek == Thursday)
                return DayOfWeek.Thursday;
            if (dayOfWeek == Friday)
                return DayOfWeek.Friday;
            if (dayOfWeek == Saturday)
                return DayOfWeek.Saturday;
            if (dayOfWeek == Sunday)
                return DayOfWeek.Sunday;

            // Undefined, or any instance matching none of the seven, falls through to Monday, so
            // an unset day cannot be told apart from Monday after conversion.
            return DayOfWeek.Monday;
        }
    }
}
