/*
 * Holds a doctor record built on Staff: Swiss billing and registration numbers, bank details, two
 * addresses and a list of dignity-section entries. It exposes them through typed properties and,
 * explicitly, through IDoctorCh. Each setter follows one pattern: it compares with the current
 * value and returns early when they are equal. Otherwise it stores the value, sets IsChanged and
 * raises OnPropertyChanged, so change tracking and bindings react only to real changes. Navigation
 * properties raise both their own name and the interface-qualified name. The IDoctorCh members
 * cast interface values to the concrete entity types and write through the typed properties, so
 * each value has one backing field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Belvinix.Common.Interfaces.Entities;

// ReSharper disable PossibleNullReferenceException
namespace Belvinix.Common.Data.Entities
{
    public class Doctor : Staff, IDoctorCh
    {
        /// <summary>
        /// Backing fields are written only by the matching property setters below, which keeps
        /// IsChanged and the change notifications in step with the stored values.
        /// </summary>
        private bool _canSendInvoices;
        private string _eanNumber;
        private string _zsrNumber;
        private string _nifNumber;
        private string _speciality;
        private int? _canton;
        private string _statisticsPassword;
        /// <summary>
        /// Address and AddressId, like BankAddress and BankAddressId, are independent fields:
        /// setting the navigation object leaves the id as it is, and the reverse.
        /// </summary>
        private Address _address;
        private int? _addressId;
        private ICollection<DoctorDignitySectionEntry> _dignitySections;
        private string _bankName;
        private Address _bankAddress;
        private int? _bankAddressId;
        private string _bankEsrAccount;
        private string _esrParticipantNumber;
        private string _vatNumber;

        public Doctor()
        {
        }
        #region IDoctorCh Members

        public bool CanSendInvoices
        {
            get { return _canSendInvoices; }
            set
            {
                // Returning on an unchanged value keeps a repeated assignment, such as a binding
                // writing back the same value, from flagging the entity as changed.
                if (_canSendInvoices == value)
                    return;
                _canSendInvoices = value;
                IsChanged = true;
                OnPropertyChanged("CanSendInvoices");
            }
        }

        /// <summary>
        /// Requires exactly thirteen digits, for example "1234567890123"; twelve digits or any
        /// letter fail the pattern. DataAnnotations lets a null value pass both attributes, so the
        /// number can be left unset.
        /// </summary>
        [RegularExpression("^\\d{13}$"), StringLength(13, MinimumLength = 13)]
        public string EanNumber
        {
            get { return _eanNumber; }
            set
            {
                // Ordinal comparison is case-sensitive and treats two nulls as equal, so changing
                // "a" to "A" counts as a change while null to null does not.
                if (string.Equals(_eanNumber, value, StringComparison.Ordinal))
                    return;
                _eanNumber = value;
                IsChanged = true;
                OnPropertyChanged("EanNumber");
            }
        }

        /// <summary>
        /// Requires one capital letter followed by six digits, e.g. "A123456"; a lower-case
        /// "a123456" fails the pattern.
        /// </summary>
        [RegularExpression("^[A-Z]\\d{6}$"), StringLength(7, MinimumLength = 7)]
        public string ZsrNumber
        {
            get { return _zsrNumber; }
            set
            {
                if (string.Equals(_zsrNumber, value, StringComparison.Ordinal))
                    return;
                _zsrNumber = value;
                IsChanged = true;
                OnPropertyChanged("ZsrNumber");
            }
        }

        [RegularExpression("^\\d{6}$"), StringLength(6, MinimumLength = 6)]
        public string NifNumber
        {
            get { return _nifNumber; }
            set
            {
                if (string.Equals(_nifNumber, value, StringComparison.Ordinal))
                    return;
                _nifNumber = value;
                IsChanged = true;
                OnPropertyChanged("NifNumber");
            }
        }

        [StringLength(40)]
        public string Speciality
        {
            get { return _speciality; }
            set
            {
                if (string.Equals(_speciality, value, StringComparison.Ordinal))
                    return;
                _speciality = value;
                IsChanged = true;
                OnPropertyChanged("Speciality");
            }
        }

        public int? Canton
        {
            get { return _canton; }
            set
            {
                // Nullable.Equals treats null and null as equal and otherwise compares the values,
                // so clearing an already empty canton raises nothing.
                if (Nullable.Equals(_canton, value))
                    return;
                _canton = value;
                IsChanged = true;
                OnPropertyChanged("Canton");
            }
        }

        [StringLength(512)]
        public string StatisticsPassword
        {
            get { return _statisticsPassword; }
            set
            {
                if (string.Equals(_statisticsPassword, value, StringComparison.Ordinal))
                    return;
                _statisticsPassword = value;
                IsChanged = true;
                OnPropertyChanged("StatisticsPassword");
            }
        }

        public Address Address
        {
            get { return _address; }
            set
            {
                // object.Equals counts two nulls or the same instance as equal and otherwise
                // defers to Address's own Equals, so whether a distinct but matching address
                // counts as a change depends on that method.
                if (Equals(_address, value))
                    return;
                _address = value;
                IsChanged = true;
                // Also raised with the interface-qualified name so that code bound through
                // IDoctorCh.Address sees the update.
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IDoctorCh.Address");
                OnPropertyChanged("Address");
            }
        }

        public int? AddressId
        {
            get { return _addressId; }
            set
            {
                if (Nullable.Equals(_addressId, value))
                    return;
                _addressId = value;
                IsChanged = true;
                OnPropertyChanged("AddressId");
            }
        }

        public ICollection<DoctorDignitySectionEntry> DignitySections
        {
            get { return _dignitySections; }
            set
            {
                // Only a different collection instance counts as a change. Adding or removing
                // entries goes through the collection itself and never reaches this setter, so
                // AddDignitySection and RemoveDignitySection do not set IsChanged.
                if (ReferenceEquals(_dignitySections, value))
                    return;
                _dignitySections = value;
                IsChanged = true;
                // The interface exposes this collection as DoctorDignitySectionEntries, so that
                // name is raised along with DignitySections.
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IDoctorCh.DoctorDignitySectionEntries");
                OnPropertyChanged("DignitySections");
            }
        }

        [StringLength(50)]
        public string BankName
        {
            get { return _bankName; }
            set
            {
                if (string.Equals(_bankName, value, StringComparison.Ordinal))
                    return;
                _bankName = value;
                IsChanged = true;
                OnPropertyChanged("BankName");
            }
        }

        public Address BankAddress
        {
            get { return _bankAddress; }
            set
            {
                if (Equals(_bankAddress, value))
                    return;
                _bankAddress = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IDoctorCh.BankAddress");
                OnPropertyChanged("BankAddress");
            }
        }

        public int? BankAddressId
        {
            get { return _bankAddressId; }
            set
            {
                if (Nullable.Equals(_bankAddressId, value))
                    return;
                _bankAddressId = value;
                IsChanged = true;
                OnPropertyChanged("BankAddressId");
            }
        }

        [StringLength(20)]
        public string BankEsrAccount
        {
            get { return _bankEsrAccount; }
            set
            {
                if (string.Equals(_bankEsrAccount, value, StringComparison.Ordinal))
                    return;
                _bankEsrAccount = value;
                IsChanged = true;
                OnPropertyChanged("BankEsrAccount");
            }
        }

        [StringLength(10)]
        public string EsrParticipantNumber
        {
            get { return _esrParticipantNumber; }
            set
            {
                if (string.Equals(_esrParticipantNumber, value, StringComparison.Ordinal))
                    return;
                _esrParticipantNumber = value;
                IsChanged = true;
                OnPropertyChanged("EsrParticipantNumber");
            }
        }

        /// <summary>
        /// Requires the form "CHE-123.456.789": the capital prefix and hyphen, then three groups of
        /// three digits separated by dots; "CHE123456789" fails.
        /// </summary>
        [RegularExpression("^CHE-\\d{3}[.]\\d{3}[.]\\d{3}$")]
        public string VatNumber
        {
            get { return _vatNumber; }
            set
            {
                if (string.Equals(_vatNumber, value, StringComparison.Ordinal))
                    return;
                _vatNumber = value;
                IsChanged = true;
                OnPropertyChanged("VatNumber");
            }
        }

        /// <summary>
        /// Returns the same collection instance, not a copy; IEnumerable&lt;T&gt; covariance lets
        /// the concrete entries pass as the interface type.
        /// </summary>
        IEnumerable<IDoctorDignitySectionEntry> IDoctorCh.DoctorDignitySectionEntries
        {
            get { return DignitySections; }
        }

        /// <summary>
        /// Creates an entry linking this doctor to the section and adds it to DignitySections,
        /// which must already hold a collection. The direct cast throws InvalidCastException for an
        /// IDignitySection that is not a DignitySection. No check is made for an existing entry, so
        /// adding the same section twice gives two entries.
        /// </summary>
        public void AddDignitySection(IDignitySection ds)
        {
            var doctorDignitySection = new DoctorDignitySectionEntry { DignitySection = (DignitySection)ds, Doctor = this };
            DignitySections.Add(doctorDignitySection);
        }

        public void RemoveDignitySection(IDignitySection ds)
        {
            if (ds == null)
                throw new ArgumentNullException("ds");
            // Matches first by reference, then by id. This way a separately loaded object for the
            // same section still finds its entry, e.g. ds.Id 5 against an entry whose
            // DignitySectionId is 5. Only the first match is removed.
            DoctorDignitySectionEntry dds =
                DignitySections.FirstOrDefault(e => ReferenceEquals(e.DignitySection, ds)) ??
                DignitySections.FirstOrDefault(e => e.DignitySectionId == ds.Id);
            // An unknown section is treated as an error rather than a silent no-op.
            if (dds == null)
                throw new InvalidOperationException("Doctor does not have the dignity section.");
            DignitySections.Remove(dds);
        }

        /// <summary>
        /// Writes go through the typed Address property, so the field, IsChanged and the
        /// notifications stay in one place. An IAddress that is not an Address becomes null through
        /// the as cast.
        /// </summary>
        IAddress IDoctorCh.Address
        {
            get { return Address; }
            set
            {
                if (Equals(Address, value))
                    return;
                Address = value as Address;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IDoctorCh.Address");
            }
        }

        /// <summary>
        /// Same routing as IDoctorCh.Address, applied to the bank address.
        /// </summary>
        IAddress IDoctorCh.BankAddress
        {
            get { return BankAddress; }
            set
            {
                if (Equals(BankAddress, value))
                    return;
                BankAddress = value as Address;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IDoctorCh.BankAddress");
            }
        }
        #endregion
    }
}
