/*
 * Row for an open invoice: patient, period with a day length, biller, insurance, raw billing type
 * and law codes, and private and public remarks.
 */
using System;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class OpenInvoiceSummary : IOpenInvoiceSummary
    {
        public int InvoiceId { get; set; }

        public int PatientId { get; set; }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        /// <summary>
        /// Length is stored next to Start and End, not derived from them as it is in
        /// InvoiceSummary.
        /// </summary>
        public int Length { get; set; }

        public string PatientName { get; set; }

        public string Biller { get; set; }

        public string Insurance { get; set; }

        public int? BillingType { get; set; }

        public int? BillingLaw { get; set; }

        public string PrivateRemarks { get; set; }

        public string PublicRemarks { get; set; }
    }
}
