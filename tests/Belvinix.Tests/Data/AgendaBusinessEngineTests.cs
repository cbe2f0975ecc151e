/*
 * Checks AgendaBusinessEngine's planning of surgery days. A day made from the builder's planning
 * schema is split into empty operation slots of the schema's interval. A patient operation is
 * booked into a day only when its stop lies after its start.
 */
using System;
using System.Linq;
using Belvinix.Common.Data.BusinessEngines;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.Data
{
    public class AgendaBusinessEngineTests
    {
        private readonly AgendaBusinessEngine _engine = new AgendaBusinessEngine();

        [Fact]
        public void ASurgeryDayFromTheSchemaIsSplitIntoEmptySlotsOfTheInterval()
        {
            var schema = new OperationPlanningSchemaBuilder().Get();
            var surgeon = new DoctorBuilder().With(d => d.Id = 5).Get();
            var date = new DateTime(2021, 3, 1);

            var day = _engine.CreateOperationDayOnDate(date, schema, surgeon);

            // Title, surgeon and interval are copied onto the day; the title and the 15-minute
            // interval come from the schema builder.
            Assert.Equal((date, "OpRoom #1", 5, 15), (day.Date, day.Title, day.SurgeonId, day.Interval));
            // Six hours from 9:00 to 15:00 in slots of 15 minutes gives 6 × 4 = 24 slots, the
            // first from 9:00 to 9:15 and the last ending at 15:00.
            Assert.Equal(24, day.Operations.Count());
            Assert.Equal((TimeSpan.FromHours(9), TimeSpan.Parse("09:15")), (day.Operations.First().Start, day.Operations.First().Stop));
            Assert.Equal(TimeSpan.FromHours(15), day.Operations.Last().Stop);
            Assert.All(day.Operations, o => Assert.Null(o.Patient));
            // A schema interval of 0 yields a day with no slots.
            Assert.Empty(_engine.CreateOperationDayOnDate(date, new OperationPlanningSchemaBuilder().With(s => s.Interval = 0).Get(), surgeon).Operations);
        }

        [Fact]
        public void APatientIsBookedIntoTheDayOnlyForAPositiveSpan()
        {
            var day = new OperationDayBuilder().With(d => d.Id = 3).Get();
            var patient = new PatientBuilder().With(p => p.Id = 8).Get();

            var operation = _engine.CreatePatientOperation(day, patient, TimeSpan.FromHours(10), TimeSpan.Parse("10:30"));

            Assert.Equal((3, (int?)8, TimeSpan.FromHours(10), TimeSpan.Parse("10:30")),
                (operation.OperationDayId, operation.PatientId, operation.Start, operation.Stop));
            // A start equal to the stop is a zero span and is refused.
            Assert.Throws<InvalidOperationException>(() =>
                _engine.CreatePatientOperation(day, patient, TimeSpan.FromHours(10), TimeSpan.FromHours(10)));
        }
    }
}
