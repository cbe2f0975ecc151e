/*
 * Lists time units with values 0 to 3 and Undefined as null. Only a value and a name are held,
 * with no conversion between units.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class TimeUnitType : Enumeration
    {
        public static TimeUnitType Undefined = new TimeUnitType(null, "Undefined");
        public static TimeUnitType Days = new TimeUnitType(0, "Days");
        public static TimeUnitType Weeks = new TimeUnitType(1, "Weeks");
        public static TimeUnitType Months = new TimeUnitType(2, "Months");
        public static TimeUnitType Years = new TimeUnitType(3, "Years");

        public TimeUnitType() { }

        private TimeUnitType(Int32? value, string displayName) : base(value, displayName)
        {
        }
    }
}
