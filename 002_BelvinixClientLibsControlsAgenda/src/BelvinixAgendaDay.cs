using System.Windows.Controls;

namespace Belvinix.Client.Libs.Controls.AgendaControl
{
    /// <summary>
    /// The day column of the agenda, one row per interval.
    /// </summary>
    public class BelvinixAgendaDay : Control
    {
        /// <summary>
        /// Height of one interval row in pixels; BelvinixAppointment turns a resize drag into
        /// whole intervals with it.
        /// </summary>
        public const double LineHeight = 20;
    }
}
