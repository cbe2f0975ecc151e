/*
 * Invoice outcome counts for a single day, with a breakdown per biller.
 */
using System;
using System.Collections.Generic;
using Belvinix.Common.Interfaces.ComplexTypes;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class InvoiceDayStatistic : IInvoiceDayStatistic
    {

        public int Successful { get; set; }

        public int Failure { get; set; }

        public int Rejected { get; set; }
        /// <summary>
        /// Total is summed on every read, e.g. 5 successful, 2 failed and 1 rejected give 8, and
        /// JSON serialization skips it.
        /// </summary>
        [JsonIgnore]
        public int Total
        {
            get { return Successful + Failure + Rejected; }
        }

        public DateTime Day { get; set; }
        #region Implementation of IInvoiceDayStatistic

        public IEnumerable<InvoiceBillerStatistic> BillerStatistic { get; set; }
        /// <summary>
        /// Interface users see the same list read-only through IEnumerable covariance.
        /// </summary>
        [JsonIgnore]
        IEnumerable<IInvoiceBillerStatistic> IInvoiceDayStatistic.BillerStatistic
        {
            get { return BillerStatistic; }
        }

        #endregion
    }
}
