/*
 * Upload permission check that ignores users entirely and returns the fixed answer given to its
 * constructor.
 */
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class DefaultUploadJobValidator : IUploadJobValidator
    {
        private bool m_defaultValue;
        public DefaultUploadJobValidator(bool defaultValue)
        {
            m_defaultValue = defaultValue;
        }
        public bool IsAllowedOperation()
        {
            return m_defaultValue;
        }
    }
}
