using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Installs a scenario in its work context.
    /// </summary>
    public interface IScenarioInstaller : IClientInstaller
    {
    }
}
