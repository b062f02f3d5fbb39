using System;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Takes the mutex on construction and releases it on Dispose, so it is meant for a using
    /// block.
    /// </summary>
    public class MutexHelper: IDisposable
    {
        private readonly IMutexWithOwnerCapability m_apiMutex;
        private readonly bool m_acquired;

        public MutexHelper(IMutexWithOwnerCapability mutex)
        {
            m_apiMutex = mutex;
            m_apiMutex.AcquireMutex();
            m_acquired = true;
        }

        public MutexHelper(IMutexWithOwnerCapability mutex, int milliseconds)
        {
            m_apiMutex = mutex;
            // The result of the timed acquire is kept, so Dispose releases only when the mutex
            // was actually taken.
            m_acquired = m_apiMutex.AcquireMutex(milliseconds);
        }

        public void Dispose()
        {
            if (m_acquired)
            {
                m_apiMutex.ReleaseMutex();
            }
        }
    }
}
