/*
 * Builds one default agenda summary for tests. It holds a single day for today with one 30-minute
 * patient appointment from 08:00 to 08:30, inside a 07:00 to 20:00 window with a 10-unit interval.
 * After the object graph is built, the constructor links each child back to its parent, so the
 * graph can be walked both up and down.
 */
namespace TestData.Builders
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Belvinix.Common.Data.ComplexTypes;
    using Belvinix.Common.Enumerations;

    public class AgendaSummaryBuilder : BuilderBase<AgendaSummary, AgendaSummaryBuilder>
    {
        public AgendaSummaryBuilder()
        {
            Entity = new AgendaSummary
            {
                AgendaDays = new List<AgendaDaySummary>
                {
                    new AgendaDaySummary()
                    {
                        Appointments = new List<AgendaAppointmentSummary>
                        {
                            new AgendaAppointmentSummary
                            {
                                Color = 0,
                                Comment = "Lorem Ipsum",
                                Date = DateTime.Today,
                                DidNotAppear = false,
                                Id = 1,
                                EndTime = TimeSpan.Parse("08:30"),
                                IsBilled = false,
                                Info = "Info Lorem Ipsum",
                                IsAlternativeColor = false,
                                PatientId = 1,
                                RecurringAppointmentId = null,
                                StaffId = 1,
                                StartTime = TimeSpan.Parse("08:00"),
                                Status = "LI",
                                Type = (int)AppointmentType.PatientAppointment,
                                Title = "Lorem",
                            }
                        },
                        Date = DateTime.Today,
                        StaffId = 1,
                        Title = "Lorem Ipsum",
                    }
                },
                Date = DateTime.Today,
                DefaultLength = 2,
                Interval = 10,
                ScrollToTime = TimeSpan.Parse("07:00"),
                StartTime = TimeSpan.Parse("07:00"),
                EndTime = TimeSpan.Parse("20:00")
            };

            // An object initializer cannot refer to the object it is still building, so the
            // back-references from day to summary and from appointment to day are set here.
            // ElementAt(0) is safe because each list above holds exactly one item.
            Entity.AgendaDays.ElementAt(0).AgendaSummary = Entity;
            Entity.AgendaDays.ElementAt(0).Appointments.ElementAt(0).DaySummary = Entity.AgendaDays.ElementAt(0);
        }
    }
}
