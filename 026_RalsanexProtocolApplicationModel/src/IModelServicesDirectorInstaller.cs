using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Installs the model services of a director; it receives the work context before the install.
    /// </summary>
    public interface IModelServicesDirectorInstaller : IContextualInstaller
    {
    }
}
