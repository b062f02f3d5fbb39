/*
 * Decides whether a scenario configuration belongs to the coupled SONET/DSn test and, if it does,
 * mounts it by selecting the SONET/SDH DSn/PDH BERT test template on the portal. IsMounted accepts
 * only configurations that expose a test portal provider whose database template is a SONET/SDH
 * DSn/PDH notification with single-port topology.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Template = Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.SonetSdhDsnPdhBertServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DbSonetDsnCoupledScenarioMountingProcessor : DbPersistencyBasedScenarioMountingProcessor
    {
        public DbSonetDsnCoupledScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManagerFactory, OrganizationID id)
            : base(modelDistributionManagerFactory, id)
        {
        }

        /// <summary>
        /// Returns true only for a single-port SONET/SDH DSn/PDH template. Any other template type
        /// or topology returns false.
        /// </summary>
        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            var testStructureProvider = scenarioConfiguration as ITestPortalConfigurationProvider;
            if (testStructureProvider != null)
            {
                var sonetDsnScenarioTemplate = testStructureProvider.DbTestTemplate as IDbSonetSdhDsnPdhTestNotification;
                if ((sonetDsnScenarioTemplate != null) &&
                    (sonetDsnScenarioTemplate.Topology == Instrument.FrameworkTypes.TestSetup.Topology.SinglePort))
                {
                    return true;
                }
            }
            else
            {
                // Reached when the configuration does not implement
                // ITestPortalConfigurationProvider, so the cast gave null and that null is handed
                // to the guard. If the guard returns, the method falls through to false.
                Guard.ThrowIfParamNull(testStructureProvider, "testStructureProvider");
            }
            return false;
        }

        /// <summary>
        /// Runs after IsMounted has accepted the configuration; it only switches the portal to the
        /// BERT template ID.
        /// </summary>
        protected override void Mount(ICtrlTestPortal portal)
        {
            portal.SetCurrentTestTemplate(Template.TestTemplateSonetSdhDsnPdhBertID);
        }
    }
}
