/*
 * Lets a scenario mounting processor mount against a test portal taken from its model provider.
 * Connecting models caches the provider's portal, disconnecting clears it, and each mount hands
 * the cached portal to the subclass's Mount. Mount therefore gets null if it runs before any
 * connect or after a disconnect.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Processor for test execution scenario
    /// </summary>
    public abstract class DbPersistencyBasedScenarioMountingProcessor : DbScenarioMountingProcessor<IDbPersistencyBasedScenarioMountingProcessorModelProvider>, IDbPersistencyBasedScenarioMountingProcessor
    {
        #region Fields

        private ICtrlTestPortal m_testPortal;
        #endregion

        #region Construction/destruction/cleanup

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modelDistributionManager">Model distribution manager factory</param>
        /// <param name="id">Organization identifier of the processor</param>
        protected DbPersistencyBasedScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, OrganizationID id)
            : base(modelDistributionManager, id)
        {
        }
        #endregion

        protected sealed override void OnConnectModels(IDbPersistencyBasedScenarioMountingProcessorModelProvider modelProvider)
        {
            m_testPortal = modelProvider.TestPortal;
        }

        protected sealed override void OnDisconnectModels()
        {
            m_testPortal = null;
        }

        protected sealed override void OnMount()
        {
            Mount(m_testPortal);
        }
        
        /// <summary>
        /// Implemented by subclasses to do the actual mounting. The portal passed in is whatever
        /// the last connect cached, so it may be null while models are disconnected.
        /// </summary>
        protected abstract void Mount(ICtrlTestPortal portal);
    }
}
