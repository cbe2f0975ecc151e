/*
 * Lists the recurrence patterns for appointments as Enumeration instances, with Undefined holding
 * a null value.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class RecurringAppointmentType : Enumeration
    {
        public RecurringAppointmentType()
        {
        }

        private RecurringAppointmentType(int? value, String displayName) : base(value, displayName)
        {
        }

        public static RecurringAppointmentType Undefined = new RecurringAppointmentType(null, "Undefined");
        public static RecurringAppointmentType Daily = new RecurringAppointmentType(0, "Daily");
        public static RecurringAppointmentType Weekly = new RecurringAppointmentType(1, "Weekly");
        /// <summary>
        /// Biweekly holds 4, after Annual's 3, so declaration order and value order differ. These
        /// numbers do not match PeriodicityType, where Biweekly is 5 and Daily is 1.
        /// </summary>
        public static RecurringAppointmentType Biweekly = new RecurringAppointmentType(4, "Biweekly");
        public static RecurringAppointmentType Monthly = new RecurringAppointmentType(2, "Monthly");
        public static RecurringAppointmentType Annual = new RecurringAppointmentType(3, "Annual");
    }
}
