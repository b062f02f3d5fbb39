/*
 * Director model browser that hands out three things: the configuration-load operation manager,
 * the availability criteria monitor, and the registration point where criteria-change listeners
 * subscribe.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface ICompatibilityAppDirectorModelsBrowser : IModelBrowser
    {
        IDbDirectorConfigurationLoadOperationManagerProcessor DirConfigLoadOperationMgrProcessor { get; }
        IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor ScenarioManagerAvailibilityCriteriaMonitoringProcessor { get; }
        IScenarioManagerAvailibilityCriteriaListenerRegistration ScenarioManagerAvailibilityCriteriaListenerRegistration { get; }
    }
}
