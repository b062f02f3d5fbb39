using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Controls resources: initializing them runs their initialization actions, uninitializing them removes them.
    /// </summary>
    public interface IClientResourcesCtrl : IClientResources, IInitializable
    {
    }
}
