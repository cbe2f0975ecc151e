/*
 * Adds name, gender, e-mail, an agenda flag and two related collections to User for staff
 * accounts. Every setter uses the same steps: compare, store, flag IsChanged and notify. FullName
 * has no backing field and is computed from Title, LastName and FirstName, so each of those
 * setters also raises a FullName change to keep bound displays current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Common.Extensions;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class Staff : User, IStaff
    {
        private string _title;
        private string _firstName;
        private string _lastName;
        private int? _gender;
        private string _email;
        private bool _hasAgenda;
        private ICollection<Appointment> _appointments;
        private ICollection<InvoiceFavourite> _invoiceFavourites;

        //Needed by the EF framework
        public Staff()
        {
        }

        /// <summary>
        /// Optional, with only a 20-character limit, while FirstName and LastName are Required with
        /// a 50-character limit.
        /// </summary>
        [StringLength(20)]
        public string Title
        {
            get { return _title; }
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                    return;
                _title = value;
                IsChanged = true;
                // FullName is raised as well because it is derived from this value and has no
                // setter of its own to announce changes.
                OnPropertyChanged("FullName");
                OnPropertyChanged("Title");
            }
        }

        [Required, StringLength(50)]
        public string FirstName
        {
            get { return _firstName; }
            set
            {
                if (string.Equals(_firstName, value, StringComparison.Ordinal))
                    return;
                _firstName = value;
                IsChanged = true;
                OnPropertyChanged("FullName");
                OnPropertyChanged("FirstName");
            }
        }

        [StringLength(50), Required]
        public string LastName
        {
            get { return _lastName; }
            set
            {
                if (string.Equals(_lastName, value, StringComparison.Ordinal))
                    return;
                _lastName = value;
                IsChanged = true;
                OnPropertyChanged("FullName");
                OnPropertyChanged("LastName");
            }
        }

        /// <summary>
        /// Nullable; Nullable.Equals makes null to null no change, while any other difference is
        /// stored and flagged.
        /// </summary>
        public int? Gender
        {
            get { return _gender; }
            set
            {
                if (Nullable.Equals(_gender, value))
                    return;
                _gender = value;
                IsChanged = true;
                OnPropertyChanged("Gender");
            }
        }

        [StringLength(100), RegularExpression("^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\\.[a-zA-Z]{2,4}$")]
        public string Email
        {
            get { return _email; }
            set
            {
                if (string.Equals(_email, value, StringComparison.Ordinal))
                    return;
                _email = value;
                IsChanged = true;
                OnPropertyChanged("Email");
            }
        }

        public bool HasAgenda
        {
            get { return _hasAgenda; }
            set
            {
                if (_hasAgenda == value)
                    return;
                _hasAgenda = value;
                IsChanged = true;
                OnPropertyChanged("HasAgenda");
            }
        }

        public ICollection<Appointment> Appointments
        {
            get { return _appointments; }
            set
            {
                // Only replacing the collection instance counts as a change; editing its entries
                // never reaches this setter.
                if (ReferenceEquals(_appointments, value))
                    return;
                _appointments = value;
                IsChanged = true;
                OnPropertyChanged("Appointments");
            }
        }

        public ICollection<InvoiceFavourite> InvoiceFavourites
        {
            get { return _invoiceFavourites; }
            set
            {
                if (ReferenceEquals(_invoiceFavourites, value))
                    return;
                _invoiceFavourites = value;
                IsChanged = true;
                OnPropertyChanged("InvoiceFavourites");
            }
        }

        /// <summary>
        /// Passes Title, LastName and FirstName, in that order, to the template and trims the
        /// result, so whitespace at either end is removed.
        /// </summary>
        public string FullName
        {
            get { return "{0} {1} {2}".F(Title, LastName, FirstName).Trim(); }
        }
    }
}
