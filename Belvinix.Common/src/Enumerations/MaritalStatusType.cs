/*
 * Lists the marital statuses as Enumeration instances: Unmarried (0), Married (1), Divorced (2)
 * and Widowed (3), with Unknown holding a null value. Valued instances come only from the private
 * constructor.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class MaritalStatusType : Enumeration
    {
        public MaritalStatusType()
        {
        }

        private MaritalStatusType(int? value, String displayName) : base(value, displayName)
        {
        }

        public static MaritalStatusType Unknown = new MaritalStatusType(null, "Unknown");
        public static MaritalStatusType Unmarried = new MaritalStatusType(0, "Unmarried");
        public static MaritalStatusType Married = new MaritalStatusType(1, "Married");
        public static MaritalStatusType Divorced = new MaritalStatusType(2, "Divorced");
        public static MaritalStatusType Widowed = new MaritalStatusType(3, "Widowed");
    }
}
