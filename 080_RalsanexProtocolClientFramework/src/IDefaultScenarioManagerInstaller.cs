using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Installs the default scenario manager in its work context.
    /// </summary>
    public interface IDefaultScenarioManagerInstaller : IClientInstaller
    {
    }
}
