using System;
using System.Collections.Generic;
using System.Linq;
using Belvinix.Client.Libs.Controls.AgendaControl.DataStructures;
using Belvinix.Common.Data.ComplexTypes;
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

        [Fact]
        public void OverlappingAppointmentsShareAChunkInColumnsAndLieInTheRowsOfTheirTimes()
        {
            Func<string, string, AgendaAppointmentSummary> appointment = (start, end) =>
                new AgendaAppointmentSummary { StartTime = TimeSpan.Parse(start), EndTime = TimeSpan.Parse(end) };
            var late = appointment("10:00", "10:30");
            var second = appointment("08:30", "09:30");
            var first = appointment("08:00", "09:00");
            var third = appointment("09:00", "10:00");
            var fourth = appointment("09:10", "09:40");

            var chunks = Chunk.Of(new[] { late, second, first, third, fourth });

            // The third takes the first column, free since 9:00; the fourth finds none free. The
            // late one starts as the others end: a chunk of its own.
            Assert.Equal(new[] { 3, 1 }, chunks.Select(c => c.Width));
            Assert.Equal(new[] { first, second, third, fourth }, chunks[0].Appointments);
            Assert.Equal(new[] { 0, 1, 0, 2, 0 }, new[] { first, second, third, fourth, late }.Select(a => a.XIndex));
            // Rows of 15 minutes from 8:00: 9:10 lies in the fifth, a time before 8:00 in the first.
            Assert.Equal(4, Chunk.Row(TimeSpan.Parse("08:00"), fourth.StartTime, 15));
            Assert.Equal(0, Chunk.Row(TimeSpan.Parse("08:00"), TimeSpan.Parse("07:30"), 15));
        }
    }
}
