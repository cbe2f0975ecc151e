/*
 * A Prism pub-sub event whose subscribers receive an object payload.
 */
using Microsoft.Practices.Prism.PubSubEvents;

namespace Belvinix.Common.Events
{
    public class ClassificationsChanged : PubSubEvent<object> { }
}
