/*
 * Offers a yes/no filter on payment differences as Enumeration instances, Yes (0) and No (1), plus
 * All with a null value and the display name "Alle".
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class PaymentDifferenceType : Enumeration
    {
        public PaymentDifferenceType()
        {
        }

        private PaymentDifferenceType(int? value, String displayName) : base(value, displayName)
        {
        }

        public static PaymentDifferenceType All = new PaymentDifferenceType(null, "Alle");
        public static PaymentDifferenceType Yes = new PaymentDifferenceType(0, "Yes");
        public static PaymentDifferenceType No = new PaymentDifferenceType(1, "No");
    }
}
