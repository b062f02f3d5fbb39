using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Implements a class to handle db configuration of a sonet dsn through scenario.
    /// </summary>
    public class DbSonetDsnThroughScenarioMountingProcessor : DbPersistencyBasedScenarioMountingProcessor
    {
        #region implementation

        /// <summary>
        /// Creates a new instance of <see cref="DbSonetDsnThroughScenarioMountingProcessor"/>.
        /// </summary>
        /// <param name="modelDistributionManagerFactory">the model distribution manager factory</param>
        /// <param name="id">the organization id used from the content that uses this class</param>
        public DbSonetDsnThroughScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManagerFactory, OrganizationID id)
            : base(modelDistributionManagerFactory, id)
        {
        }

        /// <summary>
        /// Determines whether the scenario configuration holds a sonet/sdh dsn/pdh test template in through topology.
        /// </summary>
        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            // Only test portal configurations can hold a test template; any other configuration
            // type throws instead of returning false.
            var testStructureProvider = scenarioConfiguration as ITestPortalConfigurationProvider;
            if (testStructureProvider != null)
            {
                var dbTestTemplate = testStructureProvider.DbTestTemplate as IDbSonetSdhDsnPdhTestNotification;
                // A SONET/SDH DSn/PDH template counts as mounted only in through topology; other
                // topologies are left to other processors.
                if (dbTestTemplate != null &&
                    dbTestTemplate.Topology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough)
                {
                    return true;
                }
            }
            else
            {
                // testStructureProvider is always null in this branch, so this call throws.
                Guard.ThrowIfParamNull(testStructureProvider, "testStructureProvider");
            }
            return false;
        }

        protected override void Mount(ICtrlTestPortal portal)
        {
            // Mounting selects the combined SONET/SDH DSn/PDH BERT template on the portal.
            portal.SetCurrentTestTemplate(SonetSdhDsnPdhBertServices.TestTemplateSonetSdhDsnPdhBertID);
        }

        #endregion /implementation
    }
}
