using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// The director's model container as its director (IDirectorModelContainer) and the
    /// container registration find it; ApplicationCoreDirectorModelContainer is its baseline.
    /// </summary>
    public interface IApplicationCoreDirectorModelContainer : IDirectorModelContainer
    {
    }
}
