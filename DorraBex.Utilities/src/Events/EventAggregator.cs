using System;
using System.Collections.Generic;

namespace DorraBex.Utilities.Events
{
    /// <summary>
    /// Passes each published event to every handler subscribed to its type. Any thread may
    /// subscribe or publish; handlers run on the publishing thread.
    /// </summary>
    public class EventAggregator
    {
        private readonly object _sync = new object();
        private readonly List<KeyValuePair<SubscriptionToken, Delegate>> _subscriptions = new List<KeyValuePair<SubscriptionToken, Delegate>>();

        public SubscriptionToken Subscribe<TEvent>(Action<TEvent> handler)
        {
            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }
            SubscriptionToken token = new SubscriptionToken();
            lock (_sync)
            {
                _subscriptions.Add(new KeyValuePair<SubscriptionToken, Delegate>(token, handler));
            }
            return token;
        }

        public void Unsubscribe(SubscriptionToken token)
        {
            lock (_sync)
            {
                _subscriptions.RemoveAll(s => s.Key == token);
            }
        }

        /// <summary>
        /// The handlers are taken before any runs, so one that subscribes or unsubscribes while
        /// the event is passed on changes only later publications.
        /// </summary>
        public void Publish<TEvent>(TEvent eventToPublish)
        {
            List<Action<TEvent>> handlers = new List<Action<TEvent>>();
            lock (_sync)
            {
                foreach (KeyValuePair<SubscriptionToken, Delegate> subscription in _subscriptions)
                {
                    Action<TEvent> handler = subscription.Value as Action<TEvent>;
                    if (handler != null)
                    {
                        handlers.Add(handler);
                    }
                }
            }
            foreach (Action<TEvent> handler in handlers)
            {
                handler(eventToPublish);
            }
        }
    }
}
