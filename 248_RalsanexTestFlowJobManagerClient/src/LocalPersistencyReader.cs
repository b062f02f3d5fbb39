/*
 * Loads a job from local persistency by its id through the injected IPersistencyLocal and keeps
 * the most recently loaded job in Job. Dispose only marks the instance as disposed and releases
 * nothing.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;

namespace Ralsanex.TestFlow.JobManager.Client
{
    #region Local Persistency Reader
    /// <summary>
    /// Reads a job which was previously stored locally. 
    /// </summary>
    internal class LocalPersistencyReader : ILocalPersistencyReader, IDisposable
    {
        public IJob Job
        {
            private set;
            get;
        }

        private readonly IPersistencyLocal m_persistencyLocal;

        public LocalPersistencyReader(ILogger logger, IPersistencyLocal persistencyLocal)
        {
            m_persistencyLocal = persistencyLocal;
        }

        public IJob Read(Guid jobId)
        {
            // Job is overwritten on every call with whatever the store returns, so it reflects the
            // last id read rather than any earlier one.
            Job = m_persistencyLocal.Read(jobId);
            return Job;
        }

        #region IDisposable Support

        private bool m_disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposedValue)
            {
                m_disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
    #endregion
}
