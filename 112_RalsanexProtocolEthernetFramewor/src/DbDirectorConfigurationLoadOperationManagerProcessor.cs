/*
 * Tracks whether a director configuration load is in progress through one volatile flag. A start
 * call sets the flag, a stop call clears it and the query reads it. Starts and stops must
 * alternate, since a second start, or a stop without a start, throws.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public sealed class DbDirectorConfigurationLoadOperationManagerProcessor : DbObjectProcessor, IDbDirectorConfigurationLoadOperationManagerProcessor
    {
        /// <summary>
        /// Volatile, so a read from another thread sees the latest written value.
        /// </summary>
        private volatile bool m_isInProgress;

        bool IDbDirectorConfigurationLoadOperationManagerProcessor.IsConfigurationLoadOperationInProgress()
        {
            return m_isInProgress;
        }

        void IDbDirectorConfigurationLoadOperationManagerProcessor.StartConfigurationLoadOperation()
        {
            // Throws the given exception if a load is already in progress, leaving the flag set.
            Guard.ThrowIfTrue(m_isInProgress, new System.Exception("ConfigurationLoad operation is already started."));
            m_isInProgress = true;
        }

        void IDbDirectorConfigurationLoadOperationManagerProcessor.StopConfigurationLoadOperation()
        {
            // Throws if no load is in progress, leaving the flag clear.
            Guard.ThrowIfFalse(m_isInProgress, new System.Exception("ConfigurationLoad operation is already stopped."));
            m_isInProgress = false;
        }
    }
}
