/*
 * Base view model that keeps message-hub subscriptions keyed by the handler's method. Each handler
 * method is subscribed at most once and can be removed later by passing a delegate for the same
 * method. Dispose disposes every remaining subscription.
 */
using Easy.MessageHub;
using Ralsanex.Common.Messages;
using Ralsanex.Common.Models;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ralsanex.Common.Mobile.ViewModels
{
    public abstract class ViewModelBase : BindableObject, IDisposable
    {
        private readonly IMessageHub _hub;
        private readonly IDictionary<MethodInfo, MessageHubSubscription> _subscriptions;

        protected ViewModelBase(IMessageHub hub)
        {
            _hub = hub;

            _subscriptions = new Dictionary<MethodInfo, MessageHubSubscription>();
        }

        /// <summary>
        /// è¨‚é–±æŒ‡å®šçš„è¨Šæ¯ã€‚
        /// </summary>
        /// <typeparam name="T">æŒ‡å®šçš„è¨Šæ¯å›žä¾†çš„ä¿¡è™Ÿé¡žåˆ¥ã€‚</typeparam>
        /// <param name="action">æŒ‡å®šçš„è¨Šæ¯å›žæ‡‰æ–¹æ³•ã€‚</param>
        protected void Subscribe<T>(Action<T> action)
        {
            // The key is the MethodInfo alone, so two delegates for the same method on different
            // instances count as one, and the second is ignored.
            if (!_subscriptions.ContainsKey(action.Method))
            {
                var subscription = _hub.CreateSubscription(action);
                _subscriptions.Add(action.Method, subscription);
            }
        }

        protected void Unsubscribe<T>(Action<T> action)
        {
            if (_subscriptions.TryGetValue(action.Method, out MessageHubSubscription subscription))
            {
                subscription.Dispose();
                _subscriptions.Remove(action.Method);
            }
        }

        protected void ClearSubscriptions()
        {
            foreach (var subscription in _subscriptions.Values)
            {
                subscription.Dispose();
            }

            // Cleared after the loop, because removing entries while enumerating Values would
            // throw.
            _subscriptions.Clear();
        }

        public virtual void Dispose()
        {
            ClearSubscriptions();
        }
    }
}
