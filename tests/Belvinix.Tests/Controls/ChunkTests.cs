using System;
using System.Collections.Generic;
using Belvinix.Client.Libs.Controls.AgendaControl.DataStructures;
using Belvinix.Common.Interfaces.ComplexTypes;
using Moq;
using Xunit;

namespace Belvinix.Tests.Controls
{
    public class ChunkTests
    {
        private static IAgendaAppointmentSummary Appointment(string start, string end)
        {
            return Mock.Of<IAgendaAppointmentSummary>(a => a.StartTime == TimeSpan.Parse(start) && a.EndTime == TimeSpan.Parse(end));
        }

        [Fact]
        public void AChunkSpansItsAppointmentsFromTheEarliestStartToTheLatestEnd()
        {
            var appointments = new List<IAgendaAppointmentSummary> { Appointment("09:30", "11:00"), Appointment("09:00", "10:00") };
            var chunk = new Chunk(appointments, 2);
            appointments.Add(Appointment("08:00", "12:00"));

            // The chunk keeps its own copy, so the appointment added afterwards is not in it.
            Assert.Equal(TimeSpan.Parse("09:00"), chunk.Start);
            Assert.Equal(TimeSpan.Parse("11:00"), chunk.End);

            var empty = new Chunk(new IAgendaAppointmentSummary[0], 1);
            Assert.Throws<InvalidOperationException>(() => empty.Start);
            Assert.Throws<InvalidOperationException>(() => empty.End);
        }
    }
}
