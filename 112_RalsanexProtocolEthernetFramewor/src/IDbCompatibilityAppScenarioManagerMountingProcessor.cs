/*
 * Scenario manager mounting processor that adds register and unregister methods for selection
 * model listeners.
 */
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface IDbCompatibilityAppScenarioManagerMountingProcessor : IDbScenarioManagerMountingProcessor<IDbCompatibilityAppScenarioManagerMountingDependenciesProvider>
    {
        void RegisterSelectionModelListener(ISelectionModelListener listener); 
        void UnregisterSelectionModelListener(ISelectionModelListener listener);
    }
}
