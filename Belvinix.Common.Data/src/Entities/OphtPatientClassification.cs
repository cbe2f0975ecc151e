/*
 * Holds one classification for a patient as a three-character InternalName, with Text giving the
 * localized display name found from that code. Every writable setter returns early when the new
 * value equals the current one. Otherwise it stores the value, sets IsChanged and calls
 * OnPropertyChanged, so repeating a value leaves IsChanged untouched. The Patient navigation
 * property and the PatientId key live in separate fields, and neither setter updates the other.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class OphtPatientClassification : Entity, IOphtPatientClassification
    {
        public override int Id
        {
            get { return _id; }
            set
            {
                if (_id == value)
                    return;
                _id = value;
                IsChanged = true;
                OnPropertyChanged("Id");
            }
        }

        private int _id;

        /// <summary>
        /// Validation accepts exactly three characters. The ordinal comparison below counts a
        /// change of letter case alone as a change.
        /// </summary>
        [StringLength(3, MinimumLength = 3)]
        public string InternalName
        {
            get { return _internalName; }
            set
            {
                if (String.Equals(_internalName, value, StringComparison.Ordinal))
                    return;
                _internalName = value;
                IsChanged = true;
                // Text is derived from InternalName, so its notification is raised as well.
                OnPropertyChanged("Text");
                OnPropertyChanged("InternalName");
            }
        }

        private string _internalName;

        [NotMapped]
        public string Text
        {
            // Finds the PatientClassificationType whose display name equals InternalName and
            // returns its localized name, redoing the lookup on every read.
            get { return Enumeration.FromDisplayName<PatientClassificationType>(InternalName).LocalizedDisplayName; }
        }

        /// <summary>
        /// NotMapped keeps this out of the database mapping, yet a change still sets IsChanged.
        /// </summary>
        [NotMapped]
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                    return;
                _isSelected = value;
                IsChanged = true;
                OnPropertyChanged("IsSelected");
            }
        }

        private bool _isSelected;

        public virtual Patient Patient
        {
            get { return _patient; }
            set
            {
                if (ReferenceEquals(_patient, value))
                    return;
                _patient = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtPatientClassification.Patient");
                OnPropertyChanged("Patient");
            }
        }

        private Patient _patient;

        public int PatientId
        {
            get { return _patientId; }
            set
            {
                if (_patientId == value)
                    return;
                _patientId = value;
                IsChanged = true;
                OnPropertyChanged("PatientId");
            }
        }

        private int _patientId;

        /// <summary>
        /// The cast throws InvalidCastException for an IPatient that is not a Patient, while null
        /// passes through and clears the reference.
        /// </summary>
        IPatient IOphtPatientClassification.Patient
        {
            get { return Patient; }
            set
            {
                if (ReferenceEquals(Patient, value))
                    return;
                Patient = (Patient) value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtPatientClassification.Patient");
            }
        }
    }
}
