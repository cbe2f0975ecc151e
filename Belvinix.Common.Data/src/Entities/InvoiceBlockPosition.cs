/*
 * Describes one line of a block: a service with its quantity and placement details, and the block
 * it belongs to. The service and the block are each held both as a reference and as an integer
 * key, and the setters never synchronize the two. Every setter returns early on an equal value,
 * otherwise stores it, sets IsChanged and calls OnPropertyChanged. The reference setters also
 * raise the qualified IInvoiceBlockPosition name. The explicit interface setters cast to the class
 * types and forward to the class setters.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    /// <summary>
    /// Funktionsbausteinpositions-Entity
    /// </summary>
    public class InvoiceBlockPosition : Entity, IInvoiceBlockPosition, INotifyPropertyChanged
    {
        private int id;
        private decimal amount;
        private int sortIndex;
        private string reference;
        private int? side;
        private int session;
        private Service service;
        private int serviceId;
        private InvoiceBlock invoiceBlock;
        private int invoiceBlockId;

        /// <summary>
        /// Id
        /// </summary>
        public override int Id
        {
            get { return id; }
            set
            {
                if (id == value)
                    return;
                id = value;
                IsChanged = true;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Anzahl\Häufigkeit
        /// </summary>
        public decimal Amount
        {
            get { return amount; }
            set
            {
                // Decimal comparison is numeric and ignores scale: 2 and 2.00 are equal, so the
                // second assignment keeps the stored scale.
                if (decimal.Equals(amount, value))
                    return;
                amount = value;
                IsChanged = true;
                OnPropertyChanged("Amount");
            }
        }

        /// <summary>
        /// Position in der Funktionsbausteinliste
        /// </summary>
        public int SortIndex
        {
            get { return sortIndex; }
            set
            {
                if (sortIndex == value)
                    return;
                // No uniqueness or range check is made, so two positions may share an index or
                // hold a negative one.
                sortIndex = value;
                IsChanged = true;
                OnPropertyChanged("SortIndex");
            }
        }

        /// <summary>
        /// Textschlüssel
        /// </summary>
        [StringLength(8)]
        public string Reference
        {
            get { return reference; }
            set
            {
                // The comparison is ordinal and case-sensitive, and null and empty differ. The
                // eight-character limit from StringLength is enforced only by validation, not by
                // this setter.
                if (string.Equals(reference, value, System.StringComparison.Ordinal))
                    return;
                reference = value;
                IsChanged = true;
                OnPropertyChanged("Reference");
            }
        }

        /// <summary>
        /// Seite
        /// </summary>
        public int? Side
        {
            get { return side; }
            set
            {
                // This compares the boxed nullables: null equals null, so clearing an unset side
                // does nothing. Setting a value, or clearing a set one, counts as a change.
                if (int.Equals(side, value))
                    return;
                side = value;
                IsChanged = true;
                OnPropertyChanged("Side");
            }
        }

        /// <summary>
        /// Sitzung
        /// </summary>
        public int Session
        {
            get { return session; }
            set
            {
                if (session == value)
                    return;
                session = value;
                IsChanged = true;
                OnPropertyChanged("Session");
            }
        }

        /// <summary>
        /// Leistung
        /// </summary>
        public Service Service
        {
            get { return service; }
            set
            {
                if (service == value)
                    return;
                // ServiceId is left unchanged, so the reference and the key can disagree until
                // both are set.
                service = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceBlockPosition.Service");
                OnPropertyChanged("Service");
            }
        }

        /// <summary>
        /// Leistungs-FK
        /// </summary>
        public int ServiceId
        {
            get { return serviceId; }
            set
            {
                if (serviceId == value)
                    return;
                serviceId = value;
                IsChanged = true;
                OnPropertyChanged("ServiceId");
            }
        }

        /// <summary>
        /// Funktionsbaustein
        /// </summary>
        public InvoiceBlock InvoiceBlock
        {
            get { return invoiceBlock; }
            set
            {
                if (invoiceBlock == value)
                    return;
                // Setting the reference neither adds this position to the block's
                // InvoiceBlockPositions nor updates InvoiceBlockId.
                invoiceBlock = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceBlockPosition.InvoiceBlock");
                OnPropertyChanged("InvoiceBlock");
            }
        }

        /// <summary>
        /// Funktionsbaustein-FK
        /// </summary>
        public int InvoiceBlockId
        {
            get { return invoiceBlockId; }
            set
            {
                if (invoiceBlockId == value)
                    return;
                invoiceBlockId = value;
                IsChanged = true;
                OnPropertyChanged("InvoiceBlockId");
            }
        }

        IInvoiceBlock IInvoiceBlockPosition.InvoiceBlock
        {
            get { return InvoiceBlock; }
            set
            {
                if (InvoiceBlock == value)
                    return;
                // The as-cast stores null for any IInvoiceBlock that is not an InvoiceBlock. The
                // InvoiceBlock setter it calls already flags the change and raises both names.
                InvoiceBlock = value as InvoiceBlock;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceBlockPosition.InvoiceBlock");
            }
        }

        IService IInvoiceBlockPosition.Service
        {
            get { return Service; }
            set
            {
                if (Service == value)
                    return;
                // Service follows the same pattern: an IService that is not a Service becomes
                // null, and the early-return check uses reference equality.
                Service = value as Service;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceBlockPosition.Service");
            }
        }
    }
}
