/*
 * Enumerates six emergency flat-rate categories, A to F, as Enumeration instances with values 0 to
 * 5 and display names EFR_A to EFR_F. Undefined holds a null value for no category. The private
 * constructor keeps the set to these fields.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class EmergencyFlatRateType : Enumeration
    {
        public EmergencyFlatRateType()
        {
        }

        private EmergencyFlatRateType(int? value, String displayName) : base(value, displayName)
        {
        }

        public static EmergencyFlatRateType Undefined = new EmergencyFlatRateType(null, "Undefined");
        public static EmergencyFlatRateType A = new EmergencyFlatRateType(0, "EFR_A");
        public static EmergencyFlatRateType B = new EmergencyFlatRateType(1, "EFR_B");
        public static EmergencyFlatRateType C = new EmergencyFlatRateType(2, "EFR_C");
        public static EmergencyFlatRateType D = new EmergencyFlatRateType(3, "EFR_D");
        public static EmergencyFlatRateType E = new EmergencyFlatRateType(4, "EFR_E");
        public static EmergencyFlatRateType F = new EmergencyFlatRateType(5, "EFR_F");
    }
}
