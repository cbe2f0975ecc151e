/*
 * Builds a reminder for today with a default patient and user, IDs 1 and text "Lorem Ipsum", not
 * yet done. The chainable helpers reset its date or mark it done.
 */
namespace TestData.Builders
{
    using System;
    using Belvinix.Common.Data.Entities;

    public class AppointmentReminderBuilder : BuilderBase<AppointmentReminder, AppointmentReminderBuilder>
    {
        public AppointmentReminderBuilder()
        {
            Entity = new AppointmentReminder
            {
                Date = DateTime.Today,
                Patient = new PatientBuilder().Get(),
                PatientId = 1,
                User = new UserBuilder().Get(),
                UserId = 1,
                Text = "Lorem Ipsum",
                IsDone = false
            };
        }

        /// <summary>
        /// Dates are relative to DateTime.Today at the time of the call, so results move with the
        /// run date. AddMonths clamps to the month's last day, so on January 31 AsFuture gives
        /// February 28 or 29.
        /// </summary>
        public AppointmentReminderBuilder AsFuture()
        {
            With(x => { x.Date = DateTime.Today.AddMonths(1); });
            return this;
        }

        public AppointmentReminderBuilder AsPresent()
        {
            With(x => { x.Date = DateTime.Today; });
            return this;
        }

        public AppointmentReminderBuilder AsPast()
        {
            With(x => { x.Date = DateTime.Today.AddMonths(-1); });
            return this;
        }

        public AppointmentReminderBuilder WithDone()
        {
            With(x => { x.IsDone = true; });
            return this;
        }
    }
}
