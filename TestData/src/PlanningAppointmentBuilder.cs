/*
 * Builds a PlanningAppointment test entity for today from 09:00 to 09:20 with colour 4, a creator
 * from UserBuilder and a doctor as staff. Unlike PatientAppointmentBuilder, it sets no patient,
 * surgeon or status.
 */
using System;
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class PlanningAppointmentBuilder : BuilderBase<PlanningAppointment, PlanningAppointmentBuilder>
    {
        public PlanningAppointmentBuilder()
        {
            Entity = new PlanningAppointment();
            With(x => x.Color = 4);
            With(x => x.Comment = "Lorem Ipsum");
            With(x => x.Created = DateTime.Today.AddMonths(-10));
            With(x => x.Creator = new UserBuilder().Get());
            With(x => x.CreatorId = x.Creator.Id);
            With(x => x.Date = DateTime.Today);
            With(x => x.DidNotAppear = false);
            With(x => x.EndTime = TimeSpan.Parse("09:20"));
            With(x => x.IsAlternativeColor = false);
            With(x => x.Staff = new DoctorBuilder().Get());
            // Reads Staff, so it must stay after the line that sets it.
            With(x => x.StaffId = x.Staff.Id);
            With(x => x.StartTime = TimeSpan.Parse("09:00"));
        }

        public PlanningAppointmentBuilder WithStaff(Staff staff)
        {
            // A null staff sets StaffId to 0, while a non-null staff copies its Id.
            return With(x => x.Staff = staff).With(x => x.StaffId = staff == null ? 0 : staff.Id);
        }
    }
}
