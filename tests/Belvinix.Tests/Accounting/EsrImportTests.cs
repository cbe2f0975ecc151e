using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Client.Modules.AccountingModule.Tools;
using Belvinix.Common.Data.BusinessEngines;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.DataAccess;
using Belvinix.Tests.DataAccess;
using Moq;
using Xunit;

namespace Belvinix.Tests.Accounting
{
    /// <summary>
    /// The payment files as BookingsVM.Book reads and books them: EsrReader's result handed to the
    /// repository's BookInvoices. Book itself ends in a message through IChildWindowService, which
    /// has a WPF type that Mono cannot load, so it is read, not run.
    /// </summary>
    public class EsrImportTests
    {
        private static readonly IDoctorCh Doctor = new Doctor { EsrParticipantNumber = "12345" };

        /// <summary>
        /// A V11 record of 100 characters: type, participant, the 27-digit reference, the amount in
        /// cents, then the dates (credited on date, yymmdd).
        /// </summary>
        private static string V11(string reference, string cents, string date)
        {
            return "002" + "010012345" + reference + cents + new string(' ', 10) + "240314" + date + "000000" + "000000000" + "0" + "240316" + "000" + "0000";
        }

        private static EsrReader Read(string data, EsrDataType type)
        {
            var reader = new EsrReader(new EntityFactory());
            reader.Read(data, type, new[] { Doctor });
            return reader;
        }

        [Fact]
        public async Task V11AndCsvPaymentsAreReadCountedAndBookedOnTheirSentInvoices()
        {
            // The doctor's 5-digit participant number cuts two more digits from 123456 (check digit
            // 7 dropped); a reference of no doctor keeps its number; a reference not starting with 0
            // is Bad; a line one character short is skipped uncounted.
            var matched = V11("0000012345" + "00000000001234567", "0000012550", "240315");
            var v11 = Read(matched + new string(' ', 26) + "\r\n" +
                           V11("0009999999" + "00000000000000559", "0000002000", "240316") + "\r\n" +
                           V11("0000012345" + "12345678901234567", "0000001000", "240316") + "\r\n" +
                           matched.Substring(1) + "\r\n", EsrDataType.V11);
            var csv = Read("Rechnung;Betrag;Datum\r\n77;40.5;16.03.2024\n55;20;16.03.2024\r\n77;1.00;31.02.2024\r\n", EsrDataType.Csv);

            Assert.Equal((3, 2, 1), (v11.Total, v11.Good, v11.Bad));
            Assert.Equal((3, 2, 1), (csv.Total, csv.Good, csv.Bad));
            var first = v11.Result.First();
            Assert.Equal((1234, 125.50m, new DateTime(2024, 3, 15), (int?)BookingReadingType.Esr, "000001234500000000001234567"),
                (first.InvoiceId, first.Amount, first.Date, first.ReadType, first.Text));
            Assert.Equal(new[] { 1234, 55 }, v11.Result.Select(p => p.InvoiceId));
            Assert.Equal(new[] { (77, 40.5m, new DateTime(2024, 3, 16)), (55, 20m, new DateTime(2024, 3, 16)) },
                csv.Result.Select(p => (p.InvoiceId, p.Amount, p.Date)));
            Assert.Throws<NotSupportedException>(() => Read("", (EsrDataType)2));

            // Invoice 55 does not exist: of each file only the payment of a sent or reminded invoice
            // is booked.
            var sent = Invoice(1234, new InvoiceStatusSent { Id = 1 });
            var reminded = Invoice(77, new InvoiceStatusSent { Id = 2 }, new InvoiceStatusReminded { Id = 3 });
            var repository = new AccountingRepository(new InMemoryContextFactory(sent, reminded), Mock.Of<ISettingsRepository>(),
                Mock.Of<IAuthService>(), new AccountingBusinessEngine());

            Assert.Equal(1, await repository.BookInvoices(v11.Result));
            Assert.Equal(1, await repository.BookInvoices(csv.Result));
            Assert.Equal((InvoiceStatusType.Paid, InvoiceStatusType.Paid), (sent.State, reminded.State));
            Assert.Equal(40.5m, ((InvoiceStatusPaid)reminded.CurrentState).Amount);
        }

        private static Invoice Invoice(int id, params InvoiceStatus[] states)
        {
            return new Invoice
            {
                Id = id, States = states.ToList(), InvoicePositions = new List<InvoicePosition>(), DiagnosisEntries = new List<DiagnosisEntry>()
            };
        }
    }
}
