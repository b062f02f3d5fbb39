using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System.Linq;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents a db scenario mounting processor
    /// </summary>
    /// <typeparam name="T">
    /// The type of the model provider
    /// </typeparam>
    public abstract class DbScenarioMountingProcessor<T> : DbModelObjectProcessor<T>,
        IDbScenarioMountingProcessor<T>              
        where T : IDbScenarioMountingProcessorModelProvider
    {

        #region Fields
        private readonly OrganizationID m_id;
        #endregion

        #region Protected API
        /// <summary>
        /// The organization id
        /// </summary>
        protected OrganizationID OrganizationID
        {
            get
            {
                return m_id;
            }
        }
        #endregion

        #region Protected Processor Implementation
        /// <summary>
        /// Connects to the model objects required for this processor
        /// </summary>
        /// <param name="modelProvider">
        /// The model provider
        /// </param>
        protected sealed override void OnApplicationConnectModels(T modelProvider)
        {
            // Derived processors cannot override this step; they hook in through OnConnectModels
            // instead, which receives the same provider unchanged.
            OnConnectModels(modelProvider);
        }

        /// <summary>
        /// Disconnects from all model objects
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            // Sealed for the same reason as the connect step; derived processors release their own
            // model references in OnDisconnectModels.
            OnDisconnectModels();
        }
        #endregion

        #region Protected Scenario Mounting Processor Implementation
        /// <summary>
        /// Connects to the model objects required for the scenario mounting processor
        /// </summary>
        /// <param name="modelProvider">
        /// The model provider
        /// </param>
        protected virtual void OnConnectModels(T modelProvider)
        {

        }

        /// <summary>
        /// Disconnects from the model objects required for the scenario mounting processor
        /// </summary>
        protected virtual void OnDisconnectModels()
        {
        }

        #endregion

        #region Private Helper Methods
        /// <summary>
        /// Mounts this instance
        /// </summary>
        void IMountable.Mount()
        {
            // Mount is implemented explicitly, so it is reachable only through the IMountable
            // interface, and every mount request is forwarded to the abstract OnMount of the
            // concrete processor.
            OnMount();
        }
        #endregion

        #region Constructors/Finalizer

        /// <summary>
        /// Initializes a new instance of the <see cref="DbScenarioMountingProcessor&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="modelDistributionManager">
        /// The model distribution manager factory from which <see cref="DbModelObjectProcessor&lt;T&gt;"/> will be constructed
        /// </param>
        /// <param name="id">
        /// The id
        /// </param>
        protected DbScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, OrganizationID id)
            : base(modelDistributionManager)
        {
            // The organization id is fixed at construction and never reassigned, so a null id is
            // rejected here rather than surfacing later when the processor is looked up by
            // organization.
            Guard.ThrowIfParamNull(id, "id");

            m_id = id;
        }
        #endregion

        #region IDbScenarioMountingProcessor implementation
        /// <summary>
        /// Indicates whether this <see cref="DbScenarioMountingProcessor&lt;T&gt;"/> is mounted.
        /// </summary>
        /// <param name="scenarioConfiguration">The scenario configuration. </param>
        /// <returns>
        /// return whether this <see cref="DbScenarioMountingProcessor&lt;T&gt;"/> is mounted.
        /// </returns>
        public abstract bool IsMounted(IScenarioConfiguration scenarioConfiguration);

        /// <summary>
        /// Called when this instance is mounted.
        /// </summary>
        protected abstract void OnMount();
        #endregion
    }
}
