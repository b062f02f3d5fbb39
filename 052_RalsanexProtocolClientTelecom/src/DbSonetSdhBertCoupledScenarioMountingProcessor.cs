using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides operations related to the Mounting of the Coupled SONET/SDH- SBERT scenario (SBERT Setup), identified by the received id. 
    /// </summary>
    public class DbSonetSdhBertCoupledScenarioMountingProcessor : DbPersistencyBasedScenarioMountingProcessor
    {
        /// <summary>
        /// Initializes a new instance of the DbSonetSdhBertCoupledScenarioMountingProcessor class.
        /// </summary>
        public DbSonetSdhBertCoupledScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager,
            OrganizationID id)
            : base(modelDistributionManager, id)
        {
        }

        /// <inheritdoc/>
        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            // Only a portal configuration that carries a SONET/SDH test template with coupled
            // topology counts as mounted for this processor.
            var testStructureProvider = scenarioConfiguration as ITestPortalConfigurationProvider;
            if (testStructureProvider != null)
            {
                var testConfigurationProvider = testStructureProvider.DbTestTemplate as IDbSonetSdhTestNotification;
                if ((testConfigurationProvider != null) &&
                    (testConfigurationProvider.Topology == Instrument.FrameworkTypes.TestSetup.Topology.SinglePort))
                {
                    // A null template, a template of another type, or a non-coupled topology all
                    // fall through to false.
                    return true;
                }
            }
            else
            {
                // This branch is reached only when the cast failed, so the guard always throws
                // here: a configuration of another type is rejected rather than answered with
                // false.
                Guard.ThrowIfParamNull(testStructureProvider, "testStructureProvider");
            }

            return false;
        }

        /// <summary>
        /// Perform the Framework-specific Mounting operations by mounting a Testing Portal with this framework.
        /// </summary>
        protected override void Mount(ICtrlTestPortal portal)
        {
            // Mounting selects the SONET/SDH BERT test template on the portal.
            portal.SetCurrentTestTemplate(SonetSdhDsnPdhBertServices.TestTemplateSonetSdhBertID);
        }
    }
}
