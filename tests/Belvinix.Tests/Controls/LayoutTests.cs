using System;
using System.Linq;
using Belvinix.Client.Libs.Controls.AgendaControl;
using Belvinix.Client.Libs.Controls.AgendaControl.DataStructures;
using Belvinix.Client.Libs.Controls.TimePlot;
using Belvinix.Common.Data.Entities;
using Xunit;

namespace Belvinix.Tests.Controls
{
    /// <summary>
    /// Where the week view and the time plot place their blocks; the controls themselves are WPF
    /// types, which do not load here (Mono has no WPF).
    /// </summary>
    public class LayoutTests
    {
        [Fact]
        public void AWeekDayEntryTakesTheLowestColumnNoOpenEntryHolds()
        {
            var entries = new[] { "08:00-12:00", "08:30-09:00", "09:30-10:00" }.Select(times => times.Split('-'))
                .Select(times => new BelvinixWeekEntry { Start = TimeSpan.Parse(times[0]), End = TimeSpan.Parse(times[1]) }).ToList();

            var begins = ScanlinePoint.ForEntries(entries).Where(p => p.Type == ScanlinePointType.Begin);

            // The third begins after the second has ended and takes its column, beside the first.
            Assert.Equal(new[] { 0, 1, 1 }, entries.Select(e => begins.Single(p => p.Entry == e).Index));
        }

        [Fact]
        public void ATreatmentDateFallsOnTheNearestConsultationInDateOrder()
        {
            // Newest first, as the consultation screens bind them.
            var consultations = new[] { 10, 5, 1 }.Select(day => new OphtConsultation { Date = new DateTime(2030, 3, day) }).ToList();
            Func<int, DateTime> applying = day => ConsultationDates.FindApplyingConsultationDate(consultations, new DateTime(2030, 3, day));

            Assert.Equal(new DateTime(2030, 3, 5), applying(6));
            Assert.Equal(new DateTime(2030, 3, 10), applying(9));
            Assert.Equal(DateTime.MaxValue, applying(12));
        }
    }
}
