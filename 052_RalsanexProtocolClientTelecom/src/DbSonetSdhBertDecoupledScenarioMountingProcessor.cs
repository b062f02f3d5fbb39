/*
 * Decides whether a scenario configuration belongs to the decoupled SONET/SDH BERT scenario, and
 * when mounting, selects the SONET/SDH BERT test template on the test portal. IsMounted reads the
 * topology of the configuration's database test template, while Mount only sets the current
 * template.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Implementation of a persistency based mounting processor.
    /// </summary>
    /// <remarks>
    /// The processor implements a <see cref="DbPersistencyBasedScenarioMountingProcessor"/>,
    /// which perfectly matches with the persistency strategy of the telecom case.
    /// </remarks>
    public class DbSonetSdhBertDecoupledScenarioMountingProcessor : DbPersistencyBasedScenarioMountingProcessor
    {
        #region Construction

        /// <summary>
        /// Initializes an instance of the class <see cref="DbSonetSdhBertDecoupledScenarioMountingProcessor"/>
        /// </summary>
        public DbSonetSdhBertDecoupledScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, OrganizationID id)
            : base(modelDistributionManager, id)
        {
        }
        #endregion

        #region IScenarioMountingProcessor Members

        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            // A null scenarioConfiguration also yields null here, so it takes the else branch too.
            var testStructureProvider = scenarioConfiguration as ITestPortalConfigurationProvider;
            if (testStructureProvider != null)
            {
                var testNotification = testStructureProvider.DbTestTemplate as IDbSonetSdhTestNotification;
                if (testNotification != null)
                {
                    // Only a SONET/SDH test notification whose Topology is Decouple counts as
                    // mounted; every other topology returns false.
                    return (testNotification.Topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple);
                }
            }
            else
            {
                // Reached only when the cast failed, so the guard is handed that null result under
                // the name testStructureProvider.
                Guard.ThrowIfParamNull(testStructureProvider, "testStructureProvider");
            }

            // Also reached when the test template is not an IDbSonetSdhTestNotification.
            return false;
        }

        #endregion

        #region Overrides of DbPersistencyBasedScenarioMountingProcessor

        protected override void Mount(ICtrlTestPortal portal)
        {
            portal.SetCurrentTestTemplate(SonetSdhDsnPdhBertServices.TestTemplateSonetSdhBertID);
        }
        #endregion
    }
}
