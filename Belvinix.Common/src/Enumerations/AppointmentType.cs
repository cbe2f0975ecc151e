/*
 * Holds the AppointmentType instances, with Undefined at a null value and three kinds numbered 0
 * to 2, one of them marked obsolete.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class AppointmentType : Enumeration
    {
        public static AppointmentType Undefined = new AppointmentType(null, "Undefined");
        public static AppointmentType PatientAppointment = new AppointmentType(0, "PatientAppointment");
        public static AppointmentType PlanningAppointment = new AppointmentType(1, "PlanningAppointment");
        /// <summary>
        /// Obsolete makes any reference to this field raise a compiler warning, yet the instance is
        /// still created with value 2.
        /// </summary>
        [Obsolete]
        public static AppointmentType OphtOperationAppointment = new AppointmentType(2, "OphtOperationAppointment");

        public AppointmentType()
        {
        }

        private AppointmentType(int? value, string displayName)
            : base(value, displayName)
        {
        }
    }
}
