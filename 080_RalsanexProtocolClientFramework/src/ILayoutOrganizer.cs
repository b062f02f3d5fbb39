using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Organizes the layout of a presentation while it is initialized and activated.
    /// </summary>
    public interface ILayoutOrganizer : IInitializable, IActivable
    {
    }
}
