/*
 * Builds a filter whose range runs from one month before today to one month after. Its text and
 * patient name are fixed, and its user token comes from a fresh default UserBuilder user. The
 * bounds equal the dates set by AppointmentReminderBuilder.AsPast and AsFuture.
 */
namespace TestData.Builders
{
    using System;
    using Belvinix.Common.Data.ComplexTypes;

    public class AppointmentReminderFilterBuilder : BuilderBase<AppointmentReminderFilter, AppointmentReminderFilterBuilder>
    {
        public AppointmentReminderFilterBuilder()
        {
            Entity = new AppointmentReminderFilter
            {
                FromDate = DateTime.Today.AddMonths(-1),
                ToDate = DateTime.Today.AddMonths(1),
                AppointmentText = "Lorem Ipsum",
                IsDone = false,
                Patient = "Berta",
                UserToken = new UserBuilder().Get().Token
            };
        }
    }
}
