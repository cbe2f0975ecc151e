/*
 * Holds a base account record with credentials, flags and a token. Its role and type information
 * is derived from the runtime subclass instead of being stored. Setters share one pattern: return
 * on an unchanged value, otherwise store it, set IsChanged and raise OnPropertyChanged. Properties
 * marked NotMapped and JsonIgnore are left out of the Entity Framework mapping and of Json.NET
 * serialization, but setting them still flags the entity as changed.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
namespace Belvinix.Common.Data.Entities {
    public class User : Entity, IUser {
        private int _id;
        private string _username;
        private string _password;
        private bool _isAdministrator;
        private bool _isInactive;
        private ICollection<TextAutocompleteAssociation> _autocompletes;
        private string _token;
        private bool _isSelected;
        private IIdentity _identity;

        #region IUser Members

        public override int Id {
            get { return _id; }
            set {
                if (_id == value)
                    return;
                _id = value;
                IsChanged = true;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Requires two to twenty word characters (letters, digits, underscore): "anna_m" passes,
        /// while "a" or "anna m" fails.
        /// </summary>
        [Required, StringLength(20, MinimumLength = 2), RegularExpression("^\\w{2,20}$")]
        public string Username {
            get { return _username; }
            set {
                if (string.Equals(_username, value, StringComparison.Ordinal))
                    return;
                _username = value;
                IsChanged = true;
                OnPropertyChanged("Username");
                // Every new username gets a fresh GenericIdentity, which also sets IsChanged and
                // raises Identity. GenericIdentity throws ArgumentNullException for a null name,
                // and it does so after the field has already been stored.
                Identity = new GenericIdentity(value);
            }
        }

        [Required, StringLength(512)]
        public string Password {
            get { return _password; }
            set {
                if (string.Equals(_password, value, StringComparison.Ordinal))
                    return;
                _password = value;
                IsChanged = true;
                OnPropertyChanged("Password");
            }
        }

        public bool IsAdministrator {
            get { return _isAdministrator; }
            set {
                if (_isAdministrator == value)
                    return;
                _isAdministrator = value;
                IsChanged = true;
                // Roles is derived from IsAdministrator, so a change to Roles is raised too.
                OnPropertyChanged("Roles");
                OnPropertyChanged("IsAdministrator");
            }
        }

        public bool IsInactive {
            get { return _isInactive; }
            set {
                if (_isInactive == value)
                    return;
                _isInactive = value;
                IsChanged = true;
                OnPropertyChanged("IsInactive");
            }
        }

        /// <summary>
        /// Virtual, and only replacing the collection instance counts as a change; edits to its
        /// entries do not reach this setter.
        /// </summary>
        public virtual ICollection<TextAutocompleteAssociation> Autocompletes {
            get { return _autocompletes; }
            set {
                if (ReferenceEquals(_autocompletes, value))
                    return;
                _autocompletes = value;
                IsChanged = true;
                OnPropertyChanged("Autocompletes");
            }
        }

        [StringLength(3), Required]
        public string Token {
            get { return _token; }
            set {
                if (string.Equals(_token, value, StringComparison.Ordinal))
                    return;
                _token = value;
                IsChanged = true;
                OnPropertyChanged("Token");
            }
        }

        [NotMapped, JsonIgnore]
        public bool IsSelected {
            get { return _isSelected; }
            set {
                if (_isSelected == value)
                    return;
                _isSelected = value;
                IsChanged = true;
                OnPropertyChanged("IsSelected");
            }
        }
        #endregion

        [NotMapped, JsonIgnore]
        public UserType UserType {
            // Checks Doctor before Assistant; any other type, including a Staff that is neither,
            // maps to UserType.User.
            get {
                if (this is Doctor)
                    return UserType.Doctor;
                if (this is Assistant)
                    return UserType.Assistant;
                return UserType.User;
            }
        }
        [NotMapped, JsonIgnore]
        public IEnumerable<string> Roles {
            get {
                // Roles are rebuilt in lower case on each read. A Doctor derives from Staff, so an
                // administrator doctor yields "admin", "doctor" and "staff".
                var result = new List<string>();
                if (IsAdministrator)
                    result.Add("admin");
                if (this is Doctor)
                    result.Add("doctor");
                if (this is Staff)
                    result.Add("staff");
                if (this is Assistant)
                    result.Add("assistant");
                return result.ToArray();
            }
            set {
                if (Roles == value)
                    return;
                IsChanged = true;
                OnPropertyChanged("Roles");
            }
        }

        [NotMapped, JsonIgnore]
        public IIdentity Identity {
            get { return _identity; }
            private set {
                // Compared by reference, and Username always supplies a new instance, so each
                // username change passes this check.
                if (_identity == value)
                    return;
                _identity = value;
                IsChanged = true;
                OnPropertyChanged("Identity");
            }
        }

        /// <summary>
        /// Lower-cases the argument with the current culture before matching, so "Admin" and
        /// "ADMIN" both find "admin"; a null role throws NullReferenceException from ToLower.
        /// </summary>
        public bool IsInRole(string role) {
            return Roles.Contains(role.ToLower());
        }
    }
}
