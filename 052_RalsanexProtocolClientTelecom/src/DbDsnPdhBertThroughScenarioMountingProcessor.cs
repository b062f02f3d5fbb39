/*
 * Decides whether a scenario configuration holds a DS-n/PDH test template set up for
 * single-through topology and, once the base class mounts it, selects the DS-n/PDH BERT test
 * template on the test portal. The base class receives the model distribution manager factory and
 * organization ID.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DbDsnPdhBertThroughScenarioMountingProcessor : DbPersistencyBasedScenarioMountingProcessor
    {
        public DbDsnPdhBertThroughScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, OrganizationID id)
            : base(modelDistributionManager, id)
        {
        }

        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            var testStructureProvider = scenarioConfiguration as ITestPortalConfigurationProvider;
            // True only when the configuration exposes a test template that is an
            // IDbDsnPdhTestNotification whose Topology is SingleThrough.
            if (testStructureProvider != null &&
                testStructureProvider.DbTestTemplate is IDbDsnPdhTestNotification &&
                (testStructureProvider.DbTestTemplate as IDbDsnPdhTestNotification).Topology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough)
            {
                return true;
            }

            // A configuration that is not an ITestPortalConfigurationProvider reaches this guard
            // with null and throws, rather than returning false.
            Guard.ThrowIfParamNull(testStructureProvider, "testStructureProvider");

            return false;
        }

        protected override void Mount(ICtrlTestPortal portal)
        {
            portal.SetCurrentTestTemplate(SonetSdhDsnPdhBertServices.TestTemplateDsnPdhBertID);
        }
    }
}
