/*
 * Wraps a test's ISynchroContext so that synchronization begins in the constructor and ends in
 * Dispose.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Helper class from SDK to initializa and de-initialize synchronization for a test
    /// eg :
    /// using (var syncContext = new TestSynchronizationContext(test))
    /// {
    ///     test.Results... etc
    /// }
    /// </summary>
    public sealed class TestSynchronizationContext : ISynchroContext, IDisposable
    {
        private readonly ISynchroContext m_synchroContext;
        public TestSynchronizationContext(ITestOperations testOperations)
        {
            // If testOperations is not an ISynchroContext, m_synchroContext is null and the
            // BeginSynchronization call below throws, so no instance is returned and Dispose never
            // runs.
            m_synchroContext = testOperations as ISynchroContext;
            BeginSynchronization();
        }

        public bool BeginSynchronization()
        {
            bool initialized = false;
            if (null != m_synchroContext)
            {
                initialized = m_synchroContext.BeginSynchronization();
            }
            if (!initialized)
            {
                // Both a null context and a refused begin end here, so the method either returns
                // true or throws.
                throw new Exception("There is already a synchronization context for this test.");
            }
            return true;
        }

        public void EndSynchronization()
        {
            // With a null context, ending synchronization does nothing.
            if (null != m_synchroContext)
            {
                m_synchroContext.EndSynchronization();
            }
        }

        public void Dispose()
        {
            EndSynchronization();
        }
    }
}
