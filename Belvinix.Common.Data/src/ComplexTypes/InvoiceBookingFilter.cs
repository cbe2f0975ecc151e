/*
 * Paged query for invoice bookings: PageIndex and PageSize select the page, and the nullable
 * fields hold optional criteria mirroring InvoiceBooking's fields.
 */
using System;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class InvoiceBookingFilter : IInvoiceBookingFilter
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string BillerToken { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public int? InvoiceNumber { get; set; }
        public string PatientName { get; set; }
        public decimal? Amount { get; set; }
        public int? ReadType { get; set; }
        /// <summary>
        /// PaymentDifference is a bool here although InvoiceBooking stores a decimal, so it holds a
        /// yes/no criterion, not an amount.
        /// </summary>
        public bool? PaymentDifference { get; set; }
    }
}
