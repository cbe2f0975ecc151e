/*
 * Holds one slot of an operation day: start and stop times, clinical text fields, visit and side
 * codes, and either a linked patient, a free-text patient name or a pause. Every stored property
 * uses one setter pattern. An equal value returns early. Otherwise the field is written, IsChanged
 * is set, any extra names are raised, and the property's own name is raised last. The computed
 * members TimeDifference, HasPatient, PatientField, FollowUp, Provisional and VisitTypeText have
 * no backing field and are recomputed on each read, so those extra notifications are what keep
 * bound views current. The explicit IOperation members route through the public Patient and
 * OperationDay setters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Common.Extensions;
using JetBrains.Annotations;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Language;
using Belvinix.Common.Ninject;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
    public class Operation : Entity, IOperation
    {
        private int _id;

        private TimeSpan _start;

        private TimeSpan _stop;

        private string _operationType;

        private string _operationTarget;

        private string _typeOfAnesthesia;

        private string _lens;

        private string _drug;

        private string _allergy;

        private int? _visitType;

        private int? _sideType;

        private int? _dominantEyeSideType;

        private bool _isPause;

        private bool _isFreePatient;

        private bool _isProvisional;

        private string _remarks;

        private string _diagnosis;

        private string _freePatientName;

        /// <summary>
        /// The navigation reference and PatientId below are separate fields, and setting one never
        /// updates the other.
        /// </summary>
        private Patient _patient;

        private int? _patientId;

        private OperationDay _operationDay;

        private int _operationDayId;

        public override int Id
        {
            get { return _id; }
            set
            {
                // Returning before IsChanged is set means that assigning the current value neither
                // marks the entity as changed nor raises PropertyChanged.
                if (_id == value) return;

                _id = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public TimeSpan Start
        {
            get { return _start; }
            set
            {
                if (TimeSpan.Equals(_start, value)) return;

                _start = value;
                IsChanged = true;
                // TimeDifference is derived from Start and Stop, so listeners must be told it
                // changed too. The Stop setter does the same.
                OnPropertyChanged("TimeDifference");
                OnPropertyChanged();
            }
        }

        public TimeSpan Stop
        {
            get { return _stop; }
            set
            {
                if (TimeSpan.Equals(_stop, value)) return;

                _stop = value;
                IsChanged = true;
                OnPropertyChanged("TimeDifference");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The 100-character limit is declared for DataAnnotations validation only; the setter
        /// itself stores longer values unchanged.
        /// </summary>
        [StringLength(100)]
        public string OperationType
        {
            get { return _operationType; }
            set
            {
                // The ordinal comparison treats a case change such as "a" to "A" as a real change,
                // and null versus "" also differs, so replacing null with an empty string sets
                // IsChanged.
                if (string.Equals(_operationType, value, StringComparison.Ordinal)) return;

                _operationType = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        [StringLength(100)]
        public string OperationTarget
        {
            get { return _operationTarget; }
            set
            {
                if (string.Equals(_operationTarget, value, StringComparison.Ordinal)) return;

                _operationTarget = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        [StringLength(100)]
        public string TypeOfAnesthesia
        {
            get { return _typeOfAnesthesia; }
            set
            {
                if (string.Equals(_typeOfAnesthesia, value, StringComparison.Ordinal)) return;

                _typeOfAnesthesia = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        [StringLength(100)]
        public string Lens
        {
            get { return _lens; }
            set
            {
                if (string.Equals(_lens, value, StringComparison.Ordinal)) return;

                _lens = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        [StringLength(100)]
        public string Drug
        {
            get { return _drug; }
            set
            {
                if (string.Equals(_drug, value, StringComparison.Ordinal)) return;

                _drug = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        [StringLength(100)]
        public string Allergy
        {
            get { return _allergy; }
            set
            {
                if (string.Equals(_allergy, value, StringComparison.Ordinal)) return;

                _allergy = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public int? VisitType
        {
            get { return _visitType; }
            set
            {
                // Nullable.Equals treats two nulls as equal but null and 0 as different, so
                // clearing a value of 0 to null still counts as a change.
                if (Nullable.Equals(_visitType, value)) return;

                _visitType = value;
                IsChanged = true;
                // VisitTypeText is computed from VisitType on each read, so it is notified here.
                OnPropertyChanged("VisitTypeText");
                OnPropertyChanged();
            }
        }

        public int? SideType
        {
            get { return _sideType; }
            set
            {
                if (Nullable.Equals(_sideType, value)) return;

                _sideType = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public int? DominantEyeSideType
        {
            get { return _dominantEyeSideType; }
            set
            {
                if (Nullable.Equals(_dominantEyeSideType, value)) return;

                _dominantEyeSideType = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public bool IsPause
        {
            get { return _isPause; }
            set
            {
                if (_isPause == value) return;

                _isPause = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public bool IsFreePatient
        {
            get { return _isFreePatient; }
            set
            {
                if (_isFreePatient == value) return;

                _isFreePatient = value;
                IsChanged = true;
                // IsFreePatient decides which branch PatientField takes and is one term of
                // HasPatient, so both are re-announced.
                OnPropertyChanged("PatientField");
                OnPropertyChanged("HasPatient");
                OnPropertyChanged();
            }
        }

        public bool IsProvisional
        {
            get { return _isProvisional; }
            set
            {
                if (_isProvisional == value) return;

                _isProvisional = value;
                IsChanged = true;
                OnPropertyChanged("Provisional");
                OnPropertyChanged();
            }
        }

        public string Remarks
        {
            get { return _remarks; }
            set
            {
                if (string.Equals(_remarks, value, StringComparison.Ordinal)) return;

                _remarks = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public string Diagnosis
        {
            get { return _diagnosis; }
            set
            {
                if (string.Equals(_diagnosis, value, StringComparison.Ordinal)) return;

                _diagnosis = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        [StringLength(200)]
        public string FreePatientName
        {
            get { return _freePatientName; }
            set
            {
                if (string.Equals(_freePatientName, value, StringComparison.Ordinal)) return;

                _freePatientName = value;
                IsChanged = true;
                // The free name is only shown by PatientField when no Patient is linked and
                // IsFreePatient is true.
                OnPropertyChanged("PatientField");
                OnPropertyChanged();
            }
        }

        public virtual Patient Patient
        {
            get { return _patient; }
            set
            {
                // Reference comparison: a different Patient instance with the same Id still counts
                // as a change.
                if (_patient == value) return;

                _patient = value;
                IsChanged = true;
                // FollowUp reads this patient's appointments, and PatientField formats its name.
                // The IOperation-qualified name reaches bindings made through the explicit
                // interface member.
                OnPropertyChanged("FollowUp");
                OnPropertyChanged("PatientField");
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOperation.Patient");
                OnPropertyChanged();
            }
        }

        public int? PatientId
        {
            get { return _patientId; }
            set
            {
                if (Nullable.Equals(_patientId, value)) return;

                _patientId = value;
                IsChanged = true;
                // HasPatient reads PatientId rather than the Patient reference, so only this
                // setter and IsFreePatient's raise it.
                OnPropertyChanged("HasPatient");
                OnPropertyChanged();
            }
        }

        public virtual OperationDay OperationDay
        {
            get { return _operationDay; }
            set
            {
                if (_operationDay == value) return;

                _operationDay = value;
                IsChanged = true;
                // FollowUp compares appointment dates with OperationDay.Date, so a new day can
                // change its result.
                OnPropertyChanged("FollowUp");
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOperation.OperationDay");
                OnPropertyChanged();
            }
        }

        public int OperationDayId
        {
            get { return _operationDayId; }
            set
            {
                if (_operationDayId == value) return;

                _operationDayId = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public string VisitTypeText
        {
            get
            {
                // Resolved through Enumeration.FromValue on every read, so a new VisitType shows
                // up immediately.
                return
                    Enumeration.FromValue<OperationVisitType>(VisitType)
                               .LocalizedDisplayName;
            }
        }

        public Appointment FollowUp
        {
            get
            {
                // Takes the first appointment in collection order whose Date is strictly after the
                // operation day's date; the collection is not sorted. For example, with the
                // operation on day 5 and appointments on days 5, 7 and 6 in that order, the day-7
                // appointment is returned. When no appointment qualifies, FirstOrDefault gives
                // null.
                if (Patient != null && Patient.PatientAppointments != null)
                    return
                        Patient.PatientAppointments.FirstOrDefault(
                                                                   a =>
                                                                   a.Date >
                                                                   OperationDay.Date);

                // Without a patient or appointment collection, an empty new PatientAppointment is
                // returned instead of null.
                return new PatientAppointment();
            }
        }

        public string Provisional
        {
            get
            {
                // An empty string rather than null, so a bound label simply shows nothing.
                if (!IsProvisional) return "";
                return "Provisional";
            }
        }

        public string PatientField
        {
            get
            {
                // No linked patient: a free patient shows its typed name, and anything else is
                // shown as a pause using the Pause text from the Strings object resolved through
                // BelvinixInject.
                if (Patient == null)
                {
                    if (IsFreePatient)
                        return FreePatientName;
                    return BelvinixInject.Get<Strings>().Pause;
                }

                // The pattern puts last name, first name, birth date after an asterisk, and the
                // patient Id in parentheses.
                return
                    "{0} {1} *{2} ({3})".F(Patient.LastName1,
                                           Patient.FirstName1,
                                           Patient.BirthDate,
                                           Patient.Id);
            }
        }

        IPatient IOperation.Patient
        {
            get { return Patient; }
            set
            {
                if (Patient == value) return;

                // `as` turns an IPatient that is not a Patient into null, which clears the link.
                // Going through the public setter also raises FollowUp and PatientField.
                Patient = value as Patient;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOperation.Patient");
            }
        }

        IOperationDay IOperation.OperationDay
        {
            get { return OperationDay; }
            set
            {
                if (OperationDay == value) return;

                // `as` yields null for an IOperationDay that is not an OperationDay. The public
                // setter raises FollowUp.
                OperationDay = value as OperationDay;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOperation.OperationDay");
            }
        }

        public TimeSpan TimeDifference
        {
            // For example, Start 08:30 and Stop 09:15 give 00:45. A Stop earlier than Start gives
            // a negative span.
            get { return Stop - Start; }
        }

        public bool HasPatient
        {
            // True for a free patient even with no PatientId. A PatientId alone counts even if the
            // Patient reference has not been loaded.
            get { return IsFreePatient || PatientId.HasValue; }
        }

        public Operation()
        {
        }
    }
}
