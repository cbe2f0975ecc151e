/*
 * Distinguishes two operation visits, First (0) and Second (1), whose display names are
 * "Operation1" and "Operation2". Undefined holds a null value.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class OperationVisitType : Enumeration
    {
        public OperationVisitType()
        {
        }

        private OperationVisitType(int? value, String displayName) : base(value, displayName)
        {
        }

        public static OperationVisitType Undefined = new OperationVisitType(null, "Undefined");
        public static OperationVisitType First = new OperationVisitType(0, "Operation1");
        public static OperationVisitType Second = new OperationVisitType(1, "Operation2");
    }
}
