/*
 * Lists Male (0) and Female (1) as Enumeration instances, with Unknown given a null value. Only
 * the private constructor sets values and display names.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class GenderType : Enumeration
    {
        private GenderType(int? value, String displayName) : base(value, displayName)
        {
        }

        public GenderType()
        {
        }

        public static GenderType Unknown = new GenderType(null, "Unknown");
        public static GenderType Male = new GenderType(0, "Male");
        public static GenderType Female = new GenderType(1, "Female");
    }
}
