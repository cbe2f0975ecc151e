using System;
using System.Linq;
using Belvinix.Client.Libs.Controls.AgendaControl;
using Belvinix.Client.Libs.Controls.AgendaControl.DataStructures;
using Xunit;

namespace Belvinix.Tests.Controls
{
    /// <summary>
    /// Where the week view places its blocks; the control itself is a WPF type, which does not
    /// load here (see PLAN.md).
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
    }
}
