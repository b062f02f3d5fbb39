/*
 * Recognizes scenarios for the decoupled DSn/PDH BERT test and mounts them by selecting the
 * DSn/PDH BERT test template on the portal. IsMounted accepts a configuration only if it is a test
 * portal configuration provider whose database test template is a DSn/PDH test notification with
 * Decouple topology. Mount then sets the portal's current template by its service ID.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Kernos.Framework.Core;
namespace Ralsanex.Protocol.Client.Telecom
{
    public class DbDsnPdhBertDecoupledScenarioMountingProcessor : DbPersistencyBasedScenarioMountingProcessor
    {
        public DbDsnPdhBertDecoupledScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager,
                                                               OrganizationID id)
            : base(modelDistributionManager, id)
        {
        }

        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            // A configuration of any other type, or a null one, leaves provider null and takes the
            // else branch.
            ITestPortalConfigurationProvider provider = scenarioConfiguration as ITestPortalConfigurationProvider;
            if (provider != null)
            {
                IDbDsnPdhTestNotification testTemplate = provider.DbTestTemplate as IDbDsnPdhTestNotification;
                // A template that is null or of another type fails the first check, so Topology is
                // read only on a DSn/PDH notification.
                if ((null != testTemplate)
                    && (testTemplate.Topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple))
                {
                    return true;
                }
            }
            else
            {
                // Reached only with a null provider, which is handed to the guard under the given
                // parameter name.
                Guard.ThrowIfParamNull(provider, "testStructureProvider");
            }

            // The template is missing, of another type, or has a topology other than Decouple.
            return false;
        }

        protected override void Mount(ICtrlTestPortal portal)
        {
            portal.SetCurrentTestTemplate(SonetSdhDsnPdhBertServices.TestTemplateDsnPdhBertID);
        }
    }
}
