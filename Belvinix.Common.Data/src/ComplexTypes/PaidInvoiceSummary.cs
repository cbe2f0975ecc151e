/*
 * Row for a paid invoice, adding payment and processing dates, the amount due and the amount paid
 * to the common invoice fields.
 */
using System;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class PaidInvoiceSummary : IPaidInvoiceSummary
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

        public DateTime PaymentDate { get; set; }

        public DateTime ProcessDate { get; set; }

        /// <summary>
        /// AmountDue and AmountPaid are kept separately, so any shortfall or overpayment is their
        /// difference; nothing here computes it.
        /// </summary>
        public decimal AmountDue { get; set; }

        public decimal AmountPaid { get; set; }
    }
}
