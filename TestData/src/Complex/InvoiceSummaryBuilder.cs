/*
 * Builds InvoiceSummary test entities. The constructor fills in a KVG, tiers-garant invoice of
 * 123.45 with fixed texts. Each fluent method then passes a lambda to the inherited With to set
 * one InvoiceStatusType, stored as its int value, and returns the builder for chaining.
 */
using System;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Enumerations;
namespace TestData.Builders.Complex
{
    public class InvoiceSummaryBuilder : BuilderBase<InvoiceSummary, InvoiceSummaryBuilder>
    {
        public InvoiceSummaryBuilder()
        {
            // No InvoiceStatusValue is set here, so callers pick a status with one of the methods
            // below. Start and StatusDate take today's date, so the built value differs from one
            // test-run day to the next.
            Entity = new InvoiceSummary
            {
                Amount = 123.45M,
                BillerToken = "fm",
                BillingLawValue = (int)BillingLawType.Kvg,
                BillingTypeValue = (int)BillingModeType.TiersGarant,
                AdditionalText = "elektronisch",
                InsuranceName = "Helsana (KVG)",
                Length = 30,
                Reason = "Die Rechnung ist ungültig.",
                Start = DateTime.Today,
                StatusDate = DateTime.Today
            };
        }

        public InvoiceSummaryBuilder Open()
        {
            return With(x => x.InvoiceStatusValue = (int?)InvoiceStatusType.Open);
        }

        public InvoiceSummaryBuilder Invalid()
        {
            return With(x => x.InvoiceStatusValue = (int?)InvoiceStatusType.Incorrect);
        }

        public InvoiceSummaryBuilder Sent()
        {
            return With(x => x.InvoiceStatusValue = (int?)InvoiceStatusType.Sent);
        }

        /// <summary>
        /// Besides setting the status, this replaces the default AdditionalText "elektronisch" with
        /// "2".
        /// </summary>
        public InvoiceSummaryBuilder Reminded()
        {
            return With(x => x.AdditionalText = "2")
                .With(x => x.InvoiceStatusValue = (int?)InvoiceStatusType.Reminded);
        }

        public InvoiceSummaryBuilder Rejected()
        {
            return With(x => x.InvoiceStatusValue = (int?)InvoiceStatusType.Rejected);
        }

        /// <summary>
        /// Replaces the default AdditionalText "elektronisch" with "ESR" and then marks the invoice
        /// as paid.
        /// </summary>
        public InvoiceSummaryBuilder Paid()
        {
            return With(x => x.AdditionalText = "ESR")
                .With(x => x.InvoiceStatusValue = (int?)InvoiceStatusType.Paid);
        }

        public InvoiceSummaryBuilder Deleted()
        {
            return With(x => x.InvoiceStatusValue = (int?)InvoiceStatusType.Deleted);
        }
    }
}
