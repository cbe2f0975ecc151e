/*
 * Builds an OperationPlanningSchema test entity for Mondays from 09:00 to 15:00 with no doctor.
 * The two WithDoctor overloads attach either a given doctor or a default one from DoctorBuilder,
 * setting Doctor and DoctorId together.
 */
using System;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    public class OperationPlanningSchemaBuilder : BuilderBase<OperationPlanningSchema, OperationPlanningSchemaBuilder>
    {
        public OperationPlanningSchemaBuilder()
        {
            Entity = new OperationPlanningSchema
            {
                StartTime = TimeSpan.Parse("09:00"),
                EndTime = TimeSpan.Parse("15:00"),
                WeekDay = DayOfWeekType.Monday,
                Title = "OpRoom #1",
                Interval = 15
            };
        }

        /// <summary>
        /// doctor must not be null, because the second lambda reads doctor.Id.
        /// </summary>
        public OperationPlanningSchemaBuilder WithDoctor(Doctor doctor)
        {
            With(x => x.Doctor = doctor);
            With(x => x.DoctorId = doctor.Id);
            return this;
        }

        /// <summary>
        /// DoctorId is the literal 1, not the Id of the built doctor.
        /// </summary>
        public OperationPlanningSchemaBuilder WithDoctor()
        {
            With(x => x.Doctor = new DoctorBuilder().Get());
            With(x => x.DoctorId = 1);
            return this;
        }
    }
}
