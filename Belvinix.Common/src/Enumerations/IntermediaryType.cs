/*
 * Lists the intermediary choices as Enumeration instances with values 0 and 1. The null-valued
 * field is named Undefined in code, but its display name reads "NoIntermediary".
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class IntermediaryType : Enumeration
    {
        public IntermediaryType()
        {
        }

        private IntermediaryType(int? value, String displayName) : base(value, displayName)
        {
        }

        public static IntermediaryType Undefined = new IntermediaryType(null, "NoIntermediary");
        public static IntermediaryType MediData = new IntermediaryType(0, "MediData");
        public static IntermediaryType Aerztekasse = new IntermediaryType(1, "AerztekasseCoop");
    }
}
