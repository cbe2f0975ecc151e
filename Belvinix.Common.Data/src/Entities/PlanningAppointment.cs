/*
 * Extends Appointment with an optional link to a RecurringAppointment, held both as a reference
 * and as a nullable id, and gives every instance the same fixed title.
 */
using Belvinix.Common.Data.Language;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Services;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
    public class PlanningAppointment : Appointment, IPlanningAppointment
    {
        private RecurringAppointment _recurringAppointment;

        private int? _recurringAppointmentId;

        public RecurringAppointment RecurringAppointment
        {
            get { return _recurringAppointment; }
            set
            {
                // The reference and RecurringAppointmentId are set independently, so keeping them
                // consistent is up to the caller.
                if (_recurringAppointment == value) return;

                _recurringAppointment = value;
                IsChanged = true;
                OnPropertyChanged("RecurringAppointment");
            }
        }

        public int? RecurringAppointmentId
        {
            get { return _recurringAppointmentId; }
            set
            {
                // Nullable.Equals treats two nulls as equal, so unlinking an already unlinked
                // appointment changes nothing.
                if (System.Nullable.Equals(_recurringAppointmentId, value)) return;

                _recurringAppointmentId = value;
                IsChanged = true;
                OnPropertyChanged("RecurringAppointmentId");
            }
        }

        public override string Title
        {
            // A constant from ValidationStrings, independent of any field, so no setter needs to
            // notify it.
            get { return ValidationStrings.PlanningAppointment; }
        }
    }
}
