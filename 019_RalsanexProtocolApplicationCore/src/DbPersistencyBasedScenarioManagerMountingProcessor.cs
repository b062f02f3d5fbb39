/*
 * Mounts a scenario manager from database persistence. When the current selection is applied to a
 * scenario manager, it first tries to apply a test portal snapshot for the organization ID given
 * at construction, and it falls back to the base behaviour only when no snapshot is applied.
 */
#region

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    public class DbPersistencyBasedScenarioManagerMountingProcessor : DbScenarioManagerMountingProcessor<IDbPersistencyBasedScenarioManagerMountingDependenciesProvider>,
                                                                      IDbPersistencyBasedScenarioManagerMountingProcessor
    {
        private readonly OrganizationID m_scenarioManagerOrgID;

        public DbPersistencyBasedScenarioManagerMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, OrganizationID scenarioManagerOrgID)
            : base(modelDistributionManager)
        {
            m_scenarioManagerOrgID = scenarioManagerOrgID;
        }

        protected sealed override void OnApplyCurrentSelection(OrganizationID senderId, UnitType targetType)
        {
            // Selections aimed at any other unit type are dropped here; the base method is not
            // called for them.
            if (targetType == UnitType.ScenarioManager)
            {
                if (!ModelProvider.TestPortalSnapshotOperation.TryApplySnapshot(m_scenarioManagerOrgID))
                {
                    base.OnApplyCurrentSelection(senderId, targetType);
                }
            }
        }
    }
}
