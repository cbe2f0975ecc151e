/*
 * Holds one priced line of an invoice as a change-tracked entity. Each setter compares the new
 * value with the stored one, and only when they differ it stores it, sets IsChanged and raises
 * OnPropertyChanged. Navigation references (Invoice, ServiceProvider, Service) sit beside plain
 * integer keys, and no setter here updates its partner. ServiceProvider and Service can also be
 * reached through IInvoicePosition as IStaff and IService. Both routes write the same field, and
 * both also raise the interface-qualified property name.
 */
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Belvinix.Common.Data.Entities
{
    public class InvoicePosition : Entity, IInvoicePosition
    {
        private int _id;
        private decimal _amount;
        private DateTime _date;
        private int _sortIndex;
        private int _session;
        private string _reference;
        private int? _side;
        private decimal _price;
        private Invoice _invoice;
        private int _invoiceId;
        private Staff _serviceProvider;
        private int _serviceProviderId;
        private Service _service;
        private int _serviceId;

        public override int Id { get => _id; set { if (_id != value) { _id = value; IsChanged = true; OnPropertyChanged(nameof(Id)); } } }
        /// <summary>
        /// Equals on decimals compares numeric value, so assigning 5.00m over a stored 5.0m counts
        /// as no change, and no flag or event follows.
        /// </summary>
        public decimal Amount { get => _amount; set { if (!Equals(_amount, value)) { _amount = value; IsChanged = true; OnPropertyChanged(nameof(Amount)); } } }
        public DateTime Date { get => _date; set { if (!Equals(_date, value)) { _date = value; IsChanged = true; OnPropertyChanged(nameof(Date)); } } }
        public int SortIndex { get => _sortIndex; set { if (_sortIndex != value) { _sortIndex = value; IsChanged = true; OnPropertyChanged(nameof(SortIndex)); } } }
        public int Session { get => _session; set { if (_session != value) { _session = value; IsChanged = true; OnPropertyChanged(nameof(Session)); } } }
        /// <summary>
        /// string.Equals is ordinal and tells null from empty, so replacing null with "" marks the
        /// position changed. StringLength(8) is metadata for validators and the schema; the setter
        /// itself accepts longer text.
        /// </summary>
        [StringLength(8)]
        public string Reference { get => _reference; set { if (!string.Equals(_reference, value)) { _reference = value; IsChanged = true; OnPropertyChanged(nameof(Reference)); } } }
        /// <summary>
        /// SideType is computed from Side, so its notification is raised first and bound views
        /// refresh the derived value as well.
        /// </summary>
        public int? Side { get => _side; set { if (!Equals(_side, value)) { _side = value; IsChanged = true; OnPropertyChanged(nameof(SideType)); OnPropertyChanged(nameof(Side)); } } }
        public decimal Price { get => _price; set { if (!Equals(_price, value)) { _price = value; IsChanged = true; OnPropertyChanged(nameof(Price)); } } }
        public Invoice Invoice { get => _invoice; set { if (_invoice != value) { _invoice = value; IsChanged = true; OnPropertyChanged(nameof(Invoice)); } } }
        public int InvoiceId { get => _invoiceId; set { if (_invoiceId != value) { _invoiceId = value; IsChanged = true; OnPropertyChanged(nameof(InvoiceId)); } } }
        public Staff ServiceProvider { get => _serviceProvider; set { if (_serviceProvider != value) { _serviceProvider = value; IsChanged = true; OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoicePosition.ServiceProvider"); OnPropertyChanged(nameof(ServiceProvider)); } } }
        public int ServiceProviderId { get => _serviceProviderId; set { if (_serviceProviderId != value) { _serviceProviderId = value; IsChanged = true; OnPropertyChanged(nameof(ServiceProviderId)); } } }
        public Service Service { get => _service; set { if (_service != value) { _service = value; IsChanged = true; OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoicePosition.Service"); OnPropertyChanged(nameof(Service)); } } }
        public int ServiceId { get => _serviceId; set { if (_serviceId != value) { _serviceId = value; IsChanged = true; OnPropertyChanged(nameof(ServiceId)); } } }

        /// <summary>
        /// JsonIgnore keeps this out of JSON output; it is recomputed from Side on each read.
        /// </summary>
        [JsonIgnore]
        public SideType SideType => Enumeration.FromValue<SideType>(Side);

        IStaff IInvoicePosition.ServiceProvider
        {
            get { return ServiceProvider; }
            set
            {
                if (ServiceProvider == value) return;
                // The as cast stores null for any IStaff that is not a Staff. Assigning through
                // the ServiceProvider property already sets IsChanged and raises both notification
                // names.
                ServiceProvider = value as Staff;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoicePosition.ServiceProvider");
            }
        }
        IService IInvoicePosition.Service
        {
            get { return Service; }
            set
            {
                if (Service == value) return;
                // Same pattern as ServiceProvider: an IService that is not a Service is stored as
                // null.
                Service = value as Service;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoicePosition.Service");
            }
        }
    }
}
