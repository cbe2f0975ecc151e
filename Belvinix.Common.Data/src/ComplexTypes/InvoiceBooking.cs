/*
 * One payment booking for an invoice number: user, patient, payment and processing dates, amount,
 * an optional read type and a payment difference.
 */
using System;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class InvoiceBooking : IInvoiceBooking
    {
        public int InvoiceNumber { get; set; }

        public string User { get; set; }

        public string Patient { get; set; }

        public DateTime PaymentDate { get; set; }
        public DateTime ProcessDate { get; set; }

        public decimal Amount { get; set; }

        public int? ReadType { get; set; }
        public decimal PaymentDifference { get; set; }
    }
}
