/*
 * Builds invoice statuses, each one a separate InvoiceStatus subclass. No constructor sets Entity,
 * so one of the methods must run before the built value is used. Every method replaces Entity
 * instead of changing it. Dates are offsets from DateTime.Now: open at -20 days, error -19, sent
 * -18, rejected -17, reminded -16, deleted -3. Statuses built in that order therefore come out in
 * chronological order.
 */
namespace TestData.Builders
{
    using System;
    using Belvinix.Common.Data.Entities;
    using Belvinix.Common.Enumerations;

    public class InvoiceStatusBuilder : BuilderBase<InvoiceStatus, InvoiceStatusBuilder>
    {

        public InvoiceStatusBuilder Open()
        {

            Entity = new InvoiceStatusOpen
            {
                Date = DateTime.Now.AddDays(-20)
        };
            return this;
        }


        public InvoiceStatusBuilder Error()
        {

            Entity = new InvoiceStatusError
            {
                Date = DateTime.Now.AddDays(-19),
                Reason = "Error"
             };
            return this;
        }

        /// <summary>
        /// The offset is in days and defaults to -18. Passing another value, such as -30, moves the
        /// sent date without changing the other fields.
        /// </summary>
        public InvoiceStatusBuilder Sent(int offset = -18)
        {

            Entity = new InvoiceStatusSent
            {
                Date = DateTime.Now.AddDays(offset),
                Amount = 100m,
                BillingLaw = (int)BillingLawType.Kvg,
                BillingMode = (int)BillingModeType.TiersPayant,
                InsuranceId = 1,
                SendType = (int)InvoiceSendType.Electronic,
                SumexTimestamp = 0,
                UserId = 1,
                Url = "test.pdf"
            };
            return this;
        }

        public InvoiceStatusBuilder Rejected()
        {
            Entity = new InvoiceStatusRejected
            {
                Date = DateTime.Now.AddDays(-17),
                Reason = "Invoice not valid.",
                IsProcessed = false
            };
            return this;
        }

        public InvoiceStatusBuilder Reminded()
        {
            Entity = new InvoiceStatusReminded
            {
                Date = DateTime.Now.AddDays(-16),
                Reason = "Invoice still unpaid.",
                SumexTimestamp = 0,
                ReminderLevel= 1
            };
            return this;
        }

        /// <summary>
        /// Random.Next excludes its upper bound. Date therefore falls 15 to 6 days ago and
        /// ProcessDate 10 to 6 days ago, drawn independently, so ProcessDate can come before Date.
        /// Amount is r.Next(1000, 5000) / 20: a draw of 1001 gives 50.05, so amounts run from 50.00
        /// to 249.95 in steps of 0.05. Esr appears three times in four entries, so it is chosen 75%
        /// of the time. A seeded Random repeats the same values, apart from the time of the call.
        /// </summary>
        public InvoiceStatusBuilder Paid(Random r)
        {
            var readTypes = new[]
            {
                BookingReadingType.Esr,
                BookingReadingType.Esr,
                BookingReadingType.Esr,
                BookingReadingType.Manual,
            };

            var texts = new[]
            {
                "OK",
                "Paid",
                "Done",
                "Finally",
                "Took long enough",
                "Paiment received",
                "Booked",
            };


            Entity = new InvoiceStatusPaid
            {
                Date = DateTime.Now.AddDays(r.Next(-15, -5)),
                Amount = r.Next(1000, 5000) / 20M,
                ProcessDate = DateTime.Now.AddDays(r.Next(-10, -5)),
                ReadType = (int)readTypes[r.Next(readTypes.Length)],
                Text = texts[r.Next(texts.Length)]
            };
            return this;
        }

        public InvoiceStatusBuilder Deleted()
        {
            Entity = new InvoiceStatusDeleted
            {
                Date = DateTime.Now.AddDays(-3),
                Reason = "Not needed"
            };
            return this;
        }
    }
}
