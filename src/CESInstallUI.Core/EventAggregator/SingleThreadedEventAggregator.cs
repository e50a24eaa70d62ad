using System;
using System.Collections.Generic;
using System.Linq;

namespace CESInstallUI.Core.EventAggregator
{
    /// <summary>
    /// Delivers events on the calling thread, and nothing here is locked. Publish and Subscribe
    /// must therefore always run on one thread.
    /// </summary>
    public class SingleThreadedEventAggregator : IEventAggregator
    {
        /// <summary>
        /// Dictionary of subscriber types and the WeakReferences of the Subscribers
        /// </summary>
        readonly Dictionary<System.Type, List<System.WeakReference>> _eventSubscriberLists = new();

        /// <summary>
        /// Add the given object instance as a subscriber to interested events.
        /// </summary>
        /// <param name="subscriber">Object that will be added as a subscriber</param>
        public void Subscribe(object subscriber)
        {
            // Get the ISubscriber<> interfaces implemented by the subscriber
            // !!! Need to do this is not guaranteed that all subscribers will directly inherit ISubscriber<> !!!
            IEnumerable<System.Type> subscriberEvents = subscriber.GetType().GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ISubscriber<>));

            // Create a weak reference to the subscriber
            WeakReference wrSubscriber = new WeakReference(subscriber);
            // Add the subscriber to the dictionary
            foreach (var i in subscriberEvents)
            {
                // A subscriber that implements several ISubscriber<> interfaces shares one
                // WeakReference across all of those lists.
                GetSubscribers(i).Add(wrSubscriber);
            }
        }
        /// <summary>
        /// Trigger an event to be handled by the subscribers
        /// </summary>
        /// <typeparam name="TEvent">Type of the event</typeparam>
        /// <param name="eventToPublish">The event object</param>
        public void Publish<TEvent>(TEvent eventToPublish)
        {
            // The list is keyed by the closed ISubscriber<TEvent> type, so only exact matches are
            // notified. A subscriber to a base event type does not receive derived events.
            List<System.WeakReference> subscriberList = GetSubscribers(typeof(ISubscriber<TEvent>));

            // Create a new list for any old weak references
            List<WeakReference> cleanupSubscriberList = new List<WeakReference>();
            // Iterate through a copy of the list of subscribers, so a handler may subscribe others
            foreach(WeakReference wrSubscriber in subscriberList.ToList())
            {
                // Subscribers are held weakly and never unsubscribe. A collected one is skipped
                // and removed after this loop. The target is read once, so it cannot be collected
                // between the check and the call.
                var subscriber = (ISubscriber<TEvent>)wrSubscriber.Target;
                if (subscriber != null)
                {
                    subscriber.OnEvent(eventToPublish);
                }
                else
                {
                    cleanupSubscriberList.Add(wrSubscriber);
                }
            }

            // Remove old weak references
            if (cleanupSubscriberList.Any())
            {
                foreach(WeakReference wrSubscriber in cleanupSubscriberList)
                {
                    // Removal happens only after every live subscriber has been called.
                    subscriberList.Remove(wrSubscriber);
                }
            }
        }
        /// <summary>
        /// Get the list of subscribers for the given type
        /// </summary>
        /// <param name="subscriberType"></param>
        /// <returns>List of subscribers cast as weak references</returns>
        public List<WeakReference> GetSubscribers(System.Type subscriberType)
        {
            List<WeakReference> subscriberList;
            // The list is created on first request, so publishing an event with no subscribers
            // leaves an empty list behind.
            if(!_eventSubscriberLists.TryGetValue(subscriberType, out subscriberList))
            {
                subscriberList = new List<WeakReference>();
                // Add to the dictionary
                _eventSubscriberLists.Add(subscriberType, subscriberList);
            }

            return subscriberList;
        }
    }
}
