/*
 * Records one change to an appointment: when it happened, which user made it and which appointment
 * it belongs to. Each link is held both as an object and as an Id. Setters skip equal values;
 * otherwise they store the value, set IsChanged and notify by name. The explicit
 * IAppointmentChange members let interface callers read and assign the two links.
 */
using Belvinix.Common.Interfaces.Entities;
namespace Belvinix.Common.Data.Entities
{
    public class AppointmentChange : Entity, IAppointmentChange, IEntity, System.ComponentModel.INotifyPropertyChanged
    {
        #region props

        public override int Id { get => _id; set { if(_id == value) {return;} _id = value; IsChanged = true; OnPropertyChanged("Id"); } }
        public System.DateTime Timestamp { get => _timestamp; set { if(System.DateTime.Equals(_timestamp, value)) {return;} _timestamp = value; IsChanged = true; OnPropertyChanged("Timestamp"); } }
        /// <summary>
        /// Navigation setters compare by reference and also notify the interface-qualified name.
        /// They do not update UserId or AppointmentId, so the object and its Id can disagree until
        /// both are set.
        /// </summary>
        public User User { get => _user; set { if(ReferenceEquals(_user, value)) {return;} _user = value; IsChanged = true; OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointmentChange.User"); OnPropertyChanged("User"); } }
        public int UserId { get => _userId; set { if(_userId == value) {return;} _userId = value; IsChanged = true; OnPropertyChanged("UserId"); } }
        public Appointment Appointment { get => _appointment; set { if(ReferenceEquals(_appointment, value)) {return;} _appointment = value; IsChanged = true; OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointmentChange.Appointment"); OnPropertyChanged("Appointment"); } }
        public int AppointmentId { get => _appointmentId; set { if(_appointmentId == value) {return;} _appointmentId = value; IsChanged = true; OnPropertyChanged("AppointmentId"); } }

        private int _id;
        private System.DateTime _timestamp;
        private User _user;
        private int _userId;
        private Appointment _appointment;
        private int _appointmentId;
        #endregion

        #region IAppointmentChange

        IUser IAppointmentChange.User
        {
            get => User;
            // The as cast turns an IUser that is not a User into null. The class setter has
            // already notified both names, and this adds another notification for the interface
            // name.
            set
            {
                if (ReferenceEquals(User, value))
                {
                    return;
                }

                User = value as User;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointmentChange.User");
            }
        }

        IAppointment IAppointmentChange.Appointment
        {
            get => Appointment;
            // The same pattern for the appointment link: an IAppointment implemented by another
            // class is stored as null.
            set
            {
                if (ReferenceEquals(Appointment, value))
                {
                    return;
                }

                Appointment = value as Appointment;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAppointmentChange.Appointment");
            }
        }

        #endregion
    }
}
