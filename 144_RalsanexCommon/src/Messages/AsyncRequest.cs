/*
 * Base for request messages whose answer arrives later: a responder completes the request once
 * with a result or an error, and the sender awaits it, optionally bounded by a token, a timeout or
 * both. All waits share one TaskCompletionSource, so the first outcome wins and every waiter sees
 * it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ralsanex.Common.Messages
{
    public abstract class AsyncRequest<T>
    {
        private readonly TaskCompletionSource<T> _taskCompletionSource;

        protected AsyncRequest()
        {
            _taskCompletionSource = new TaskCompletionSource<T>();
        }

        /// <summary>
        /// Blocks until the request completes; a faulted or canceled request throws instead of
        /// returning, and Error stays null unless faulted.
        /// </summary>
        public virtual T Response => _taskCompletionSource.Task.Result;

        public virtual AggregateException Error => _taskCompletionSource.Task.Exception;

        public bool TrySetError(Exception error)
        {
            return _taskCompletionSource.TrySetException(error);
        }

        public bool TrySetError(IEnumerable<Exception> errors)
        {
            return _taskCompletionSource.TrySetException(errors);
        }

        /// <summary>
        /// Returns false when the request already has an outcome, including cancellation caused by
        /// a wait.
        /// </summary>
        public bool TrySetResponse(T response)
        {
            return _taskCompletionSource.TrySetResult(response);
        }

        public async Task<T> WaitAsync()
        {
            return await _taskCompletionSource.Task;
        }

        public async Task<T> WaitAsync(CancellationToken cancellationToken)
        {
            // Cancellation cancels the request itself, not just this wait, so later responses are
            // rejected; the registration is disposed once the task ends.
            using (cancellationToken.Register(() => _taskCompletionSource.TrySetCanceled(cancellationToken)))
            {
                return await _taskCompletionSource.Task;
            }
        }

        public async Task<T> WaitAsync(TimeSpan timeout)
        {
            using (var cancellationTokenSource = new CancellationTokenSource())
            {
                // Example: with a 5-second timeout and no response, the request is canceled and
                // the await throws TaskCanceledException.
                cancellationTokenSource.CancelAfter(timeout);

                return await WaitAsync(cancellationTokenSource.Token);
            }
        }

        public async Task<T> WaitAsync(TimeSpan timeout, CancellationToken cancellationToken)
        {
            using (var cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                // Whichever comes first, the caller's token or the timeout, cancels the request.
                cancellationTokenSource.CancelAfter(timeout);

                return await WaitAsync(cancellationTokenSource.Token);
            }
        }
    }
}
