/*
 * Lists the booking reading types as Enumeration instances: Undefined with a null value, ESR as 0
 * and Manual as 1. Valued instances are built only through the private constructor.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class BookingReadingType : Enumeration
    {
        public static BookingReadingType Undefined = new BookingReadingType(null, "Undefined");
        public static BookingReadingType Esr = new BookingReadingType(0, "ESR");
        public static BookingReadingType Manual = new BookingReadingType(1, "Manual");

        public BookingReadingType()
        {
        }

        private BookingReadingType(int? value, String displayName) : base(value, displayName)
        {
        }
    }
}
