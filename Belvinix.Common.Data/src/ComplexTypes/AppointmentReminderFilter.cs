/*
 * Criteria for querying appointment reminders, including a user token, a date range, text, patient
 * and done state; each field can be left null.
 */
using System;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class AppointmentReminderFilter : IAppointmentReminderFilter
    {
        public string UserToken { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public string AppointmentText { get; set; }
        public string Patient { get; set; }
        public bool? IsDone { get; set; }
    }
}
