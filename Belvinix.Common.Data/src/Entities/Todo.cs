/*
 * Holds a task entry linked to up to three records: an assigned User, a Creator and a Patient,
 * each kept both as a navigation object and as a nullable id. Every setter returns early on an
 * unchanged value; otherwise it stores the value, sets IsChanged and raises OnPropertyChanged.
 * Navigation setters also raise the ITodo-qualified name. The explicit ITodo members cast incoming
 * interface values to the concrete types and write through the public properties, so both views
 * share the same fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Interfaces.Entities;

// ReSharper disable PossibleNullReferenceException

namespace Belvinix.Common.Data.Entities {
    public class Todo : Entity, ITodo {
        private int _id;
        private bool _isDone;
        private bool _isInsuranceWarning;
        private string _text;
        private DateTime _date;
        private User _creator;
        private int? _creatorId;
        private User _user;
        private int? _userId;
        private Patient _patient;
        private int? _patientId;

        #region ITodo Members

        /// <summary>
        /// Overrides the base Id so the setter can flag the change and notify; assigning the
        /// current id is a no-op.
        /// </summary>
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

        public bool IsDone {
            get { return _isDone; }
            set {
                if (_isDone == value)
                    return;
                _isDone = value;
                IsChanged = true;
                OnPropertyChanged("IsDone");
            }
        }

        public bool IsInsuranceWarning
        {
            get { return _isInsuranceWarning; }
            set
            {
                if (_isInsuranceWarning == value)
                    return;
                _isInsuranceWarning = value;
                IsChanged = true;
                OnPropertyChanged("IsInsuranceWarning");
            }
        }

        /// <summary>
        /// Required, with at most 500 characters; Required rejects an empty or whitespace-only
        /// string by default as well as null.
        /// </summary>
        [Required, StringLength(500)]
        public string Text {
            get { return _text; }
            set {
                if (string.Equals(_text, value, StringComparison.Ordinal))
                    return;
                _text = value;
                IsChanged = true;
                OnPropertyChanged("Text");
            }
        }

        public DateTime Date {
            get { return _date; }
            set {
                // DateTime equality compares ticks only, so the same clock value with a different
                // DateTimeKind counts as unchanged and is not stored.
                if (DateTime.Equals(_date, value))
                    return;
                _date = value;
                IsChanged = true;
                OnPropertyChanged("Date");
            }
        }

        public User Creator {
            get { return _creator; }
            set {
                // object.Equals returns early for null against null or for the same instance;
                // otherwise User's own Equals decides.
                if (Equals(_creator, value))
                    return;
                _creator = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITodo.Creator");
                OnPropertyChanged("Creator");
            }
        }

        /// <summary>
        /// Setting CreatorId does not touch Creator, and setting Creator does not touch this id;
        /// the pair is not synchronised here.
        /// </summary>
        public int? CreatorId {
            get { return _creatorId; }
            set {
                if (Nullable.Equals(_creatorId, value))
                    return;
                _creatorId = value;
                IsChanged = true;
                OnPropertyChanged("CreatorId");
            }
        }

        public User User {
            get { return _user; }
            set {
                if (Equals(_user, value))
                    return;
                _user = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITodo.User");
                OnPropertyChanged("User");
            }
        }

        public int? UserId {
            get { return _userId; }
            set {
                if (Nullable.Equals(_userId, value))
                    return;
                _userId = value;
                IsChanged = true;
                OnPropertyChanged("UserId");
            }
        }

        /// <summary>
        /// Virtual, unlike User and Creator, so a derived type can override it.
        /// </summary>
        public virtual Patient Patient
        {
            get { return _patient; }
            set
            {
                if (Equals(_patient, value))
                    return;
                _patient = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITodo.Patient");
                OnPropertyChanged("Patient");
            }
        }

        public int? PatientId
        {
            get { return _patientId; }
            set
            {
                if (Nullable.Equals(_patientId, value))
                    return;
                _patientId = value;
                IsChanged = true;
                OnPropertyChanged("PatientId");
            }
        }

        /// <summary>
        /// Writes through the typed User property so the field, IsChanged and the notifications
        /// stay in one place. An IUser that is not a User becomes null through the as cast and
        /// clears the assignment.
        /// </summary>
        IUser ITodo.User
        {
            get { return User; }
            set
            {
                if (Equals(User, value))
                    return;
                User = value as User;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITodo.User");
            }
        }

        /// <summary>
        /// Same routing as ITodo.User, applied to the creator.
        /// </summary>
        IUser ITodo.Creator
        {
            get { return Creator; }
            set
            {
                if (Equals(Creator, value))
                    return;
                Creator = value as User;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITodo.Creator");
            }
        }


        /// <summary>
        /// Same routing for the patient; an IPatient that is not a Patient ends up as null.
        /// </summary>
        IPatient ITodo.Patient
        {
            get { return Patient; }
            set
            {
                if (Equals(Patient, value))
                    return;
                Patient = value as Patient;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITodo.Patient");
            }
        }
        #endregion
    }
}
