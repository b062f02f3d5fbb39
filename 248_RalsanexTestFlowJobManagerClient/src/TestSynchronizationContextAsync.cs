/*
 * Scopes an asynchronous synchronization on a test's operations object: the constructor begins it
 * and Dispose ends it, so a using block brackets the work.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public sealed class TestSynchronizationContextAsync : ISynchroContextAsync, IDisposable
    {
        private readonly ISynchroContextAsync m_synchroContext;

        public TestSynchronizationContextAsync(ITestOperations testOperations)
        {
            m_synchroContext = testOperations as ISynchroContextAsync;
            // The constructor throws when operations do not implement ISynchroContextAsync or when
            // a context cannot be begun.
            BeginAsyncSynchronization();
        }

        public bool BeginAsyncSynchronization()
        {
            bool fail = false;
            if (m_synchroContext != null)
            {
                // The wrapped call's result decides everything: false, or no wrapped context at
                // all, leads to the exception below.
                fail = m_synchroContext.BeginAsyncSynchronization();
            }

            if (!fail)
            {
                throw new Exception("There is already a synchronization context for this test.");
            }

            return true;
        }


        public void EndAsyncSynchronization()
        {
            if (m_synchroContext != null)
            {
                m_synchroContext.EndAsyncSynchronization();
            }
        }

        public void Dispose()
        {
            EndAsyncSynchronization();
        }
    }

}
