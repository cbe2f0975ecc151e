/*
 * Holds one favourite entry that ties a Service and a Staff member to a sort position, a
 * reference, an optional side and a count, and reports edits through the base Entity. Every setter
 * first compares the new value with the stored one and returns early when they match. Otherwise it
 * stores the value, sets IsChanged and then raises OnPropertyChanged, so handlers already see the
 * entity flagged as changed. Objects and their id fields are kept apart: assigning Service or
 * Staff does not touch ServiceId or StaffId, so callers keep each pair consistent themselves.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Interfaces;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class InvoiceFavourite : Entity, IInvoiceFavourite
    {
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

        private int _sortIndex;
        public int SortIndex
        {
            get { return _sortIndex; }
            set
            {
                if (_sortIndex == value) return;
                _sortIndex = value;
                IsChanged = true;
                OnPropertyChanged(nameof(SortIndex));
            }
        }

        private string _reference;
        /// <summary>
        /// The limit of 8 is a validation attribute only, and the setter accepts any length. The
        /// comparison is ordinal, so "a1" to "A1" counts as a change, while null to null does not.
        /// </summary>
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

        /// <summary>
        /// This is a nullable comparison: null to 0 counts as a change, while null to null does
        /// not.
        /// </summary>
        private int? _side;
        public int? Side
        {
            get { return _side; }
            set
            {
                if (_side == value) return;
                _side = value;
                IsChanged = true;
                OnPropertyChanged(nameof(Side));
            }
        }
        private int _count;
        public int Count
        {
            get { return _count; }
            set
            {
                if (_count == value) return;
                _count = value;
                IsChanged = true;
                OnPropertyChanged(nameof(Count));
            }
        }

        private Service _service;
        public Service Service
        {
            get { return _service; }
            set
            {
                // This is a reference comparison, so a different Service object with the same data
                // still counts as a change. Both the interface-qualified name and the plain name
                // are raised, so listeners bound through IInvoiceFavourite or through the class
                // both hear it.
                if (ReferenceEquals(_service, value)) return;
                _service = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceFavourite.Service");
                OnPropertyChanged(nameof(Service));
            }
        }

        private int _serviceId;
        public int ServiceId
        {
            get { return _serviceId; }
            set
            {
                if (_serviceId == value) return;
                _serviceId = value;
                IsChanged = true;
                OnPropertyChanged(nameof(ServiceId));
            }
        }

        private Staff _staff;
        public Staff Staff
        {
            get { return _staff; }
            set
            {
                if (ReferenceEquals(_staff, value)) return;
                _staff = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceFavourite.Staff");
                OnPropertyChanged(nameof(Staff));
            }
        }

        private int _staffId;
        public int StaffId
        {
            get { return _staffId; }
            set
            {
                if (_staffId == value) return;
                _staffId = value;
                IsChanged = true;
                OnPropertyChanged(nameof(StaffId));
            }
        }

        /// <summary>
        /// The interface setter goes through the class Staff setter. The `as` cast turns any IStaff
        /// that is not a Staff into null, which clears the reference. When the class setter changed
        /// something it has already raised the qualified name, so that name is raised a second time
        /// here. IsChanged is set even when the class setter returned early, for example for a
        /// non-Staff value while Staff is already null.
        /// </summary>
        IStaff IInvoiceFavourite.Staff
        {
            get { return Staff; }
            set
            {
                if (ReferenceEquals(Staff, value)) return;
                Staff = value as Staff;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceFavourite.Staff");
            }
        }

        /// <summary>
        /// This follows the same pattern as the Staff adapter. Non-Service values become null, and
        /// IsChanged and the qualified notification happen even when the class setter made no
        /// change.
        /// </summary>
        IService IInvoiceFavourite.Service
        {
            get { return Service; }
            set
            {
                if (ReferenceEquals(Service, value)) return;
                Service = value as Service;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceFavourite.Service");
            }
        }
        #endregion

        #region Constructor
        public InvoiceFavourite()
        {
        }
        #endregion
    }
}
