/*
 * Row for a sent invoice, adding the amount and the send date to the common invoice fields.
 */
using System;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class SentInvoiceSummary : ISentInvoiceSummary
    {
        /// <summary>
        /// Has an Id of its own besides InvoiceId, unlike the open, paid, rejected, reminded and
        /// invalid rows, which carry only InvoiceId.
        /// </summary>
        public int Id { get; set; }
        public int InvoiceId{ get; set; }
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

        public decimal Amount { get; set; }

        public DateTime SendDate { get; set; }        
    }
}
