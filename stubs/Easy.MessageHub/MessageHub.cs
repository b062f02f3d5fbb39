// Stand-in for Easy.MessageHub (not served): an in-process publish/subscribe hub. A message goes to
// every subscriber of its type or of a base type or interface, in order of subscription; a throttled
// subscriber gets at most one message per interval; a handler's exception goes to the global error
// handler and the other subscribers still run.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Easy.MessageHub
{
    public interface IMessageHub : IDisposable
    {
        void Publish<T>(T message);
        Guid Subscribe<T>(Action<T> action);
        Guid Subscribe<T>(Action<T> action, TimeSpan throttleBy);
        void UnSubscribe(Guid token);
        bool IsSubscribed(Guid token);
        void ClearSubscriptions();
        void RegisterGlobalHandler(Action<Type, object> onMessage);
        void RegisterGlobalErrorHandler(Action<Guid, Exception> onError);
    }

    public sealed class MessageHub : IMessageHub
    {
        private sealed class Subscription
        {
            public Guid Token;
            public Type Type;
            public Action<object> Handler;
            public TimeSpan ThrottleBy;
            public DateTime LastHandled = DateTime.MinValue;
        }

        private readonly object _lock = new object();
        private readonly List<Subscription> _subscriptions = new List<Subscription>();
        private Action<Type, object> _globalHandler;
        private Action<Guid, Exception> _globalErrorHandler;

        public static MessageHub Instance { get; } = new MessageHub();

        public void Publish<T>(T message)
        {
            Subscription[] subscriptions;
            lock (_lock)
                subscriptions = _subscriptions.ToArray();

            _globalHandler?.Invoke(typeof(T), message);

            var messageType = message?.GetType() ?? typeof(T);
            foreach (var subscription in subscriptions.Where(s => s.Type.IsAssignableFrom(messageType)))
            {
                if (subscription.ThrottleBy > TimeSpan.Zero)
                {
                    var now = DateTime.UtcNow;
                    lock (subscription)
                    {
                        if (now - subscription.LastHandled < subscription.ThrottleBy)
                            continue;
                        subscription.LastHandled = now;
                    }
                }
                try
                {
                    subscription.Handler(message);
                }
                catch (Exception exception)
                {
                    _globalErrorHandler?.Invoke(subscription.Token, exception);
                }
            }
        }

        public Guid Subscribe<T>(Action<T> action) => Subscribe(action, TimeSpan.Zero);

        public Guid Subscribe<T>(Action<T> action, TimeSpan throttleBy)
        {
            var subscription = new Subscription
            {
                Token = Guid.NewGuid(),
                Type = typeof(T),
                Handler = message => action((T)message),
                ThrottleBy = throttleBy
            };
            lock (_lock)
                _subscriptions.Add(subscription);
            return subscription.Token;
        }

        public void UnSubscribe(Guid token)
        {
            lock (_lock)
                _subscriptions.RemoveAll(s => s.Token == token);
        }

        public bool IsSubscribed(Guid token)
        {
            lock (_lock)
                return _subscriptions.Any(s => s.Token == token);
        }

        public void ClearSubscriptions()
        {
            lock (_lock)
                _subscriptions.Clear();
        }

        public void RegisterGlobalHandler(Action<Type, object> onMessage) => _globalHandler = onMessage;

        public void RegisterGlobalErrorHandler(Action<Guid, Exception> onError) => _globalErrorHandler = onError;

        public void Dispose() => ClearSubscriptions();
    }
}
