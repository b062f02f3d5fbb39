/*
 * Download permission check that ignores users entirely and returns the fixed answer given to its
 * constructor.
 */
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class DefaultDownloadJobValidator : IDownloadJobValidator
    {
        private bool m_defaultValue;
        public DefaultDownloadJobValidator(bool defaultValue)
        {
            m_defaultValue = defaultValue;
        }
        public bool IsAllowedOperation()
        {
            return m_defaultValue;
        }
    }
}
