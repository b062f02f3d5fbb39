using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;




namespace Ralsanex.Protocol.Client.Telecom
{
	/// <summary>
	/// Implements the <see cref="IScenarioMountingProcessor"/> interface to take care of Scenario mounting.
	/// </summary>
	public class DbSonetDsnDecoupledScenarioMountingProcessor : DbPersistencyBasedScenarioMountingProcessor
	{
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">The OrganizationID.</param>
		public DbSonetDsnDecoupledScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManagerFactory, OrganizationID id)
            : base(modelDistributionManagerFactory, id)
		{
        }

        /// <summary>
        /// Determines whether the Telecom scenario has been mounted according to a <see cref="IScenarioConfiguration"/>.
        /// </summary>
        /// <param name="scenarioConfiguration">The <see cref="IScenarioConfiguration"/> to check, if it's mounted.</param>
        /// <returns><see langword="true"/> if the Test Portal is mounted, <see langword="false"/> otherwise.</returns>
        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            // A configuration that does not provide the test portal interface is not treated as
            // unmounted but goes to the else branch, which throws.
            ITestPortalConfigurationProvider testStructureProvider = scenarioConfiguration as ITestPortalConfigurationProvider;
            if (testStructureProvider != null)
            {
                IDbSonetSdhDsnPdhTestNotification test = testStructureProvider.DbTestTemplate as IDbSonetSdhDsnPdhTestNotification;
				// Both conditions are needed: the template must be the SONET/SDH with DS-n/PDH
				// BERT type and use the topology that splits at the lower layer. Any other
				// template or topology reports not mounted.
				if (test != null && test.Topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple)
				{
					return true;
				}
            }
            else
            {
				Guard.ThrowIfParamNull(testStructureProvider, "testStructureProvider");
            }
            return false;
        }

        /// <summary>
        /// Mounts the Telecom scenario.
        /// </summary>
        /// <param name="portal">The test portal to mount the scenario on.</param>
        protected override void Mount(ICtrlTestPortal portal)
        {
			// Mounting only selects the SONET/SDH DS-n/PDH BERT template by its ID. IsMounted then
			// recognises the result through the template type and its topology.
			portal.SetCurrentTestTemplate(SonetSdhDsnPdhBertServices.TestTemplateSonetSdhDsnPdhBertID);
        }
	}
}
