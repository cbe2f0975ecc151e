/*
 * Builds an OperationDay test entity: a non-holiday day dated today, with a surgeon from
 * DoctorBuilder and a 09:00 to 13:00 window. The methods below can turn it into a holiday, fill it
 * with operations, or change its date and title.
 */
using System;
using System.Linq;
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class OperationDayBuilder : BuilderBase<OperationDay, OperationDayBuilder>
    {
        public OperationDayBuilder()
        {
            // Id and SurgeonId are fixed at 1; SurgeonId is not taken from the built surgeon.
            Entity = new OperationDay
            {
                Id = 1,
                Date = DateTime.Today,
                Surgeon = new DoctorBuilder().Get(),
                SurgeonId = 1,
                Title = "OP Room #1",
                IsHoliday = false,
                StartTime = TimeSpan.Parse("09:00"),
                EndTime = TimeSpan.Parse("13:00"),
                Interval = 15,
            };
        }

        public OperationDayBuilder AsHoliday()
        {
            return With(x => x.IsHoliday = true);
        }

        public OperationDayBuilder WithOperations()
        {
            // Replaces Operations with the list from OperationBuilder.Get(3), each operation given
            // a patient; the constructor above does not set Operations.
            return With(x => x.Operations = new OperationBuilder().WithPatient().Get(3).ToList());
        }

        public OperationDayBuilder WithDate(DateTime date)
        {
            return With(x => x.Date = date);
        }

        public OperationDayBuilder WithTitle(string title)
        {
            return With(x => x.Title = title);
        }
    }
}
