using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    // Declared nowhere; written from its implementer (CompatibilityAppDirectorModelContainer) and the browsers the
    // director publishers cast it to.
    public interface ICompatibilityAppDirectorModelContainer : IBaseApplicationDirectorModelContainer, ICompatibilityAppDirectorModelsBrowser,
        IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorDependenciesCtrlAccess
    {
    }
}
