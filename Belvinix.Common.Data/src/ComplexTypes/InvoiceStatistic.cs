/*
 * Invoice counts for one id (failed, rejected, reminded and reminded more than once), plus a list
 * of per-day statistics.
 */
using System.Collections.Generic;
using Belvinix.Common.Interfaces.ComplexTypes;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class InvoiceStatistic : IInvoiceStatistic
    {
        public int Id { get; set; }

        public int AmountFailed { get; set; }

        public int AmountRejected { get; set; }

        public int AmountReminded { get; set; }
        public int AmountRemindedMoreThanOnce { get; set; }

        /// <summary>
        /// The interface exposes the same list read-only through IEnumerable covariance.
        /// </summary>
        public IEnumerable<InvoiceDayStatistic> DayStatistics { get; set; }
        [JsonIgnore]
        IEnumerable<IInvoiceDayStatistic> IInvoiceStatistic.DayStatistics
        {
            get { return DayStatistics; }
        }
    }
}
