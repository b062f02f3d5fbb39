/*
 * A reentrant lock built from an AutoResetEvent, the owning thread's managed ID and a hold count.
 * The owner can acquire again without waiting. Each acquire must be matched by a release from the
 * same thread, and the last release signals the event so that one waiting thread gets in.
 */
using System;
using System.Threading;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public sealed class MutexWithOwnerCapability: IMutexWithOwnerCapability
    {
        private int m_lockingCount;
        /// <summary>
        /// Zero means no owner, and since managed thread IDs are positive, no thread ever matches
        /// it.
        /// </summary>
        private int m_lockingThreadId;
        private readonly AutoResetEvent m_autoResetEvent;
        private object m_locker;

        public MutexWithOwnerCapability():this(false)
        {
        }

        public MutexWithOwnerCapability(bool lockMutexAtCreation)
        {
            m_locker = new object();

            // A mutex locked at creation is held by the constructing thread with a count of 1, so
            // that thread must release it once before any other thread can acquire it.
            if (lockMutexAtCreation)
            {
                m_autoResetEvent = new AutoResetEvent(false);
                m_lockingThreadId = Thread.CurrentThread.ManagedThreadId;
                m_lockingCount = 1;
            }
            else
            {
                m_autoResetEvent = new AutoResetEvent(true);
                m_lockingThreadId = 0;
                m_lockingCount = 0;
            }
        }

        public void AcquireMutex()
        {
            AcquireMutex(Timeout.Infinite);
        }

        public bool TryToAcquireMutex()
        {
            // A zero timeout makes WaitOne return at once, so this fails instead of blocking when
            // another thread holds the mutex.
            return AcquireMutex(0);
        }

        public bool AcquireMutex(int millisecondsTimeout)
        {
            bool isAcquisitionOk = true;
            if (IsOwnedByCurrentThread())
            {
                // Example: acquire, acquire, then release leaves the count at 1 and the mutex
                // still held; the second release frees it.
                m_lockingCount++;
            }
            else
            {
                isAcquisitionOk = m_autoResetEvent.WaitOne(millisecondsTimeout);
                if (isAcquisitionOk)
                {
                    lock (m_locker)
                    {
                        m_lockingThreadId = Thread.CurrentThread.ManagedThreadId;
                        m_lockingCount = 1;
                    }
                }
            }
            return isAcquisitionOk;
        }

        public void ReleaseMutex()
        {
            // Throws ApplicationException when the calling thread isn't the owner, which includes
            // the case where the mutex is free.
            Guard.ThrowIfTrue(!IsOwnedByCurrentThread(), new ApplicationException("Release done on a non-owned Mutex"));
            m_lockingCount--;
            if (m_lockingCount == 0)
            {
                lock (m_locker)
                {
                    m_lockingThreadId = 0;
                }
                m_autoResetEvent.Set();
            }
        }

        public bool IsOwnedByCurrentThread()
        {
            bool result;
            lock (m_locker)
            {
                result = (Thread.CurrentThread.ManagedThreadId == m_lockingThreadId);
            }
            return result;
        }
    }
}
