using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents a db mounted scenario finder configurator processor
    /// </summary>
    internal class DbMountedScenarioFinderConfiguratorProcessor : DbModelObjectProcessor<IDbMountedScenarioFinderConfiguratorDependenciesModelProvider>,
        IDbMountedScenarioFinderConfiguratorProcessor
    {
        private IDbScenarioMountingProcessorContainerProcessor ScenarioMountingProcessorContainerProcessor { get; set; }
        private IDbScenarioMountingProcessor ScenarioMountingProcessor { get; set; }
        private IDbDefaultScenarioMountingProcessor DefaultScenarioMountingProcessor { get; set; }
        private OrganizationID OrganizationID { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbMountedScenarioFinderConfiguratorProcessor"/> class.
        /// </summary>
        /// <param name="modelDistributionManager">
        /// The model distribution manager factory from which <see cref="DbModelObjectProcessor&lt;T&gt;"/> will be constructed
        /// </param>
        public DbMountedScenarioFinderConfiguratorProcessor(IModelDistributionManagerFactory modelDistributionManager)
             : base(modelDistributionManager)
		{

		}
		
        /// <summary>
        /// Connects to the model objects required for this processor
        /// </summary>
        /// <param name="modelProvider">
        /// The model provider
        /// </param>
        protected override void OnApplicationConnectModels(IDbMountedScenarioFinderConfiguratorDependenciesModelProvider modelProvider)
        {
            // The references are cached because the disconnect step needs the same containers and
            // the same organization id to undo the registration.
            ScenarioMountingProcessorContainerProcessor = modelProvider.DbScenarioMountingProcessorContainerProcessor;
            ScenarioMountingProcessor = modelProvider.DbScenarioMountingProcessor;
            DefaultScenarioMountingProcessor = modelProvider.DbDefaultScenarioMountingProcessor;
            OrganizationID = modelProvider.ScenarioOrganizationID;

            // The processor is registered under the organization in both the container and the
            // default registry, and OnApplicationDisconnectModels removes both entries.
            ScenarioMountingProcessorContainerProcessor.Add(OrganizationID, modelProvider.DbScenarioMountingProcessor);
            DefaultScenarioMountingProcessor.Add(OrganizationID, ScenarioMountingProcessor);
        }

        /// <summary>
        /// Disconnects from all model objects
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            // Removal uses the cached organization id, so this must run before the id is cleared
            // below.
            ScenarioMountingProcessorContainerProcessor.Remove(OrganizationID);
            DefaultScenarioMountingProcessor.Remove(OrganizationID);

            ScenarioMountingProcessor = null; 
            ScenarioMountingProcessorContainerProcessor = null;
            OrganizationID = null;
            DefaultScenarioMountingProcessor = null;
        }
    }
}
