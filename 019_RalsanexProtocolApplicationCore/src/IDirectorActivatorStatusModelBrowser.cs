using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface that provide DbObjectId for DirectorActivatorStatus
    /// </summary>
    public interface IDirectorActivatorStatusModelBrowser:IModelBrowser
    {
        /// <summary>
        /// Provides the DbObjectId for DirectorActivatorStatus.
        /// </summary>
        IDbObjectID DirectorActivatorStatusID { get; }
    }
}
