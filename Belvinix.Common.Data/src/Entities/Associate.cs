using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Attributes;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    /// <summary>
    /// Generic entity for associate (department, specialist, ...)
    /// </summary>
    public class Associate : Entity, IAssociate
    {
        /// <summary>
        /// Associate id
        /// </summary>
        private int _id;

        /// <summary>
        /// Entry name
        /// </summary>
        private string _name;

        /// <summary>
        /// Is the entry the default mail receiver?
        /// </summary>
        private bool _isMailReceiver;

        /// <summary>
        /// Is entry the default legal representative?
        /// </summary>
        private bool _isLegalRepresentative;

        /// <summary>
        /// Depicts the (treatment) role of the entry
        /// </summary>
        private string _role;

        /// <summary>
        /// Associated contact address
        /// </summary>
        private Address _address;

        /// <summary>
        /// Associated address id
        /// </summary>
        private int _addressId;

        /// <summary>
        /// Gets or sets the id of the entry
        /// </summary>
        public override int Id
        {
            get { return _id; }

            set
            {
                // Equal values return early, so re-assigning the current id neither marks the
                // entry changed nor raises a notification.
                if (_id == value) return;
                _id = value;
                IsChanged = true;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Gets or sets the name of the entry
        /// </summary>
        [Required]
        [StringLength(100)]
        public string Name
        {
            get { return _name; }

            set
            {
                // The static string.Equals accepts null on either side and compares ordinally, so
                // a change in letter case alone counts as a change.
                if (string.Equals(_name, value)) return;
                _name = value;
                IsChanged = true;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets the value indicating if the entry is the default mail receiver
        /// </summary>
        public bool IsMailReceiver
        {
            get { return _isMailReceiver; }

            set
            {
                if (_isMailReceiver == value) return;
                _isMailReceiver = value;
                IsChanged = true;
                OnPropertyChanged("IsMailReceiver");
            }
        }

        /// <summary>
        /// Gets or sets the value indicating if the entry is the default legal representative
        /// </summary>
        public bool IsLegalRepresentative
        {
            get { return _isLegalRepresentative; }

            set
            {
                if (_isLegalRepresentative == value) return;
                _isLegalRepresentative = value;
                IsChanged = true;
                OnPropertyChanged("IsLegalRepresentative");
            }
        }

        /// <summary>
        /// Gets or sets the name of treatment role of the entry
        /// </summary>
        [Required]
        [StringLength(50)]
        public string Role
        {
            get { return _role; }

            set
            {
                if (string.Equals(_role, value)) return;
                _role = value;
                IsChanged = true;
                OnPropertyChanged("Role");
            }
        }

        /// <summary>
        /// Gets or sets the entry contact address
        /// </summary>
        [ForeignKey("AddressId")]
        public virtual Address Address
        {
            get { return _address; }

            set
            {
                // Both the interface-qualified name and the plain name are raised, so listeners
                // bound through IAssociate and through the class both refresh.
                if (_address == value) return;
                _address = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAssociate.Address");
                OnPropertyChanged("Address");
            }
        }

        /// <summary>
        /// Gets or sets the entry contact address id
        /// </summary>
        public int AddressId
        {
            get { return _addressId; }

            set
            {
                // AddressId and Address are set independently; assigning one leaves the other as
                // it is. As a non-nullable int, this key makes the address required in the data
                // model.
                if (_addressId == value) return;
                _addressId = value;
                IsChanged = true;
                OnPropertyChanged("AddressId");
            }
        }

        #region Interface implementations

        /// <summary>
        /// Gets or sets the entry contact address
        /// </summary>
        IAddress IAssociate.Address
        {
            get { return Address; }

            set
            {
                if (Address == value) return;
                // The as cast turns any IAddress that is not an Address into null, so only Address
                // instances can be attached through the interface.
                Address = value as Address;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAssociate.Address");
            }
        }

        #endregion
    }
}
