using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Installs a unit presentation in its work context.
    /// </summary>
    public interface IUnitPresentationInstaller : IClientInstaller
    {
    }
}
