/*
 * Lists how often something repeats, from Once (0) to Yearly, as Enumeration instances. No member
 * has a null value.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class PeriodicityType : Enumeration
    {
        public PeriodicityType()
        {
        }

        /// <summary>
        /// Unlike its siblings, this constructor is public, so callers can build periodicities
        /// beyond the static fields.
        /// </summary>
        public PeriodicityType(int? value, String displayName) : base(value, displayName)
        {
        }

        public static PeriodicityType Once = new PeriodicityType(0, "Once");
        public static PeriodicityType Daily = new PeriodicityType(1, "Daily");
        public static PeriodicityType Weekly = new PeriodicityType(2, "Weekly");
        /// <summary>
        /// Biweekly holds 5, not 3. Values do not follow declaration order: Monthly and Yearly keep
        /// 3 and 4.
        /// </summary>
        public static PeriodicityType Biweekly = new PeriodicityType(5, "Biweekly");
        public static PeriodicityType Monthly = new PeriodicityType(3, "Monthly");
        public static PeriodicityType Yearly = new PeriodicityType(4, "Yearly");
    }
}
