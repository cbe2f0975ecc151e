/*
 * Invoice row that stores billing type, billing law and status as nullable ints and turns each
 * into an enum through FromValue on every read. End is derived from Start and Length, and Copy
 * returns a shallow clone.
 */
using System;
using System.Xml.Serialization;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class InvoiceSummary : IInvoiceSummary
    {
        public int Id { get; set; }
        public int? BillingTypeValue { get; set; }

        /// <summary>
        /// Computed from BillingTypeValue on each read and excluded from XML and JSON, so only the
        /// int is serialized.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public BillingModeType BillingModeType
        {
            get
            {
                return BillingTypeValue.FromValue<BillingModeType>();
            }
        }

        public int? BillingLawValue { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public BillingLawType BillingLaw
        {
            get
            {
                return BillingLawValue.FromValue<BillingLawType>();
            }
        }

        public int? InvoiceStatusValue { get; set; }

        /// <summary>
        /// Unlike the two converted properties above, this one has no ignore attributes, so JSON
        /// output carries the converted status next to InvoiceStatusValue.
        /// </summary>
        public InvoiceStatusType InvoiceStatus
        {
            get
            {
                return InvoiceStatusValue.FromValue<InvoiceStatusType>();
            }
        }

        public DateTime StatusDate { get; set; }

        public decimal Amount { get; set; }

        public string InsuranceName { get; set; }
        public string BillerToken { get; set; }
        public DateTime Start { get; set; }
        public int Length { get; set; }
        /// <summary>
        /// End is not stored: Length 30 puts it 30 days after Start, with the same time of day.
        /// </summary>
        public DateTime End { get { return Start.AddDays(Length); } }
        public string AdditionalText { get; set; }
        public string Reason { get; set; }
        /// <summary>
        /// Shallow clone; all fields are strings or value types.
        /// </summary>
        public InvoiceSummary Copy()
        {
            return (InvoiceSummary)this.MemberwiseClone();
        }
    }
}
