/*
 * Describes one billable service: its code, tariff, standard amount, flags, and nullable type and
 * purpose codes, plus the texts, prices, invoice positions and invoice block positions attached to
 * it. Setters follow the base Entity change pattern. Setters whose value feeds a computed property
 * also raise that property's name: Type raises ServiceType, Purpose raises PurposeType and
 * ServiceTexts raises Text. The constructor creates only the text and price lists, which AddText,
 * AddPrice and their Remove counterparts rely on, while InvoicePositions and InvoiceBlockPositions
 * start null until assigned. ToInvoicePosition copies values from the service into a new position.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class Service : Entity, IService
    {
        #region Constructor

        /// <summary>
        /// ServiceTexts and ServicePrices get empty lists here so that Text, AddText and AddPrice
        /// work on a new instance. The other two collections stay null.
        /// </summary>
        public Service()
        {
            ServiceTexts = new List<ServiceText>();
            ServicePrices = new List<ServicePrice>();
        }

        #endregion

        #region Properties

        private int _id;
        public override int Id
        {
            get { return _id; }
            set
            {
                if (_id == value) return;
                _id = value;
                IsChanged = true;
                OnPropertyChanged(nameof(Id));
            }
        }

        private int? _type;
        public int? Type
        {
            get { return _type; }
            set
            {
                if (_type == value) return;
                _type = value;
                IsChanged = true;
                // ServiceType is computed from Type, so its name is raised too, before Type's own.
                OnPropertyChanged(nameof(ServiceType));
                OnPropertyChanged(nameof(Type));
            }
        }

        private string _tarmedChapter;
        [StringLength(15)]
        public string TarmedChapter
        {
            get { return _tarmedChapter; }
            set
            {
                // The comparison is ordinal, so a change of letter case alone counts as a change.
                // The length limit of 15 is not checked by the setter.
                if (string.Equals(_tarmedChapter, value, StringComparison.Ordinal)) return;
                _tarmedChapter = value;
                IsChanged = true;
                OnPropertyChanged(nameof(TarmedChapter));
            }
        }

        private string _code;
        /// <summary>
        /// Required and the length limit of 50 are validation attributes. The setter accepts null
        /// or longer values and leaves checking to whatever validates the entity.
        /// </summary>
        [StringLength(50)]
        [Required]
        public string Code
        {
            get { return _code; }
            set
            {
                if (string.Equals(_code, value, StringComparison.Ordinal)) return;
                _code = value;
                IsChanged = true;
                OnPropertyChanged(nameof(Code));
            }
        }

        private int? _codeType;
        public int? CodeType
        {
            get { return _codeType; }
            set
            {
                if (_codeType == value) return;
                _codeType = value;
                IsChanged = true;
                OnPropertyChanged(nameof(CodeType));
            }
        }

        private string _reference;
        [StringLength(8)]
        public string Reference
        {
            get { return _reference; }
            set
            {
                if (string.Equals(_reference, value, StringComparison.Ordinal)) return;
                _reference = value;
                IsChanged = true;
                OnPropertyChanged(nameof(Reference));
            }
        }

        private bool _isLateral;
        public bool IsLateral
        {
            get { return _isLateral; }
            set
            {
                if (_isLateral == value) return;
                _isLateral = value;
                IsChanged = true;
                OnPropertyChanged(nameof(IsLateral));
            }
        }

        private string _tariff;
        /// <summary>
        /// The attributes require a non-null tariff of at most 3 characters, and as elsewhere the
        /// setter checks neither.
        /// </summary>
        [StringLength(3)]
        [Required]
        public string Tariff
        {
            get { return _tariff; }
            set
            {
                if (string.Equals(_tariff, value, StringComparison.Ordinal)) return;
                _tariff = value;
                IsChanged = true;
                OnPropertyChanged(nameof(Tariff));
            }
        }

        private decimal _standardAmount;
        public decimal StandardAmount
        {
            get { return _standardAmount; }
            set
            {
                // Decimal equality ignores scale, so changing 10.0 to 10.00 is not a change and
                // raises nothing.
                if (_standardAmount == value) return;
                _standardAmount = value;
                IsChanged = true;
                OnPropertyChanged(nameof(StandardAmount));
            }
        }

        private bool _isObligatory;
        public bool IsObligatory
        {
            get { return _isObligatory; }
            set
            {
                if (_isObligatory == value) return;
                _isObligatory = value;
                IsChanged = true;
                OnPropertyChanged(nameof(IsObligatory));
            }
        }

        private bool _isDeactivated;
        public bool IsDeactivated
        {
            get { return _isDeactivated; }
            set
            {
                if (_isDeactivated == value) return;
                _isDeactivated = value;
                IsChanged = true;
                OnPropertyChanged(nameof(IsDeactivated));
            }
        }

        private int? _purpose;
        public int? Purpose
        {
            get { return _purpose; }
            set
            {
                if (_purpose == value) return;
                _purpose = value;
                IsChanged = true;
                // PurposeType is derived from Purpose, so listeners of the enumeration view are
                // told as well.
                OnPropertyChanged(nameof(PurposeType));
                OnPropertyChanged(nameof(Purpose));
            }
        }


        /// <summary>
        /// This value is not stored; it reads and writes through Purpose. The setter relies on a
        /// conversion from ServicePurpose to int? and then assigns Purpose, whose setter already
        /// raises PurposeType. When Purpose actually changes, PurposeType is therefore raised
        /// twice.
        /// </summary>
        [NotMapped]
        public ServicePurpose PurposeType
        {
            get { return Enumeration.FromValue<ServicePurpose>(Purpose); }
            set {
                if (PurposeType == value) return;
                Purpose = value;
                IsChanged = true;
                OnPropertyChanged(nameof(PurposeType));
            }
        }

        private ICollection<InvoicePosition> _invoicePositions;
        public virtual ICollection<InvoicePosition> InvoicePositions
        {
            get { return _invoicePositions; }
            set
            {
                // The collection comparison is by reference. Swapping in a new collection with the
                // same items still counts as a change, while editing items inside the current
                // collection raises nothing here.
                if (_invoicePositions == value) return;
                _invoicePositions = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IService.InvoicePositions");
                OnPropertyChanged(nameof(InvoicePositions));
            }
        }

        private ICollection<ServiceText> _serviceTexts;
        public virtual ICollection<ServiceText> ServiceTexts
        {
            get { return _serviceTexts; }
            set
            {
                if (_serviceTexts == value) return;
                _serviceTexts = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IService.ServiceTexts");
                // Text is built from ServiceTexts, so replacing the collection also tells
                // listeners that Text may differ.
                OnPropertyChanged(nameof(Text));
                OnPropertyChanged(nameof(ServiceTexts));
            }
        }

        private ICollection<ServicePrice> _servicePrices;
        public virtual ICollection<ServicePrice> ServicePrices
        {
            get { return _servicePrices; }
            set
            {
                if (_servicePrices == value) return;
                _servicePrices = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IService.ServicePrices");
                OnPropertyChanged(nameof(ServicePrices));
            }
        }

        private ICollection<InvoiceBlockPosition> _invoiceBlockPositions;
        public virtual ICollection<InvoiceBlockPosition> InvoiceBlockPositions
        {
            get { return _invoiceBlockPositions; }
            set
            {
                if (_invoiceBlockPositions == value) return;
                _invoiceBlockPositions = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IService.InvoiceBlockPositions");
                OnPropertyChanged(nameof(InvoiceBlockPositions));
            }
        }

        /// <summary>
        /// These read-only views hand out the same collection objects, typed as IEnumerable of the
        /// interfaces. Callers using IService change the contents only through AddText, AddPrice
        /// and their Remove methods.
        /// </summary>
        IEnumerable<IServiceText> IService.ServiceTexts { get { return ServiceTexts; } }
        IEnumerable<IServicePrice> IService.ServicePrices { get { return ServicePrices; } }
        IEnumerable<IInvoicePosition> IService.InvoicePositions { get { return InvoicePositions; } }
        IEnumerable<IInvoiceBlockPosition> IService.InvoiceBlockPositions { get { return InvoiceBlockPositions; } }
        
        #endregion

        #region NotMapped Properties

        /// <summary>
        /// The value is computed from the nullable Type on each read. It has no setter, so its
        /// change notices come from the Type setter.
        /// </summary>
        public ServiceType ServiceType
        {
            get { return Enumeration.FromValue<ServiceType>(Type); }
        }

        public string Text
        {
            get
            {
                // A null or empty ServiceTexts gives "-". Otherwise the UI culture's two-letter
                // name, lowercased, is matched against Language with ordinal equality. If no text
                // matches, or the match has a null Text, the first text's Text is used, and "-" if
                // that is null too. For example, culture fr-CH gives "fr". Texts for de and fr
                // return the fr text, while texts for de and it return whichever comes first in
                // the collection.
                if (ServiceTexts == null || !ServiceTexts.Any()) return "-";
                var language = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower();
                var text = ServiceTexts.FirstOrDefault(t => t.Language == language)?.Text ?? ServiceTexts.FirstOrDefault()?.Text ?? "-";
                return text;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The cast throws InvalidCastException for an IServicePrice that is not a ServicePrice. A
        /// TarmedServicePrice passes because it derives from ServicePrice. Adding to the collection
        /// raises no notification from this class.
        /// </summary>
        public void AddPrice(IServicePrice price)
        {
            ServicePrices.Add((ServicePrice)price);
        }

        public void RemovePrice(IServicePrice price)
        {
            // The result of Remove is discarded, so removing a price that is not in the list does
            // nothing and reports nothing.
            ServicePrices.Remove((ServicePrice)price);
        }

        /// <summary>
        /// The same cast rule applies as in AddPrice. The new text shows up in Text on its next
        /// read, but Text is not raised here.
        /// </summary>
        public void AddText(IServiceText text)
        {
            ServiceTexts.Add((ServiceText)text);
        }

        public void RemoveText(IServiceText text)
        {
            ServiceTexts.Remove((ServiceText)text);
        }

        /// <summary>
        /// Builds a new position priced at StandardAmount and linked to this service by both Id and
        /// reference, without adding it to InvoicePositions. SortIndex is 0 when InvoicePositions
        /// is null and 1 when it is empty. Otherwise it equals the highest existing SortIndex
        /// rather than one above it, so positions with 2 and 5 give 5.
        /// </summary>
        public IInvoicePosition ToInvoicePosition()
        {
            return new InvoicePosition
            {
                Amount = StandardAmount,
                Reference = Reference,
                ServiceId = Id,
                Service = this,
                SortIndex = InvoicePositions == null ? 0 : InvoicePositions.Any() ? InvoicePositions.Max(p => p.SortIndex) : 1
            };
        }
        #endregion
    }
}
