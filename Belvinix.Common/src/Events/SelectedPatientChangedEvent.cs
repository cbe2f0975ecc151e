/*
 * A Prism pub-sub event whose subscribers receive an int payload.
 */
using Microsoft.Practices.Prism.PubSubEvents;

namespace Belvinix.Common.Events
{
    public class SelectedPatientChangedEvent : PubSubEvent<int> { }
}
