/*
 * Decides whether the DSN/PDH BERT coupled scenario applies to a scenario configuration, and when
 * it does, mounts it by selecting the DSN/PDH BERT test template on the portal. IsMounted returns
 * true only for a test portal configuration whose template is a DSN/PDH test notification with
 * single-port topology.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DbDsnPdhBertCoupledScenarioMountingProcessor : DbPersistencyBasedScenarioMountingProcessor
    {

        public DbDsnPdhBertCoupledScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, OrganizationID id) 
            : base(modelDistributionManager, id)
        {
        }


        /// <summary>
        /// Any other template type or topology returns false.
        /// </summary>
        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            var testStructureProvider = scenarioConfiguration as ITestPortalConfigurationProvider;
            if (testStructureProvider != null)
            {
                var dbTestTemplate = testStructureProvider.DbTestTemplate as IDbDsnPdhTestNotification;
                if (dbTestTemplate != null)
                {
                    if (dbTestTemplate.Topology == Instrument.FrameworkTypes.TestSetup.Topology.SinglePort)
                    {
                        return true;
                    }
                }
            }
            else
            {
                // Reached only when the configuration is not a test portal provider, so the guard
                // is handed the null result of that conversion.
                Kernos.Framework.Core.Guard.ThrowIfParamNull(testStructureProvider, "testStructureProvider");
            }

            return false;
        }

        protected override void Mount(ICtrlTestPortal portal)
        {
            portal.SetCurrentTestTemplate(SonetSdhDsnPdhBertServices.TestTemplateDsnPdhBertID);
        }
    }
}
