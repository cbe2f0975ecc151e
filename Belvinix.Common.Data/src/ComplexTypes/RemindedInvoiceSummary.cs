/*
 * Row for a reminded invoice, adding the date of the last reminder and the reminder level to the
 * common invoice fields.
 */
using System;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class RemindedInvoiceSummary : IRemindedInvoiceSummary
    {
        public int InvoiceId { get; set; }
        public int PatientId { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string PatientName { get; set; }
        public string Biller { get; set; }
        public string Insurance { get; set; }
        public int? BillingType { get; set; }
        public int? BillingLaw { get; set; }
        public string PrivateRemarks { get; set; }
        public string PublicRemarks { get; set; }
        public DateTime LastReminderDate { get; set; }
        /// <summary>
        /// ReminderLevel is a plain int with no range check here.
        /// </summary>
        public int ReminderLevel { get; set; }
    }
}
