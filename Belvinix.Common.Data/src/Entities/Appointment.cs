/*
 * Defines the appointment entity: a date with start and end times, a comment, colour settings, an
 * attendance flag, links to staff, creator, patient and surgeon, and a history of changes. Every
 * property setter follows the same steps. It returns early when the new value equals the stored
 * one. Otherwise it stores the value, sets the inherited IsChanged and passes the property's name
 * to OnPropertyChanged. The explicit IAppointment members wrap the typed navigation properties, so
 * callers that hold only interface types can read them and assign them; on assignment the value is
 * downcast.
 */
using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class Appointment : Entity, IAppointment, IEntity, System.ComponentModel.INotifyPropertyChanged, IDateable
    {
        #region props

        /// <summary>
        /// Equality decides whether a change counts: value types compare by value, Comment compares
        /// ordinally (case matters), and navigation objects and the collection compare by
        /// reference. So assigning a distinct but equal Staff instance still sets IsChanged and
        /// notifies.
        /// </summary>
        public override int Id { get => _id; set { if(_id == value) {return;} _id = value; IsChanged = true; OnPropertyChanged("Id"); } }
        public System.DateTime Date { get => _date; set { if(System.DateTime.Equals(_date, value)) {return;} _date = value; IsChanged = true; OnPropertyChanged("Date"); } }
        public System.TimeSpan StartTime { get => _startTime; set { if(System.TimeSpan.Equals(_startTime, value)) {return;} _startTime = value; IsChanged = true; OnPropertyChanged("StartTime"); } }
        public System.TimeSpan EndTime { get => _endTime; set { if(System.TimeSpan.Equals(_endTime, value)) {return;} _endTime = value; IsChanged = true; OnPropertyChanged("EndTime"); } }
        /// <summary>
        /// This length limit, and the Range on Color, are annotations only. The setters store any
        /// value, so these limits are checked only wherever the annotations are validated.
        /// </summary>
        [StringLength(500)]
        public string Comment { get => _comment; set { if(string.Equals(_comment, value, System.StringComparison.Ordinal)) {return;} _comment = value; IsChanged = true; OnPropertyChanged("Comment"); } }
        [Range(0, 5)]
        public int Color { get => _color; set { if(_color == value) {return;} _color = value; IsChanged = true; OnPropertyChanged("Color"); } }
        public System.DateTime Created { get => _created; set { if(System.DateTime.Equals(_created, value)) {return;} _created = value; IsChanged = true; OnPropertyChanged("Created"); } }
        public bool IsAlternativeColor { get => _isAlternativeColor; set { if(_isAlternativeColor == value) {return;} _isAlternativeColor = value; IsChanged = true; OnPropertyChanged("IsAlternativeColor"); } }
        public bool DidNotAppear { get => _didNotAppear; set { if(_didNotAppear == value) {return;} _didNotAppear = value; IsChanged = true; OnPropertyChanged("DidNotAppear"); } }
        /// <summary>
        /// Besides its own name, this setter also notifies the interface-qualified name, so
        /// bindings through IAppointment.Staff refresh; Patient has no such second name. Setting a
        /// navigation property leaves its matching Id property untouched, and the reverse holds
        /// too.
        /// </summary>
        public Staff Staff { get => _staff; set { if(ReferenceEquals(_staff, value)) {return;} _staff = value; IsChanged = true; OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointment.Staff"); OnPropertyChanged("Staff"); } }
        public int StaffId { get => _staffId; set { if(_staffId == value) {return;} _staffId = value; IsChanged = true; OnPropertyChanged("StaffId"); } }
        public User Creator { get => _creator; set { if(ReferenceEquals(_creator, value)) {return;} _creator = value; IsChanged = true; OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointment.Creator"); OnPropertyChanged("Creator"); } }
        public int CreatorId { get => _creatorId; set { if(_creatorId == value) {return;} _creatorId = value; IsChanged = true; OnPropertyChanged("CreatorId"); } }
        public Patient Patient { get => _patient; set { if(ReferenceEquals(_patient, value)) {return;} _patient = value; IsChanged = true; OnPropertyChanged("Patient"); } }
        /// <summary>
        /// PatientId and SurgeonId are nullable, so an appointment may have no patient or surgeon.
        /// StaffId and CreatorId always hold an int, which is zero until assigned.
        /// </summary>
        public int? PatientId { get => _patientId; set { if(System.Nullable.Equals(_patientId, value)) {return;} _patientId = value; IsChanged = true; OnPropertyChanged("PatientId"); } }
        public Doctor Surgeon { get => _surgeon; set { if(ReferenceEquals(_surgeon, value)) {return;} _surgeon = value; IsChanged = true; OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointment.Surgeon"); OnPropertyChanged("Surgeon"); } }
        public int? SurgeonId { get => _surgeonId; set { if(System.Nullable.Equals(_surgeonId, value)) {return;} _surgeonId = value; IsChanged = true; OnPropertyChanged("SurgeonId"); } }
        public System.Collections.Generic.ICollection<AppointmentChange> AppointmentChanges { get => _appointmentChanges; set { if(ReferenceEquals(_appointmentChanges, value)) {return;} _appointmentChanges = value; IsChanged = true; OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointment.AppointmentChanges"); OnPropertyChanged("AppointmentChanges"); } }

        private int _id;
        private System.DateTime _date;
        private System.TimeSpan _startTime;
        private System.TimeSpan _endTime;
        private string _comment;
        private int _color;
        private System.DateTime _created;
        private bool _isAlternativeColor;
        private bool _didNotAppear;
        private Staff _staff;
        private int _staffId;
        private User _creator;
        private int _creatorId;
        private Patient _patient;
        private int? _patientId;
        private Doctor _surgeon;
        private int? _surgeonId;
        private System.Collections.Generic.ICollection<AppointmentChange> _appointmentChanges;
        #endregion

        #region IAppointment

        /// <summary>
        /// A fixed placeholder; it is virtual, so a subclass can return a real title.
        /// </summary>
        public virtual string Title {get => "n/a";}

        IStaff IAppointment.Staff
        {
            get => Staff;
            // The as cast stores null for an IStaff that is not a Staff. If Staff was already
            // null, the class setter then returns early, yet this setter still sets IsChanged and
            // notifies. In every other case the class setter has already notified both names, and
            // this line adds the interface name once more.
            set
            {
                if (ReferenceEquals(Staff, value))
                {
                    return;
                }

                Staff = value as Staff;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointment.Staff");
            }
        }

        IUser IAppointment.Creator
        {
            get => Creator;
            set
            {
                if (ReferenceEquals(Creator, value))
                {
                    return;
                }

                Creator = value as User;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointment.Creator");
            }
        }

        IDoctor IAppointment.Surgeon
        {
            get => Surgeon;
            set
            {
                if (ReferenceEquals(Surgeon, value))
                {
                    return;
                }

                Surgeon = value as Doctor;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointment.Surgeon");
            }
        }

        /// <summary>
        /// A read-only view of the same collection object, not a copy; it yields null if
        /// AppointmentChanges was never set.
        /// </summary>
        System.Collections.Generic.IEnumerable<IAppointmentChange>
            IAppointment.AppointmentChanges =>  AppointmentChanges;

        #endregion
    }
}
