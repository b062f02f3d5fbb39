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

        public MutexHelper(IMutexWithOwnerCapability mutex)
        {
            m_apiMutex = mutex;
            m_apiMutex.AcquireMutex();
        }

        public MutexHelper(IMutexWithOwnerCapability mutex, int milliseconds)
        {
            m_apiMutex = mutex;
            // The result of the timed acquire is ignored, so Dispose still releases even when the
            // wait ran out.
            m_apiMutex.AcquireMutex(milliseconds);
        }

        public void Dispose()
        {
            m_apiMutex.ReleaseMutex();
        }
    }
}
