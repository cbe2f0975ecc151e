/*
 * Event data carrying the TimeSpan given to the constructor; Time stays settable afterwards.
 */
namespace Belvinix.Client.Modules.AgendaModule.Tools
{
    using System;

    public class ScrollToTimeEventArgs : EventArgs
    {
        public TimeSpan Time { get; set; }

        public ScrollToTimeEventArgs(TimeSpan time)
        {
            this.Time = time;
        }
    }
}
