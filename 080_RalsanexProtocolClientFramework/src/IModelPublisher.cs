using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Publishes the models of a unit or of a presentation while it is initialized and activated.
    /// </summary>
    public interface IModelPublisher : IInitializable, IActivable
    {
    }
}
