using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    // Declared nowhere; written from its implementer (CompatibilityAppScenarioManagerModelContainer) and the browsers
    // the scenario publishers cast it to.
    public interface ICompatibilityAppScenarioManagerModelContainer : IBaseApplicationScenarioManagerModelContainer, IUnitSelectionModelBrowser,
        IScenarioManagerMountingBrowser, ICompatibilityAppScenarioManagerDbModelProcessorDependenciesCtrlAccess
    {
    }
}
