/*
 * Base for the states an invoice passes through. It keeps the fields every state shares (date,
 * reason text, owning invoice) with the same compare, store, flag and notify setters, and it
 * leaves each subclass to supply a fixed sort position, a type tag and yes/no permissions for
 * actions on the invoice. FromType turns a type tag back into a new subclass instance.
 */
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using System;
using System.ComponentModel.DataAnnotations;

namespace Belvinix.Common.Data.Entities
{
    public abstract class InvoiceStatus : Entity, IInvoiceStatus
    {
        private int _id;
        private DateTime _date;
        private string _reason;
        private Invoice _invoice;
        private int _invoiceId;

        public override int Id { get => _id; set { if (_id != value) { _id = value; IsChanged = true; OnPropertyChanged(nameof(Id)); } } }
        public DateTime Date { get => _date; set { if (!Equals(_date, value)) { _date = value; IsChanged = true; OnPropertyChanged(nameof(Date)); } } }
        [StringLength(3000)]
        public string Reason { get => _reason; set { if (!string.Equals(_reason, value)) { _reason = value; IsChanged = true; OnPropertyChanged(nameof(Reason)); } } }
        /// <summary>
        /// The interface-qualified name is raised too, so listeners bound through IInvoiceStatus
        /// see changes made via the class property.
        /// </summary>
        public Invoice Invoice { get => _invoice; set { if (_invoice != value) { _invoice = value; IsChanged = true; OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceStatus.Invoice"); OnPropertyChanged(nameof(Invoice)); } } }
        public int InvoiceId { get => _invoiceId; set { if (_invoiceId != value) { _invoiceId = value; IsChanged = true; OnPropertyChanged(nameof(InvoiceId)); } } }

        IInvoice IInvoiceStatus.Invoice
        {
            get { return Invoice; }
            set
            {
                if (Invoice == value) return;
                // Any IInvoice that is not an Invoice is stored as null by the as cast.
                Invoice = value as Invoice;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceStatus.Invoice");
            }
        }
        /// <summary>
        /// Fixed per subclass, from 0 for Open through 1 Error, 2 Sent, 3 Paid, 4 Reminded, 5
        /// Rejected to 6 for Deleted.
        /// </summary>
        public abstract int SortIndex { get; }

        public abstract bool CanDelete { get; }
        public abstract bool CanSend { get; }
        public abstract bool CanPrint { get; }
        public abstract bool CanPdf { get; }
        public abstract bool CanReopen { get; }
        public abstract bool CanEditInvoice { get; }

        public abstract InvoiceStatusType Type { get; }

        /// <summary>
        /// Returns a new instance with default fields (Id 0, no Invoice, default Date), so the
        /// caller must fill them in. For example Incorrect yields InvoiceStatusError. A value that
        /// matches none of the checks throws InvalidOperationException.
        /// </summary>
        public static InvoiceStatus FromType(InvoiceStatusType status)
        {
            if (status == InvoiceStatusType.Open) return new InvoiceStatusOpen();
            if (status == InvoiceStatusType.Incorrect) return new InvoiceStatusError();
            if (status == InvoiceStatusType.Sent) return new InvoiceStatusSent();
            if (status == InvoiceStatusType.Paid) return new InvoiceStatusPaid();
            if (status == InvoiceStatusType.Rejected) return new InvoiceStatusRejected();
            if (status == InvoiceStatusType.Reminded) return new InvoiceStatusReminded();
            if (status == InvoiceStatusType.Deleted) return new InvoiceStatusDeleted();
            throw new InvalidOperationException("Cannot create unknown invoice status.");
        }
    }
}
