using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Installs the default director in its work context.
    /// </summary>
    public interface IDefaultDirectorInstaller : IClientInstaller
    {
    }
}
