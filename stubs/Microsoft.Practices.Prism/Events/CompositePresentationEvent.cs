// Stand-in for Prism's CompositePresentationEvent<T> (Microsoft.Practices.Prism.Events), which no registry
// here serves: Publish calls, in order, the actions subscribed at that moment.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Events
{
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            lock (subscribers) subscribers.Add(action);
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (subscribers) subscribers.Remove(subscriber);
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] current;
            lock (subscribers) current = subscribers.ToArray();
            foreach (Action<TPayload> action in current)
                action(payload);
        }
    }
}
