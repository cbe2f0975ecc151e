using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Attributes;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    /// <summary>
    /// Insurance data for caretakers and individuals
    /// </summary>
    public class Insurance : Entity, IInsuranceCh
    {
        /// <summary>
        /// Id of the insurance
        /// </summary>
        private int _id;

        /// <summary>
        /// Name of the insurance
        /// </summary>
        private string _name;

        /// <summary>
        /// EAN of the company
        /// </summary>
        private string _insurerEan;

        /// <summary>
        /// EAN of the recipient
        /// </summary>
        private string _recipientEan;

        /// <summary>
        /// BAG code
        /// </summary>
        private string _bagNumber;

        /// <summary>
        /// Indicates if the insurance supports Tiers Payant
        /// </summary>
        private bool _acceptsTiersPayant;

        /// <summary>
        /// Indicates if the insurance support Tiers Payant Sickness
        /// </summary>
        private bool _providesKvg;

        /// <summary>
        /// Indicates if the insurance support Tiers Payant Accident
        /// </summary>
        private bool _providesUvg;

        /// <summary>
        /// Indicates if the insurance support Tiers Payant Invalidity
        /// </summary>
        private bool _providesIvg;

        /// <summary>
        /// Indicates if the insurance support Tiers Payant Military
        /// </summary>
        private bool _providesMvg;

        /// <summary>
        /// Indicates if the insurance support Tiers Payant Accident Insurance
        /// </summary>
        private bool _providesVvg;

        /// <summary>
        /// Patient contacts relations (insurance roles)
        /// </summary>
        private ICollection<PatientInsurance> _patientInsurances;

        /// <summary>
        /// Insurance address
        /// </summary>
        private Address _address;

        /// <summary>
        /// Address id
        /// </summary>
        private int? _addressId;

        /// <summary>
        /// Gets or sets the id of the insurance
        /// </summary>
        public override int Id
        {
            get { return _id; }

            set
            {
                // Re-assigning the current id returns early without marking the insurance changed
                // or raising a notification.
                if (_id == value) return;
                _id = value;
                IsChanged = true;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Gets or sets the name of the insurance
        /// </summary>
        [StringLength(75)]
        [RequiredLocalized]
        public string Name
        {
            get { return _name; }

            set
            {
                if (string.Equals(_name, value)) return;
                _name = value;
                IsChanged = true;
                // ShortName is computed from Name, so its notification has to be raised together
                // with Name's, or bindings to ShortName go stale.
                OnPropertyChanged("ShortName");
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets the display name of the insurance
        /// </summary>
        public string ShortName
        {
            // There is no separate storage, so a null Name yields a null ShortName.
            get { return Name; }
        }

        /// <summary>
        /// Gets or sets the EAN of the insurance company
        /// </summary>
        [RegularExpression(@"\d{13}")]
        [StringLength(13, MinimumLength = 13)]
        [Required]
        public string InsurerEan
        {
            get { return _insurerEan; }

            set
            {
                // The regex and length rules together demand exactly 13 digits. RegularExpression
                // must match the whole value, and Required rejects null, which both other checks
                // let through.
                if (string.Equals(_insurerEan, value)) return;
                _insurerEan = value;
                IsChanged = true;
                OnPropertyChanged("InsurerEan");
            }
        }

        /// <summary>
        /// Gets or sets the EAN of the recipient
        /// </summary>
        [Required]
        [StringLength(13, MinimumLength = 13)]
        [RegularExpression(@"\d{13}")]
        public string RecipientEan
        {
            get { return _recipientEan; }

            set
            {
                // The same rules as InsurerEan apply: required, and exactly 13 digits.
                if (string.Equals(_recipientEan, value)) return;
                _recipientEan = value;
                IsChanged = true;
                OnPropertyChanged("RecipientEan");
            }
        }

        /// <summary>
        /// Gets or sets the BAG code for the insurance
        /// </summary>
        [RegularExpression(@"\d{4}")]
        [StringLength(4)]
        public string BagNumber
        {
            get { return _bagNumber; }

            set
            {
                // This value is not required, so null passes validation. Any other value must be
                // exactly four digits, because the regex is stricter than the maximum length
                // alone.
                if (string.Equals(_bagNumber, value)) return;
                _bagNumber = value;
                IsChanged = true;
                OnPropertyChanged("BagNumber");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the insurance supports Tiers Payant
        /// </summary>
        public bool AcceptsTiersPayant
        {
            get { return _acceptsTiersPayant; }

            set
            {
                // This flag and the Provides flags are independent; no setter here keeps them
                // consistent with each other.
                if (_acceptsTiersPayant == value) return;
                _acceptsTiersPayant = value;
                IsChanged = true;
                OnPropertyChanged("AcceptsTiersPayant");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the insurance supports Tiers Payant Sickness
        /// </summary>
        public bool ProvidesKvg
        {
            get { return _providesKvg; }

            set
            {
                if (_providesKvg == value) return;
                _providesKvg = value;
                IsChanged = true;
                OnPropertyChanged("ProvidesKvg");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the insurance supports Tiers Payant Accident
        /// </summary>
        public bool ProvidesUvg
        {
            get { return _providesUvg; }

            set
            {
                if (_providesUvg == value) return;
                _providesUvg = value;
                IsChanged = true;
                OnPropertyChanged("ProvidesUvg");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the insurance supports Tiers Payant Invalidity
        /// </summary>
        public bool ProvidesIvg
        {
            get { return _providesIvg; }

            set
            {
                if (_providesIvg == value) return;
                _providesIvg = value;
                IsChanged = true;
                OnPropertyChanged("ProvidesIvg");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the insurance supports Tiers Payant Military
        /// </summary>
        public bool ProvidesMvg
        {
            get { return _providesMvg; }

            set
            {
                if (_providesMvg == value) return;
                _providesMvg = value;
                IsChanged = true;
                OnPropertyChanged("ProvidesMvg");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the insurance supports Tiers Payant Accident Insurance
        /// </summary>
        public bool ProvidesVvg
        {
            get { return _providesVvg; }

            set
            {
                if (_providesVvg == value) return;
                _providesVvg = value;
                IsChanged = true;
                OnPropertyChanged("ProvidesVvg");
            }
        }

        /// <summary>
        /// Gets or sets the patient contacts roles
        /// </summary>
        public virtual ICollection<PatientInsurance> PatientInsurances
        {
            get { return _patientInsurances; }

            set
            {
                // The comparison is by reference. Adding or removing items in the existing
                // collection never runs this setter, so it does not mark the insurance changed.
                if (_patientInsurances == value) return;
                _patientInsurances = value;
                IsChanged = true;
                OnPropertyChanged("PatientInsurances");
            }
        }

        /// <summary>
        /// Gets or sets the insurance address
        /// </summary>
        public virtual Address Address
        {
            get { return _address; }

            set
            {
                // The navigation and AddressId are set independently; assigning one leaves the
                // other unchanged.
                if (_address == value) return;
                _address = value;
                IsChanged = true;
                OnPropertyChanged("Address");
            }
        }

        /// <summary>
        /// Gets or sets the address id
        /// </summary>
        public int? AddressId
        {
            get { return _addressId; }

            set
            {
                // The lifted int? comparison treats null as equal to null, so clearing an already
                // empty id does nothing. Null means the insurance has no address.
                if (_addressId == value) return;
                _addressId = value;
                IsChanged = true;
                OnPropertyChanged("AddressId");
            }
        }
    }
}
