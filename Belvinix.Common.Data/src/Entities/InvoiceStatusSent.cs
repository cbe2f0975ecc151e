/*
 * Sent state at sort position 2, recording how the invoice went out. It holds a Url (up to 500
 * characters by annotation), the amount, nullable BillingMode, BillingLaw, SumexTimestamp and
 * SendType codes, the sending User and an optional Insurance. Each setter follows the compare,
 * store, flag, notify pattern. Once sent, the invoice may only be deleted or rendered to PDF.
 */
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using System.ComponentModel.DataAnnotations;

namespace Belvinix.Common.Data.Entities
{
    public class InvoiceStatusSent : InvoiceStatus, IInvoiceStatusSent
    {
        private string _url;
        private decimal _amount;
        private int? _billingMode;
        private int? _billingLaw;
        private int? _sumexTimestamp;
        private int? _sendType;
        private User _user;
        private int _userId;
        private Insurance _insurance;
        /// <summary>
        /// UserId cannot be null and defaults to 0, while InsuranceId may be null when no insurance
        /// is linked.
        /// </summary>
        private int? _insuranceId;

        [StringLength(500)]
        public string Url { get => _url; set { if (!string.Equals(_url, value)) { _url = value; IsChanged = true; OnPropertyChanged(nameof(Url)); } } }
        public decimal Amount { get => _amount; set { if (!Equals(_amount, value)) { _amount = value; IsChanged = true; OnPropertyChanged(nameof(Amount)); } } }
        public int? BillingMode { get => _billingMode; set { if (!Equals(_billingMode, value)) { _billingMode = value; IsChanged = true; OnPropertyChanged(nameof(BillingMode)); } } }
        public int? BillingLaw { get => _billingLaw; set { if (!Equals(_billingLaw, value)) { _billingLaw = value; IsChanged = true; OnPropertyChanged(nameof(BillingLaw)); } } }
        public int? SumexTimestamp { get => _sumexTimestamp; set { if (!Equals(_sumexTimestamp, value)) { _sumexTimestamp = value; IsChanged = true; OnPropertyChanged(nameof(SumexTimestamp)); } } }
        /// <summary>
        /// InvoiceSendType is derived from SendType, so its notification goes out first and
        /// bindings on either property refresh.
        /// </summary>
        public int? SendType { get => _sendType; set { if (!Equals(_sendType, value)) { _sendType = value; IsChanged = true; OnPropertyChanged(nameof(InvoiceSendType)); OnPropertyChanged(nameof(SendType)); } } }
        public User User { get => _user; set { if (_user != value) { _user = value; IsChanged = true; OnPropertyChanged(nameof(User)); } } }
        public int UserId { get => _userId; set { if (_userId != value) { _userId = value; IsChanged = true; OnPropertyChanged(nameof(UserId)); } } }
        public Insurance Insurance { get => _insurance; set { if (_insurance != value) { _insurance = value; IsChanged = true; OnPropertyChanged(nameof(Insurance)); } } }
        public int? InsuranceId { get => _insuranceId; set { if (!Equals(_insuranceId, value)) { _insuranceId = value; IsChanged = true; OnPropertyChanged(nameof(InsuranceId)); } } }
        public override int SortIndex => 2;
        public override bool CanDelete => true;
        public override bool CanSend => false;
        public override bool CanPrint => false;
        public override bool CanPdf => true;
        public override bool CanReopen => false;
        public override bool CanEditInvoice => false;

        public override InvoiceStatusType Type => InvoiceStatusType.Sent;

        /// <summary>
        /// Recomputed from SendType on each read. Unlike SideType on InvoicePosition it has no
        /// JsonIgnore, so Json.NET includes it when serializing.
        /// </summary>
        public InvoiceSendType InvoiceSendType => Enumeration.FromValue<InvoiceSendType>(SendType);
    }
}
