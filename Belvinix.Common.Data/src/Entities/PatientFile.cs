/*
 * Records a file entry for a patient: a required comment, a date, an optional file name, a
 * category and an editable flag. Each setter skips a value equal to the current one; otherwise it
 * stores the value, sets IsChanged and calls OnPropertyChanged with the property name. Patient and
 * Category each pair a navigation property with a separate integer key, and setting one side of a
 * pair leaves the other as it was. The explicit IPatientFile members forward to the public
 * navigation properties, converting with as.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class PatientFile : Entity, IPatientFile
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
        /// Required and at most 250 characters. The ordinal comparison counts a case-only edit as a
        /// change.
        /// </summary>
        [Required]
        [StringLength(250)]
        public string Comment
        {
            get { return _comment; }
            set
            {
                if (String.Equals(_comment, value, StringComparison.Ordinal))
                    return;
                _comment = value;
                IsChanged = true;
                OnPropertyChanged("Comment");
            }
        }

        private string _comment;

        public virtual FileCategory Category
        {
            get { return _category; }
            set
            {
                if (ReferenceEquals(_category, value))
                    return;
                _category = value;
                IsChanged = true;
                // The interface-qualified name is raised too, so listeners bound through
                // IPatientFile.Category are told of the change.
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatientFile.Category");
                OnPropertyChanged("Category");
            }
        }

        private FileCategory _category;

        public int CategoryId
        {
            get { return _categoryId; }
            set
            {
                if (_categoryId == value)
                    return;
                _categoryId = value;
                IsChanged = true;
                OnPropertyChanged("CategoryId");
            }
        }

        private int _categoryId;

        public DateTime Date
        {
            get { return _date; }
            set
            {
                // DateTime.Equals compares ticks only, so assigning the same instant with a
                // different DateTimeKind counts as no change.
                if (DateTime.Equals(_date, value))
                    return;
                _date = value;
                IsChanged = true;
                OnPropertyChanged("Date");
            }
        }

        private DateTime _date;

        /// <summary>
        /// Up to 250 characters and, unlike Comment, not marked Required, so validation allows
        /// null.
        /// </summary>
        [StringLength(250)]
        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (String.Equals(_fileName, value, StringComparison.Ordinal))
                    return;
                _fileName = value;
                IsChanged = true;
                OnPropertyChanged("FileName");
            }
        }

        private string _fileName;

        public virtual Patient Patient
        {
            get { return _patient; }
            set
            {
                if (ReferenceEquals(_patient, value))
                    return;
                _patient = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatientFile.Patient");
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
        /// A plain stored flag; nothing in this class reads it.
        /// </summary>
        public bool IsEditable
        {
            get { return _isEditable; }
            set
            {
                if (_isEditable == value)
                    return;
                _isEditable = value;
                IsChanged = true;
                OnPropertyChanged("IsEditable");
            }
        }

        private bool _isEditable;

        /// <summary>
        /// Forwards to Patient. Because of the as conversion, an IPatient that is not a Patient is
        /// stored as null instead of throwing.
        /// </summary>
        IPatient IPatientFile.Patient
        {
            get { return Patient; }
            set
            {
                if (ReferenceEquals(Patient, value))
                    return;
                Patient = value as Patient;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatientFile.Patient");
            }
        }

        /// <summary>
        /// Works like the Patient bridge: an IFileCategory that is not a FileCategory leaves
        /// Category null.
        /// </summary>
        IFileCategory IPatientFile.Category
        {
            get { return Category; }
            set
            {
                if (ReferenceEquals(Category, value))
                    return;
                Category = value as FileCategory;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatientFile.Category");
            }
        }
    }
}
