/*
 * Extends Appointment with patient-visit data: an anamnesis of up to 300 characters and a status
 * of up to 100. The title is derived from the linked patient. Both setters return early on an
 * ordinal-equal value, and otherwise set IsChanged and raise a notification.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Language;
using Belvinix.Common.Ninject;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
    public class PatientAppointment : Appointment, IPatientAppointment
    {
        private string _anamnesis;

        private string _status;

        /// <summary>
        /// The length limits here are DataAnnotations metadata; the setters store any length.
        /// </summary>
        [StringLength(300)]
        public string Anamnesis
        {
            get { return _anamnesis; }
            set
            {
                if (string.Equals(_anamnesis, value, StringComparison.Ordinal)) return;

                _anamnesis = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        [StringLength(100)]
        public string Status
        {
            get { return _status; }
            set
            {
                if (string.Equals(_status, value, StringComparison.Ordinal)) return;

                _status = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        #region Explicit Interface Properties

        IPatient IPatientAppointment.Patient
        {
            get { return Patient; }
            set
            {
                if (Patient == value) return;

                // `as` yields null for an IPatient that is not a Patient, which clears the
                // inherited Patient link.
                Patient = value as Patient;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatientAppointment.Patient");
            }
        }

        #endregion

        public override string Title
        {
            get
            {
                // Read-only override: without a patient it shows the NewPatient text from Strings,
                // and otherwise the last name and first name separated by a space.
                return Patient == null
                           ? BelvinixInject.Get<Strings>().NewPatient
                           : string.Format("{0} {1}",
                                           Patient.LastName1,
                                           Patient.FirstName1);
            }
        }
    }
}
