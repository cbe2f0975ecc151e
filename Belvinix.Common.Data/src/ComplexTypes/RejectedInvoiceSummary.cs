/*
 * Row for a rejected invoice, adding a status id, the rejection reason, a contact, the rejection
 * date and a processed flag to the common invoice fields.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class RejectedInvoiceSummary : IRejectedInvoiceSummary
    {
        public int InvoiceId { get; set; }
        public int PatientId { get; set; }
        /// <summary>
        /// StatusId is a plain int, unlike InvoiceSummary's nullable status value with enum
        /// conversion.
        /// </summary>
        public int StatusId { get; set; }
        public DateTime Start { get; set; }
        public DateTime End{ get; set; }
        public string PatientName { get; set; }
        public string Biller { get; set; }
        public string Insurance { get; set; }
        public int? BillingType { get; set; }
        public int? BillingLaw { get; set; }
        public string PrivateRemarks { get; set; }
        public string PublicRemarks { get; set; }
        public string Reason { get; set; }
        public string Contact{ get; set; }
        public DateTime RejectiontDate { get; set; }
        /// <summary>
        /// IsProcessed is a plain settable flag; this class holds no logic around it.
        /// </summary>
        public bool IsProcessed { get; set; }
    }
}
