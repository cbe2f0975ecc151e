/*
 * Describes one treatment for a patient: a name, a start and an end time, optional type and side
 * codes, and four decimal doses for morning, noon, evening and night. Type and Side are stored as
 * nullable integers and exposed again as TreatmentType and SideType objects through
 * Enumeration.FromValue. Duration is computed from Start and End. Each setter skips an equal value
 * and otherwise stores it, sets IsChanged and calls OnPropertyChanged. It also names any property
 * derived from the one it sets, so bound views refresh both.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class TreatmentEntry : Entity, ITreatmentEntry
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
        /// At most 50 characters and not Required, so null passes validation.
        /// </summary>
        [StringLength(50)]
        public string Name
        {
            get { return _name; }
            set
            {
                if (String.Equals(_name, value, StringComparison.Ordinal))
                    return;
                _name = value;
                IsChanged = true;
                OnPropertyChanged("Name");
            }
        }

        private string _name;

        public DateTime Start
        {
            get { return _start; }
            set
            {
                if (DateTime.Equals(_start, value))
                    return;
                _start = value;
                IsChanged = true;
                // Duration is computed from Start, so it is announced first. End does the same
                // below.
                OnPropertyChanged("Duration");
                OnPropertyChanged("Start");
            }
        }

        private DateTime _start;

        public DateTime End
        {
            get { return _end; }
            set
            {
                if (DateTime.Equals(_end, value))
                    return;
                _end = value;
                IsChanged = true;
                OnPropertyChanged("Duration");
                OnPropertyChanged("End");
            }
        }

        private DateTime _end;

        public int? Type
        {
            get { return _type; }
            set
            {
                // Nullable comparison: null equals null, but null against any number, including 0,
                // counts as a change.
                if (_type == value)
                    return;
                _type = value;
                IsChanged = true;
                // TreatmentType is read from Type, so its notification goes out with this one.
                OnPropertyChanged("TreatmentType");
                OnPropertyChanged("Type");
            }
        }

        private int? _type;

        public int? Side
        {
            get { return _side; }
            set
            {
                if (_side == value)
                    return;
                _side = value;
                IsChanged = true;
                OnPropertyChanged("SideType");
                OnPropertyChanged("Side");
            }
        }

        private int? _side;

        /// <summary>
        /// Each dose is a decimal with no range check, so a negative value is accepted. All four
        /// start at 0.
        /// </summary>
        public decimal DoseMorning
        {
            get { return _doseMorning; }
            set
            {
                if (_doseMorning == value)
                    return;
                _doseMorning = value;
                IsChanged = true;
                OnPropertyChanged("DoseMorning");
            }
        }

        private decimal _doseMorning;

        public decimal DoseNoon
        {
            get { return _doseNoon; }
            set
            {
                if (_doseNoon == value)
                    return;
                _doseNoon = value;
                IsChanged = true;
                OnPropertyChanged("DoseNoon");
            }
        }

        private decimal _doseNoon;

        public decimal DoseEvening
        {
            get { return _doseEvening; }
            set
            {
                if (_doseEvening == value)
                    return;
                _doseEvening = value;
                IsChanged = true;
                OnPropertyChanged("DoseEvening");
            }
        }

        private decimal _doseEvening;

        public decimal DoseNight
        {
            get { return _doseNight; }
            set
            {
                if (_doseNight == value)
                    return;
                _doseNight = value;
                IsChanged = true;
                OnPropertyChanged("DoseNight");
            }
        }

        private decimal _doseNight;

        public TimeSpan Duration
        {
            // Recomputed on every read as End minus Start. An End two days after Start gives
            // 2.00:00:00, and an End before Start gives a negative span.
            get { return End - Start; }
        }

        [NotMapped]
        public SideType SideType
        {
            // Looked up again from the stored Side code on every read.
            get { return Enumeration.FromValue<SideType>(Side); }
            set
            {
                // Compares by reference against the instance the getter returns, then writes an
                // int? cast of the value through Side. The Side setter has already set IsChanged
                // and raised SideType and Side by the time the lines below run.
                if (ReferenceEquals(SideType, value))
                    return;
                Side = (int?) value;
                IsChanged = true;
                OnPropertyChanged("SideType");
            }
        }

        [NotMapped]
        public TreatmentType TreatmentType
        {
            get { return Enumeration.FromValue<TreatmentType>(Type); }
            set
            {
                // Mirrors SideType: the value becomes an int? code written through Type, whose
                // setter raises TreatmentType and Type.
                if (ReferenceEquals(TreatmentType, value))
                    return;
                Type = (int?) value;
                IsChanged = true;
                OnPropertyChanged("TreatmentType");
            }
        }

        public virtual Patient Patient
        {
            get { return _patient; }
            set
            {
                if (ReferenceEquals(_patient, value))
                    return;
                _patient = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITreatmentEntry.Patient");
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

        IPatient ITreatmentEntry.Patient
        {
            get { return Patient; }
            set
            {
                if (ReferenceEquals(Patient, value))
                    return;
                // The cast throws InvalidCastException for an IPatient that is not a Patient. Null
                // is accepted and clears the reference.
                Patient = (Patient) value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITreatmentEntry.Patient");
            }
        }
    }
}
