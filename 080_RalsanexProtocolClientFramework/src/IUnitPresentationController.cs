using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Controls the lifecycle of a unit presentation.
    /// </summary>
    public interface IUnitPresentationController : IInitializable, IActivable
    {
    }
}
