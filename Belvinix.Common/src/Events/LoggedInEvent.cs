/*
 * A Prism pub-sub event whose subscribers receive an IUser payload.
 */
using Belvinix.Common.Interfaces.Entities;
using Microsoft.Practices.Prism.PubSubEvents;

namespace Belvinix.Common.Events
{
    public class LoggedInEvent : PubSubEvent<IUser> { }
}
