/*
 * Lists the filters for searching consultations as Enumeration instances: Subjective (0),
 * Objective (1), Procedure (2) and Assessment (3).
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class OphtConsultationSearchFilterType : Enumeration
    {
        public OphtConsultationSearchFilterType()
        {
        }

        private OphtConsultationSearchFilterType(int? value, String displayName) : base(value, displayName)
        {
        }

        /// <summary>
        /// All takes the null value rather than a number, so the no-filter choice is the only
        /// member without a Value.
        /// </summary>
        public static OphtConsultationSearchFilterType All = new OphtConsultationSearchFilterType(null, "All");
        public static OphtConsultationSearchFilterType Subjective = new OphtConsultationSearchFilterType(0, "Subjective");
        public static OphtConsultationSearchFilterType Objective = new OphtConsultationSearchFilterType(1, "Objective");
        public static OphtConsultationSearchFilterType Procedure = new OphtConsultationSearchFilterType(2, "Procedure");
        public static OphtConsultationSearchFilterType Assessment = new OphtConsultationSearchFilterType(3, "Assessment");
    }
}
