// Stand-in for Prism's PubSubEvent<T>: subscribers get each published payload, on the
// publishing thread, until they unsubscribe. As in Prism, a subscriber is held weakly unless
// keepSubscriberReferenceAlive is true: one that nothing else holds is collected and no longer called.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.Practices.Prism.PubSubEvents
{
    public abstract class EventBase
    {
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public void Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive = false)
        {
            lock (_subscriptions)
                _subscriptions.Add(new Subscription(action, keepSubscriberReferenceAlive));
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (_subscriptions)
                _subscriptions.Remove(_subscriptions.FirstOrDefault(s => s.Action == subscriber));
        }

        /// <summary>
        /// Subscriptions whose subscriber was collected are dropped.
        /// </summary>
        public void Publish(TPayload payload)
        {
            Action<TPayload>[] subscribers;
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Action == null);
                subscribers = _subscriptions.Select(s => s.Action).Where(a => a != null).ToArray();
            }
            foreach (var subscriber in subscribers)
                subscriber(payload);
        }

        /// <summary>
        /// The delegate itself when kept alive or static; else its target, weakly, and its method.
        /// </summary>
        private class Subscription
        {
            private readonly Action<TPayload> _action;
            private readonly WeakReference _target;
            private readonly MethodInfo _method;

            public Subscription(Action<TPayload> action, bool keepAlive)
            {
                if (keepAlive || action.Target == null)
                    _action = action;
                else
                {
                    _target = new WeakReference(action.Target);
                    _method = action.Method;
                }
            }

            /// <summary>
            /// Null once the subscriber has been collected.
            /// </summary>
            public Action<TPayload> Action
            {
                get
                {
                    if (_action != null)
                        return _action;
                    var target = _target.Target;
                    return target == null ? null : (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), target, _method);
                }
            }
        }
    }
}
