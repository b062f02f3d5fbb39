/*
 * Decides whether a scenario configuration describes a NiCsu emulation test and, when mounting,
 * selects that test template on the test portal. IsMounted returns true only when the
 * configuration's DbTestTemplate is an IDbNiCsuEmulationTestNotification.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.CastleWindsorIntegration;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DbNICSUEmulationScenarioMountingProcessor : DbPersistencyBasedScenarioMountingProcessor
    {
        public DbNICSUEmulationScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, OrganizationID id)
            : base(modelDistributionManager, id)
        {
        }

        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            ITestPortalConfigurationProvider testStructureProvider = scenarioConfiguration as ITestPortalConfigurationProvider;
            // A configuration that is not an ITestPortalConfigurationProvider reaches
            // Guard.ThrowIfParamNull as null. Only if that call returns does the method fall
            // through to false.
            if(testStructureProvider == null)
            {
                Guard.ThrowIfParamNull(testStructureProvider, "testStructureProvider");
            }
            else
            {
                IDbNiCsuEmulationTestNotification niCsuEmulationTestNotification = testStructureProvider.DbTestTemplate as IDbNiCsuEmulationTestNotification;
                if(niCsuEmulationTestNotification != null) 
                    return true;
            }
            return false;
        }

        protected override void Mount(ICtrlTestPortal portal)
        {
            // Selects the template by the fixed TestTemplateNiCsuEmulationID from
            // SonetSdhDsnPdhBertServices, whatever the configuration held.
            portal.SetCurrentTestTemplate(SonetSdhDsnPdhBertServices.TestTemplateNiCsuEmulationID);
        }
    }
}
