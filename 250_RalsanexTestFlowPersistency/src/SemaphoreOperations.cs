/*
 * Serializes work across processes with named semaphores of count 1. SemaphoreOperationCallback
 * holds a short-lived semaphore only while its callback runs. AcquireJobSemaphore keeps one job
 * semaphore in a static field until ReleaseJobSemaphore, so a process holds at most one at a time.
 */
using System.Threading;

namespace Ralsanex.TestFlow.Persistency
{
    internal class SemaphoreOperations
    {
        /// <summary>
        /// Static, so it is shared by every caller in the process, not tied to one
        /// PersistencyLocal.
        /// </summary>
        private static Semaphore JobSemaphore;

        public delegate void DelFunctionCallback();

        public static void SemaphoreOperationCallback(string key, DelFunctionCallback callback, uint millisecondsTimeout)
        {
            Semaphore semaphore = null;
            var isAcquired = false;
            try
            {
                semaphore = new Semaphore(1, 1, key);
                if (semaphore.WaitOne((int)millisecondsTimeout))
                {
                    isAcquired = true;
                    callback();
                }
                else
                {
                    // A timeout throws instead of running the callback. The finally still disposes
                    // the handle but does not release it.
                    throw new AbandonedMutexException();
                }
            }
            finally
            {
                if (semaphore != null && isAcquired)
                {
                    semaphore.Release();
                }
                if (semaphore != null) semaphore.Dispose();
            }
        }

        public static bool AcquireJobSemaphore(string key, uint millisecondsTimeout)
        {
            // Taking a new job semaphore first releases the one already held, so switching jobs
            // frees the previous key.
            if (JobSemaphore != null)
            {
                ReleaseJobSemaphore();
            }
            JobSemaphore = new Semaphore(1, 1, key);
            if (JobSemaphore.WaitOne((int)millisecondsTimeout))
            {
                return true;
            }
            // On timeout the handle is dropped without Release, so a later ReleaseJobSemaphore
            // does nothing.
            JobSemaphore.Dispose();
            JobSemaphore = null;
            return false;
        }

        public static void ReleaseJobSemaphore()
        {
            if (JobSemaphore != null)
            {
                JobSemaphore.Release();
                JobSemaphore.Dispose();
                JobSemaphore = null;
            }
        }
    }
}
