/*
 * Plain mutable pair of start and end TimeSpan values, with no check between them.
 */
namespace Belvinix.Client.Modules.AgendaModule.Tools
{
    using System;

    public class StartAndEndTime
    {
        public TimeSpan StartTime { get; set; }

        public TimeSpan EndTime { get; set; }
    }
}
