/*
 * Names the diagnosis code systems as Enumeration instances: ICD_10 (0) and TI_Code (1). Unknown
 * carries a null value when no system is set.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class DiagnosisType : Enumeration
    {
        private DiagnosisType(int? value, String displayName) : base(value, displayName)
        {
        }

        public DiagnosisType()
        {
        }

        public static DiagnosisType Unknown = new DiagnosisType(null, "Unknown");
        public static DiagnosisType Icd10 = new DiagnosisType(0, "ICD_10");
        public static DiagnosisType TiCode = new DiagnosisType(1, "TI_Code");
    }
}
