/*
 * Fills a new scenario manager sub-unit with its scenarios. For each supported scenario it
 * resolves a creator from the sub-unit's container, creates the scenario, and adds it to the
 * scenario database publisher under the scenario's OrganizationID.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Client.Framework.ServiceAccess;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    internal sealed class ScenarioManagerCreator : ClientUnitCreator<IScenarioManager>, IScenarioManagerCreator
    {
        public ScenarioManagerCreator(IWorkContext parentWorkContext, OrganizationID parentOrgID, ISubUnitPresentationWorkContextFactory subUnitPresentationsWorkContextFactory)
            : base(parentWorkContext, parentOrgID, subUnitPresentationsWorkContextFactory)
        {
        }

        /// <summary>
        /// supportedClientUnit is expected to be an ISupportedScenarioManager; the as-cast gives
        /// null for any other type. A creator is resolved per scenario and released right after
        /// use; the publisher is released once, after every scenario is added.
        /// </summary>
        protected override void OnCreateSubUnit(IWorkContext scenarioManagerWorkContext, OrganizationID scenarioManagerID, ISupportedClientUnit supportedClientUnit)
        {
            ISupportedScenarioManager supportedScenarioManager = supportedClientUnit as ISupportedScenarioManager;

            IScenarioDatabasePublisher scenarioDBPub = scenarioManagerWorkContext.Container().Resolve<IScenarioDatabasePublisher>();

            foreach (ISupportedScenario supportedScenario in supportedScenarioManager.SupportedScenarios)
            {
                IScenarioCreator creator = scenarioManagerWorkContext.Container().Resolve<IScenarioCreator>();
                IScenario scenario = creator.Create(supportedScenario);
                // The key is read through IClientUnitServiceAccess, so every created scenario must
                // implement that interface or the cast throws.
                scenarioDBPub.Add(((IClientUnitServiceAccess)scenario).OrganizationID, scenario);
                scenarioManagerWorkContext.Container().Release(creator);
            }

            scenarioManagerWorkContext.Container().Release(scenarioDBPub);
        }
    }
}
