using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the model objects container of a client unit.
    /// </summary>
    public interface IModelContainer : IInitializable, IActivable
    {
        /// <summary>
        /// Makes a clone of the model container.
        /// </summary>
        /// <returns>Cloned model container</returns>
        IModelContainer Clone();
    }
}
