// Stand-in for Prism 6's Prism.Events EventBase, SubscriptionToken and PubSubEvent<TPayload>: subscribers called on the publisher's thread.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    public abstract class EventBase
    {
    }

    public class SubscriptionToken
    {
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            lock (_subscribers)
            {
                // Held strongly; Prism's Subscribe(action) keeps a weak reference, letting
                // subscribers be garbage collected.
                _subscribers.Add(action);
            }
            return new SubscriptionToken();
        }

        public virtual void Publish(TPayload payload)
        {
            Action<TPayload>[] subscribers;
            lock (_subscribers)
            {
                subscribers = _subscribers.ToArray();
            }
            foreach (Action<TPayload> subscriber in subscribers)
            {
                subscriber(payload);
            }
        }
    }
}
