/*
 * Checks values that the invoice types derive. A summary maps its stored numbers to the billing
 * mode, billing law and status enumerations and gets its end date. An invoice's state is its
 * status with the highest id, and it falls back when the states are not loaded.
 */
using System;
using Belvinix.Common.Enumerations;
using TestData.Builders;
using TestData.Builders.Complex;
using Xunit;

namespace Belvinix.Tests.Data
{
    public class InvoiceTests
    {
        [Fact]
        public void AnInvoiceSummaryReadsItsModeLawAndStatusFromTheStoredValues()
        {
            var summary = new InvoiceSummaryBuilder().Sent().Get();

            Assert.Equal((BillingModeType.TiersGarant, BillingLawType.Kvg, InvoiceStatusType.Sent),
                (summary.BillingModeType, summary.BillingLaw, summary.InvoiceStatus));
            // With the builder's values, the summary ends 30 days from today.
            Assert.Equal(DateTime.Today.AddDays(30), summary.End);
        }

        [Fact]
        public void AnInvoicesStateIsItsStatusWithTheHighestId()
        {
            var invoice = new InvoiceBuilder().Reminded().Get();

            // Reminded is the builder's status with id 3, the highest one.
            Assert.Equal((InvoiceStatusType.Reminded, 3), (invoice.State, invoice.CurrentState.Id));
            // With the states unloaded, State gives Undefined and CurrentState gives null instead
            // of throwing.
            invoice.States = null;
            Assert.Equal(InvoiceStatusType.Undefined, invoice.State);
            Assert.Null(invoice.CurrentState);
        }
    }
}
