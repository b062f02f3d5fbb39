using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// This is the implementation of the abstract factory of factories.
    /// It knows how to create a Scenario.
    /// </summary>
    internal sealed class ScenarioCreator :
        ClientUnitCreator<IScenario>,
        IScenarioCreator,
        IClientUnitCreator<IScenario>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentWorkContext">The work context in which to install this scenario.</param>
        /// <param name="parentOrgID">The organization ID of the parent directly owning this scenario.</param>
        /// <param name="subUnitPresentationsWorkContextFactory">
        /// Reference to the parent's UnitPresentation WorkContext Factory
        /// to be able to obtain UP that would exist outside this Scenario.
        /// </param>
        public ScenarioCreator(IWorkContext parentWorkContext, OrganizationID parentOrgID, ISubUnitPresentationWorkContextFactory subUnitPresentationsWorkContextFactory)
            : base(parentWorkContext, parentOrgID, subUnitPresentationsWorkContextFactory)
        {
        }


        /// <summary>
        /// Extra steps of Create once the unit is installed.
        /// Specific to scenario for them to support the AddOn functionnality.
        /// </summary>
        /// <param name="scenarioWorkContext">The work context into which the scenario has just been installed.</param>
        protected override void OnCreateSubUnit(IWorkContext scenarioWorkContext, OrganizationID scenarioID, ISupportedClientUnit supportedClientUnit)
        {
            // Assumes the supported unit is an ISupportedScenario; installs its features into the
            // scenario's context, each under an ID nested below the scenario's.
            var sc = supportedClientUnit as ISupportedScenario;
            // The base Create already installs SupportedFeatures when non-null, so this loop runs
            // over the same installers a second time.
            foreach (var installer in sc.SupportedFeatures)
            {
                installer.SetOrganizationId(new OrganizationID(scenarioID, installer.FeatureName));
                (installer as IContextualInstaller).SetWorkContext(scenarioWorkContext);
                scenarioWorkContext.Container().Install(installer);
            }
        }
    }
}
