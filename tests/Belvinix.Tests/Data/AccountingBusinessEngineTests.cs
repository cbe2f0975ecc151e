/*
 * Checks AccountingBusinessEngine, built without collaborators, on invoices from the test-data
 * builders. A manual status change is stamped with the current time and becomes the invoice's
 * state. It is refused when the states are not loaded or the invoice is a mock rather than the
 * data type. A service becomes a position appended to the invoice. A diagnosis becomes an entry
 * that is left for the caller to attach.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvinix.Common.Data.BusinessEngines;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.Data
{
    public class AccountingBusinessEngineTests
    {
        private readonly AccountingBusinessEngine _engine = new AccountingBusinessEngine();

        [Fact]
        public void AManualStatusChangeIsStampedNowAndAddedToTheInvoice()
        {
            var invoice = new InvoiceBuilder().Get();
            var status = new InvoiceStatusBuilder().Rejected().With(s => s.Id = 2).Get();
            // Taken before the call so that the stamp can be bounded between this time and the
            // time read after the call.
            var before = DateTime.Now;

            _engine.ChangeInvoiceStatus(invoice, status);

            Assert.InRange(status.Date, before, DateTime.Now);
            Assert.Equal(InvoiceStatusType.Rejected, invoice.State);
        }

        [Fact]
        public void AStatusChangeNeedsTheStatesLoadedAndADataInvoice()
        {
            var status = new InvoiceStatusBuilder().Open().Get();
            var other = new Mock<IInvoice>();
            other.Setup(i => i.States).Returns(new List<IInvoiceStatus>());

            // A null States collection stands for states that were not loaded.
            Assert.Throws<InvalidOperationException>(() =>
                _engine.ChangeInvoiceStatus(new InvoiceBuilder().With(i => i.States = null).Get(), status));
            // The mock's states are loaded as an empty list, so this refusal comes from the
            // invoice not being the data type.
            Assert.Throws<InvalidOperationException>(() => _engine.ChangeInvoiceStatus(other.Object, status));
        }

        [Fact]
        public void AServiceBecomesAPositionOfTheInvoiceAtItsStandardAmount()
        {
            var invoice = new InvoiceBuilder().With(i => i.Id = 7).Get();
            var service = new ServiceBuilder().Tarmed().With(s => s.StandardAmount = 2.5m).With(s => s.Reference = "R1").Get();
            var doctor = new DoctorBuilder().With(d => d.Id = 3).Get();
            var day = new DateTime(2020, 5, 4);

            var position = _engine.AddServicetoInvoice(invoice, day, doctor, SideType.Left, service);

            Assert.Same(position, invoice.InvoicePositions.Last());
            // The builder's invoice already holds five positions, so the count of six shows that
            // the service was appended.
            Assert.Equal(6, invoice.InvoicePositions.Count);
            // Amount comes from StandardAmount, the session is 1, the side is stored as its
            // SideType value, and the provider id (3) and invoice id (7) come from the doctor and
            // the invoice.
            Assert.Equal((2.5m, 1, "R1", day, SideType.Left.Value, 3, 7),
                (position.Amount, position.Session, position.Reference, position.Date, position.Side,
                    position.ServiceProviderId, position.InvoiceId));
            Assert.Throws<InvalidOperationException>(() => _engine.AddServicetoInvoice(
                new InvoiceBuilder().With(i => i.InvoicePositions = null).Get(), day, doctor, SideType.Left, service));
        }

        [Fact]
        public void ADiagnosisBecomesAnEntryThatTheCallerAttaches()
        {
            var invoice = new InvoiceBuilder().With(i => i.Id = 4).Get();
            var diagnosis = new DiagnosisBuilder().With(d => d.Id = 9).Get();

            var entry = _engine.DiagnosisToEntry(diagnosis, invoice);

            Assert.Same(diagnosis, entry.Diagnosis);
            Assert.Equal((9, 4), (entry.DiagnosisId, entry.InvoiceId));
            // The entry points at the invoice, but the invoice's DiagnosisEntries stays null:
            // attaching it is left to the caller.
            Assert.Null(invoice.DiagnosisEntries);
        }
    }
}
