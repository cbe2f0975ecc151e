/*
 * One page of invoice bookings together with the current page number and the total page count.
 */
using System.Collections.Generic;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class InvoiceBookingSummary : IInvoiceBookingSummary
    {
        public int CurrentPage { get; set; }
        public int TotalPages { get; set; }
        public IEnumerable<IInvoiceBooking> Bookings { get; set; }
    }
}
