/*
 * Collects the string keys under which navigation parameters are passed, so the side that sets a
 * parameter and the side that reads it share one spelling. The fields are static readonly, so no
 * code can reassign them after type initialization.
 */
namespace Belvinix.Common.Tools
{
    public static class NavigationParameterNames
    {
        #region Fields

        public static readonly string Mode = "MODE";
        public static readonly string Id = "ID";
        /// <summary>
        /// The agenda date key is the short DATE, unlike the prefixed keys around it.
        /// </summary>
        public static readonly string AgendaMainDate = "DATE";
        public static readonly string AgendaMainAppointmentId = "APPOINTMENT_ID";
        public static readonly string AgendaNavigationType = "AGENDA_NAVIGATION_TYPE";
        public static readonly string RecurringAppointmentId = "RECURRING_APPOINTMENT_ID";
        public static readonly string ConsultationOphtConsultationId = "CONSULTATION_OPHT_CONSULTATION_ID";
        public static readonly string AccountingMainAction = "ACCOUNTING_MAIN_ACTION";

        #endregion
    }
}
