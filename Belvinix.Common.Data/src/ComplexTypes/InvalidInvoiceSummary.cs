/*
 * Row describing an invalid invoice: patient, period, biller, insurance, remarks, the attempt date
 * and the error text.
 */
using System;
using System.Xml.Serialization;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class InvalidInvoiceSummary : IInvalidInvoiceSummary
    {
        public int InvoiceId { get; set; }
        public int PatientId { get; set; }
        public DateTime Start { get; set; }
        public DateTime End{ get; set; }
        /// <summary>
        /// Length is stored separately from Start and End, and nothing here keeps the three
        /// consistent, unlike InvoiceSummary, which derives End.
        /// </summary>
        public int Length { get; set; }
        public string PatientName { get; set; }
        public string Biller { get; set; }
        public string Insurance { get; set; }
        /// <summary>
        /// BillingType and BillingLaw are raw nullable ints, not the enum types that InvoiceSummary
        /// converts them to.
        /// </summary>
        public int? BillingType { get; set; }
        public int? BillingLaw { get; set; }
        public string PrivateRemarks { get; set; }
        public string PublicRemarks { get; set; }
        public DateTime AttemptDate { get; set; }
        public string Error { get; set; }
    }
}
