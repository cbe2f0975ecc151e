/*
 * Lists the document data kinds, from Patient through Insurance, as Enumeration instances numbered
 * 0 to 10 whose display names end in "Dt". Unlike most sibling types, no instance here has a null
 * value, so there is no Undefined or Unknown member.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class DocumentDataType : Enumeration
    {
        public DocumentDataType()
        {
        }

        private DocumentDataType(int? value, String displayName) : base(value, displayName)
        {
        }

        /// <summary>
        /// Patient holds 0. With no null-valued member, the lowest value in this set is a real data
        /// kind, not an unset marker.
        /// </summary>
        public static DocumentDataType Patient = new DocumentDataType(0, "PatientDt");
        public static DocumentDataType Contact = new DocumentDataType(1, "ContactDt");
        public static DocumentDataType Consultation = new DocumentDataType(2, "ConsultationDt");
        public static DocumentDataType Appointment = new DocumentDataType(3, "AppointmentDt");
        public static DocumentDataType Invoice = new DocumentDataType(4, "InvoiceDt");
        public static DocumentDataType StaffMember = new DocumentDataType(5, "StaffMemberDt");
        /// <summary>
        /// The Opht entries, values 6 to 9, cover glasses, subjective and objective refraction, and
        /// keratometry. Insurance follows them at 10.
        /// </summary>
        public static DocumentDataType OphtGlasses = new DocumentDataType(6, "OphtGlassesDt");
        public static DocumentDataType OphtSubjectiveRefraction = new DocumentDataType(7, "OphtSubjectiveRefractionDt");
        public static DocumentDataType OphtObjectiveRefraction = new DocumentDataType(8, "OphtObjectiveRefractionDt");
        public static DocumentDataType OphtKeratometry = new DocumentDataType(9, "OphtKeratometryDt");
        public static DocumentDataType Insurance = new DocumentDataType(10, "InsuranceDt");
    }
}
