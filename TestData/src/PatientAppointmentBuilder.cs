/*
 * Builds a PatientAppointment test entity for today from 09:00 to 09:20, created ten months before
 * today. Its creator comes from UserBuilder, its patient from PatientBuilder, and staff and
 * surgeon from two separate DoctorBuilder calls. The methods below pick a colour, mark a no-show,
 * or swap the patient or staff, each updating the object and its Id together.
 */
using System;
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class PatientAppointmentBuilder : BuilderBase<PatientAppointment, PatientAppointmentBuilder>
    {
        public PatientAppointmentBuilder()
        {
            Entity = new PatientAppointment();
            With(x => x.Anamnesis = "Doesn't see that well anymore.");
            With(x => x.Color = 0);
            With(x => x.Comment = "Lorem Ipsum");
            With(x => x.Created = DateTime.Today.AddMonths(-10));
            With(x => x.Creator = new UserBuilder().Get());
            // Reads Creator, so it must stay after the line that sets it; PatientId, StaffId and
            // SurgeonId below depend on their preceding lines the same way.
            With(x => x.CreatorId = x.Creator.Id);
            With(x => x.Date = DateTime.Today);
            With(x => x.DidNotAppear = false);
            With(x => x.EndTime = TimeSpan.Parse("09:20"));
            With(x => x.IsAlternativeColor = false);
            With(x => x.Patient = new PatientBuilder().Get());
            With(x => x.PatientId = x.Patient.Id);
            With(x => x.Staff = new DoctorBuilder().Get());
            With(x => x.StaffId = x.Staff.Id);
            With(x => x.StartTime = TimeSpan.Parse("09:00"));
            With(x => x.Status = "Ko");
            With(x => x.Surgeon = new DoctorBuilder().Get());
            With(x => x.SurgeonId = x.Surgeon.Id);
        }

        /// <summary>
        /// Sets the same colour the constructor already gives, so it only matters after another
        /// colour method has been called.
        /// </summary>
        public PatientAppointmentBuilder Blue()
        {
            // The colours are the AppointmentColorType values: Blue 0, Red 1, Orange 2, Green 3,
            // Purple 5.
            return With(x => x.Color = 0);
        }

        public PatientAppointmentBuilder Red()
        {
            return With(x => x.Color = 1);
        }

        public PatientAppointmentBuilder Orange()
        {
            return With(x => x.Color = 2);
        }

        public PatientAppointmentBuilder Green()
        {
            return With(x => x.Color = 3);
        }

        public PatientAppointmentBuilder Purple()
        {
            // Purple also sets IsAlternativeColor.
            With(x => x.Color = 5);
            return WithAlternativeColor();
        }

        public PatientAppointmentBuilder WithAlternativeColor()
        {
            return With(x => x.IsAlternativeColor = true);
        }

        public PatientAppointmentBuilder WithPatient(Patient patient)
        {
            // PatientId takes patient?.Id, so a null patient sets both Patient and PatientId to
            // null.
            return With(x => x.Patient = patient).With(x => x.PatientId = patient?.Id);
        }

        public PatientAppointmentBuilder WithNewPatient()
        {
            // Passing null leaves the appointment with no Patient object and a null PatientId.
            return WithPatient(null);
        }

        public PatientAppointmentBuilder DidNotAppear()
        {
            return With(x => x.DidNotAppear = true);
        }

        public PatientAppointmentBuilder WithStaff(Staff staff)
        {
            // Unlike WithPatient, a null staff sets StaffId to 0 rather than null.
            return With(x => x.Staff = staff).With(x => x.StaffId = staff == null ? 0 : staff.Id);
        }
    }
}
