/*
 * Distinguishes Dignity (0) from Section (1) as Enumeration instances, with Unknown holding a null
 * value. Values and display names come only through the private constructor.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class DignitySectionType : Enumeration
    {
        private DignitySectionType(int? value, String displayName) : base(value, displayName)
        {
        }

        public DignitySectionType()
        {
        }

        public static DignitySectionType Unknown = new DignitySectionType(null, "Unknown");
        public static DignitySectionType Dignity = new DignitySectionType(0, "Dignity");
        public static DignitySectionType Section = new DignitySectionType(1, "Section");
    }
}
