/*
 * Couples AsyncRequest with Easy.MessageHub. Each RequestAsync overload publishes the request so
 * subscribers can answer it, then awaits its outcome with the chosen cancellation or timeout.
 * CreateSubscription wraps a hub subscription in a disposable object whose Dispose unsubscribes
 * with the token the hub returned.
 */
using Easy.MessageHub;
using Ralsanex.Common.Messages;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Ralsanex.Common.Messages
{
    public static class MessageHubExtensions
    {
        /// <summary>
        /// TResult cannot be inferred from the constraint, so callers pass both type arguments.
        /// </summary>
        public static async Task<TResult> RequestAsync<T, TResult>(this IMessageHub messageHub, T asyncRequest) where T : AsyncRequest<TResult>
        {
            // Publishing first means a handler that responds during Publish has already completed
            // the request, and the await returns at once.
            messageHub.Publish(asyncRequest);

            return await asyncRequest.WaitAsync();
        }

        public static async Task<TResult> RequestAsync<T, TResult>(this IMessageHub messageHub, T asyncRequest, CancellationToken cancellationToken) where T : AsyncRequest<TResult>
        {
            messageHub.Publish(asyncRequest);

            return await asyncRequest.WaitAsync(cancellationToken);
        }

        public static async Task<TResult> RequestAsync<T, TResult>(this IMessageHub messageHub, T asyncRequest, TimeSpan timeout) where T : AsyncRequest<TResult>
        {
            messageHub.Publish(asyncRequest);

            // The timeout starts only after Publish returns, so time spent in synchronous handlers
            // does not count toward it.
            return await asyncRequest.WaitAsync(timeout);
        }

        public static async Task<TResult> RequestAsync<T, TResult>(this IMessageHub messageHub, T asyncRequest, TimeSpan timeout, CancellationToken cancellationToken) where T : AsyncRequest<TResult>
        {
            messageHub.Publish(asyncRequest);

            return await asyncRequest.WaitAsync(timeout, cancellationToken);
        }

        public static MessageHubSubscription<T> CreateSubscription<T>(this IMessageHub messageHub, Action<T> action)
        {
            return new MessageHubSubscription<T>(messageHub, action);
        }

        /// <summary>
        /// Delivery to the action is throttled by the given interval through the hub's own
        /// overload.
        /// </summary>
        public static MessageHubSubscription<T> CreateSubscription<T>(this IMessageHub messageHub, Action<T> action, TimeSpan throttleBy)
        {
            return new MessageHubSubscription<T>(messageHub, action, throttleBy);
        }
    }

    public abstract class MessageHubSubscription : IDisposable
    {
        protected MessageHubSubscription(IMessageHub messageHub, Guid guid)
        {
            _messageHub = messageHub;
            _guid = guid;
        }

        public void Dispose()
        {
            // Removes the subscription registered in the constructor; nothing else is released.
            _messageHub.UnSubscribe(_guid);
        }

        private readonly IMessageHub _messageHub;
        private readonly Guid _guid;
    }

    public class MessageHubSubscription<T> : MessageHubSubscription
    {
        public MessageHubSubscription(IMessageHub messageHub, Action<T> action) : base(messageHub, messageHub.Subscribe(action))
        {
        }

        public MessageHubSubscription(IMessageHub messageHub, Action<T> action, TimeSpan throttleBy) : base(messageHub, messageHub.Subscribe(action, throttleBy))
        {
        }

    }
}
