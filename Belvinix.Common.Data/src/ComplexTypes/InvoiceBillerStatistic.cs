/*
 * Integer amount for a biller token, listed per day in InvoiceDayStatistic.
 */
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class InvoiceBillerStatistic : IInvoiceBillerStatistic
    {
        public string BillerToken { get; set; }
        public int Amount { get; set; }
    }
}
