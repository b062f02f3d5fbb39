/*
 * Adds a timeout and a cancellation token to awaiting a task that takes neither. Each shorter
 * overload forwards to the full overload for its result shape, filling in an infinite timeout or
 * CancellationToken.None for the missing argument. The full overloads race the task against a
 * delay. They then either rethrow the task's own outcome or throw TimeoutException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Ralsanex.Mpc.Instruments.Extensions
{
    public static class TaskExtensions
    {
        public static async Task WaitAsync(this Task task)
        {
            await WaitAsync(task, Timeout.InfiniteTimeSpan, CancellationToken.None);
        }

        public static async Task WaitAsync(this Task task, TimeSpan timeout)
        {
            await WaitAsync(task, timeout, CancellationToken.None);
        }

        public static async Task WaitAsync(this Task task, CancellationToken cancellationToken)
        {
            await WaitAsync(task, Timeout.InfiniteTimeSpan, cancellationToken);
        }

        public static async Task WaitAsync(this Task task, TimeSpan timeout, CancellationToken cancellationToken)
        {
            // The linked source lets the delay end on either the caller's token or the explicit
            // Cancel below, and it is disposed once the wait finishes.
            using (var timeoutCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                // With an infinite timeout the delay finishes only if the token is cancelled. A
                // cancelled token also makes the delay win, so cancellation surfaces as
                // TimeoutException rather than OperationCanceledException.
                var completedTask = await Task.WhenAny(task, Task.Delay(timeout, timeoutCancellationTokenSource.Token));
                if (task != completedTask)
                {
                    // The waited task keeps running after the timeout, and nothing here stops or
                    // observes it.
                    throw new TimeoutException();
                }
                timeoutCancellationTokenSource.Cancel();
                await task;  // Very important in order to propagate exceptions
            }
        }

        public static async Task<TResult> WaitAsync<TResult>(this Task<TResult> task)
        {
            return await WaitAsync(task, Timeout.InfiniteTimeSpan, CancellationToken.None);
        }

        public static async Task<TResult> WaitAsync<TResult>(this Task<TResult> task, TimeSpan timeout)
        {
            return await WaitAsync(task, timeout, CancellationToken.None);
        }

        public static async Task<TResult> WaitAsync<TResult>(this Task<TResult> task, CancellationToken cancellationToken)
        {
            return await WaitAsync(task, Timeout.InfiniteTimeSpan, cancellationToken);
        }

        public static async Task<TResult> WaitAsync<TResult>(this Task<TResult> task, TimeSpan timeout, CancellationToken cancellationToken)
        {
            using (var timeoutCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                var completedTask = await Task.WhenAny(task, Task.Delay(timeout, timeoutCancellationTokenSource.Token));
                if (task != completedTask)
                {
                    throw new TimeoutException();
                }
                timeoutCancellationTokenSource.Cancel();
                return await task; // Very important in order to propagate exceptions
            }
        }
    }
}
