using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    // Declared nowhere; written from its implementer (CompatibilityAppScenarioModelContainer) and the browsers the
    // scenario publisher casts it to.
    public interface ICompatibleAppScenarioModelContainer : IBaseApplicationScenarioModelContainer, IScenarioMountingBrowser,
        ICompatibleAppScenarioModelBrowser, ICompatibleAppScenarioDbModelProcessorDependenciesControllerAccess
    {
    }
}
