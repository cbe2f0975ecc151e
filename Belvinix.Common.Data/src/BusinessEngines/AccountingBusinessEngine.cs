/*
 * Builds accounting entities around invoices: it appends a status record to an invoice's state
 * history, adds a service to an invoice as a new position, and wraps a diagnosis as an entry tied
 * to an invoice. Each method casts its interface arguments to the concrete Belvinix.Common.Data
 * entity classes and sets both the navigation property and the foreign-key Id. Callers must
 * therefore pass those concrete types and have the needed collections loaded.
 */
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.Entities;
using System;

namespace Belvinix.Common.Data.BusinessEngines
{
    public class AccountingBusinessEngine : IAccountingBusinessEngine
    {
        public void ChangeInvoiceStatus(IInvoice invoice, IInvoiceStatus status)
        {
            if (invoice == null)
                throw new ArgumentNullException(nameof(invoice));
            if (invoice.States == null)
                throw new InvalidOperationException("Must eager load States on invoice.");
            // The status date is overwritten with the current local time before the type check
            // below, so it is changed even when the method then throws.
            status.Date = DateTime.Now;
            var dataInvoice = invoice as Invoice;
            if (dataInvoice == null)
                throw new InvalidOperationException("The business engine can only deal with Belvinix.Common.Data entities.");
            // The cast throws InvalidCastException if status is not an InvoiceStatus.
            dataInvoice.States.Add((InvoiceStatus) status);
        }

        public IInvoicePosition AddServicetoInvoice(IInvoiceCh invoice, DateTime date, IStaff serviceProvider, SideType side, IService service)
        {
            if (invoice == null)
                throw new ArgumentNullException(nameof(invoice));
            if (invoice.InvoicePositions == null)
                throw new InvalidOperationException("Must eager load InvoicePositions on invoice.");
            // Amount and Reference are copied from the service's defaults, Session starts at 1,
            // and the side enum is stored as a nullable int.
            var position = new InvoicePosition
            {
                Invoice = (Invoice) invoice,
                InvoiceId = invoice.Id,
                Service = (Service) service,
                ServiceId = service.Id,
                ServiceProvider = (Staff) serviceProvider,
                ServiceProviderId = serviceProvider.Id,
                Amount = service.StandardAmount,
                Date = date,
                Reference = service.Reference,
                Session = 1,
                Side = (int?) side
            };
            ((Invoice) invoice).InvoicePositions.Add(position);
            return position;
        }

        /// <summary>
        /// There are no null checks, so a null diagnosis or invoice fails on its Id access; the
        /// entry is returned without being added to any collection.
        /// </summary>
        public IDiagnosisEntry DiagnosisToEntry(IDiagnosis diagnosis, IInvoiceCh invoice)
        {
            return new DiagnosisEntry
            {
                Diagnosis = (Diagnosis) diagnosis,
                DiagnosisId = diagnosis.Id,
                Invoice = (Invoice) invoice,
                InvoiceId = invoice.Id
            };
        }
    }
}
