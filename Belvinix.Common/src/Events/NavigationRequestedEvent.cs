/*
 * A Prism pub-sub event whose subscribers receive a string payload.
 */
using Microsoft.Practices.Prism.PubSubEvents;

namespace Belvinix.Common.Events
{
    public class NavigationRequestedEvent : PubSubEvent<string> { }
}
