/*
 * Lists the Swiss insurance categories KVG, UVG, IVG, MVG and VVG as Enumeration instances
 * numbered 0 to 4. Undefined holds a null value, and the private constructor keeps the set fixed.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class InsuranceType : Enumeration
    {
        public InsuranceType()
        {
        }

        private InsuranceType(int? value, String displayName) : base(value, displayName)
        {
        }

        public static InsuranceType Undefined = new InsuranceType(null, "Undefined");
        public static InsuranceType Kvg = new InsuranceType(0, "KVG");
        public static InsuranceType Uvg = new InsuranceType(1, "UVG");
        public static InsuranceType Ivg = new InsuranceType(2, "IVG");
        public static InsuranceType Mvg = new InsuranceType(3, "MVG");
        public static InsuranceType Vvg = new InsuranceType(4, "VVG");
    }
}
