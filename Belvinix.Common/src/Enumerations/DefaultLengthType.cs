/*
 * Names two default length types, ApplyFromPrevious (0) and StaticValue (1), plus Undefined with a
 * null value. The private constructor keeps the set fixed.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class DefaultLengthType : Enumeration
    {
        public static DefaultLengthType Undefined = new DefaultLengthType(null, "Undefined");
        public static DefaultLengthType ApplyFromPrevious = new DefaultLengthType(0, "ApplyFromPrevious");
        public static DefaultLengthType StaticValue = new DefaultLengthType(1, "StaticValue");

        public DefaultLengthType()
        {
        }

        private DefaultLengthType(int? value, String displayName) : base(value, displayName)
        {
        }
    }
}
