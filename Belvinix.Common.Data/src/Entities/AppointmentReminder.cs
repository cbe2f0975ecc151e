/*
 * Represents a reminder about a patient, assigned to a user, with a short text, a done flag and a
 * date. Setters follow the same early-return, flag and notify pattern as the other entities. The
 * explicit IAppointmentReminder members expose User and Patient through their interface types and
 * downcast on assignment.
 */
using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class AppointmentReminder : Entity, IAppointmentReminder, IEntity, System.ComponentModel.INotifyPropertyChanged, IDateable
    {
        #region props

        public override int Id { get => _id; set { if(_id == value) {return;} _id = value; IsChanged = true; OnPropertyChanged("Id"); } }
        /// <summary>
        /// The 250-character limit is an annotation only; the setter compares ordinally and stores
        /// a string of any length.
        /// </summary>
        [StringLength(250)]
        public string Text { get => _text; set { if(string.Equals(_text, value, System.StringComparison.Ordinal)) {return;} _text = value; IsChanged = true; OnPropertyChanged("Text"); } }
        public bool IsDone { get => _isDone; set { if(_isDone == value) {return;} _isDone = value; IsChanged = true; OnPropertyChanged("IsDone"); } }
        /// <summary>
        /// Required cannot reject a DateTime, because it is never null, so an unset Date of
        /// DateTime.MinValue passes this check.
        /// </summary>
        [Required]
        public System.DateTime Date { get => _date; set { if(System.DateTime.Equals(_date, value)) {return;} _date = value; IsChanged = true; OnPropertyChanged("Date"); } }
        public User User { get => _user; set { if(ReferenceEquals(_user, value)) {return;} _user = value; IsChanged = true; OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointmentReminder.User"); OnPropertyChanged("User"); } }
        public int UserId { get => _userId; set { if(_userId == value) {return;} _userId = value; IsChanged = true; OnPropertyChanged("UserId"); } }
        public Patient Patient { get => _patient; set { if(ReferenceEquals(_patient, value)) {return;} _patient = value; IsChanged = true; OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointmentReminder.Patient"); OnPropertyChanged("Patient"); } }
        /// <summary>
        /// Unlike Appointment.PatientId this is not nullable, so every reminder carries a patient
        /// Id, which is zero until assigned.
        /// </summary>
        public int PatientId { get => _patientId; set { if(_patientId == value) {return;} _patientId = value; IsChanged = true; OnPropertyChanged("PatientId"); } }

        private int _id;
        private string _text;
        private bool _isDone;
        private System.DateTime _date;
        private User _user;
        private int _userId;
        private Patient _patient;
        private int _patientId;
        #endregion

        #region IAppointmentReminder

        IUser IAppointmentReminder.User
        {
            get => User;
            // An IUser of another class is stored as null through the as cast. The
            // interface-qualified name, already raised by the class setter, is then notified again
            // here.
            set
            {
                if (ReferenceEquals(User, value))
                {
                    return;
                }

                User = value as User;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointmentReminder.User");
            }
        }

        IPatient IAppointmentReminder.Patient
        {
            get => Patient;
            // The same pattern for the patient link: an IPatient implemented by another class is
            // stored as null.
            set
            {
                if (ReferenceEquals(Patient, value))
                {
                    return;
                }

                Patient = value as Patient;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointmentReminder.Patient");
            }
        }

        #endregion
    }
}
