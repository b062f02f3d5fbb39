using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API always accessible from any client unit class (by constructor injection).
    /// </summary>
    public interface IClientUnitServiceAccess
    {
        /// <summary>
        /// Gets the Client Unit Organization ID.
        /// </summary>
        OrganizationID OrganizationID { get; }

        /// <summary>
        /// Gets the model objects container.
        /// </summary>
        /// <remarks>
        /// The model objects container is scoped in a special work context to guarantee the validity life-time of it's content
        /// as long as this instance of <see cref="IClientUnitServiceAccess"/> will stay alive.
        /// 
        /// On the other hand, the container will be cloned in each work context in which the need to access it arises.
        /// So for a given client unit may appear in multiple work context unrelated hierarchically, but every leaf-ed
        /// branch of the work context will be associated with a model objects container clone. The model objects container
        /// is the only client unit "component" that is managed this way. The service access container remains shared accros
        /// the branches. This means for example that the process or bus objects will be shared across instances of the same
        /// client unit. 
        /// </remarks>
        IModelContainer ModelContainer { get; }
    }
}
