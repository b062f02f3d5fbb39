using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Installs a scenario manager in its work context.
    /// </summary>
    public interface IScenarioManagerInstaller : IClientInstaller
    {
    }
}
