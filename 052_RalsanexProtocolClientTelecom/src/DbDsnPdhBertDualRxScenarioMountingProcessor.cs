/*
 * Decides whether the dual-Rx DSN/PDH BERT scenario applies to a scenario configuration and, for
 * such a scenario, selects the DSN/PDH BERT test template on the control portal. IsMounted
 * inspects the configuration's test template, while Mount only switches the portal's current
 * template.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Mounting processor for generating the test procedure of the SDH/SONET-DSN/PDH-BERT Dual Tx-Rx Measurement test application,
    /// putting it where remoted presentation can access it.
    /// </summary>
    public class DbDsnPdhBertDualRxScenarioMountingProcessor : DbPersistencyBasedScenarioMountingProcessor
    {
        public DbDsnPdhBertDualRxScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, OrganizationID id)
            : base(modelDistributionManager, id)
        {
        }

        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            ITestPortalConfigurationProvider testPortalConfigurationProvider = scenarioConfiguration as ITestPortalConfigurationProvider;
            if (testPortalConfigurationProvider != null)
            {
                IDbDsnPdhTestNotification dbDsnPdhTestNotification = testPortalConfigurationProvider.DbTestTemplate as IDbDsnPdhTestNotification;
                // Returns true only when the configuration is a test portal provider whose
                // template is a DSN/PDH test notification with DualRx topology; any other template
                // type or topology falls through to false.
                if (dbDsnPdhTestNotification != null && dbDsnPdhTestNotification.Topology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
                    return true;
            }
            else
            {
                #region Parameter checking
                // Reached only when the cast failed, so the guard always receives null here,
                // covering both a null configuration and one that is not a test portal provider.
                Guard.ThrowIfParamNull(testPortalConfigurationProvider, "testStructureProvider");
                #endregion
            }
            return false;
        }

        protected override void Mount(ICtrlTestPortal portal)
        {
			portal.SetCurrentTestTemplate(SonetSdhDsnPdhBertServices.TestTemplateDsnPdhBertID);
        }
    }
}
