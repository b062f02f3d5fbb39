using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the controls to be used by objects that access the the director activator through the director activation checked.
    /// </summary>
    public interface IDirectorActivationController
    {
        /// <summary>
        /// Order the director activator to begin a director change. This is call before <see cref="IDirectorActivatorStatus.DirectorChangeBeginEvent"/> is triggered by the director activator.
        /// </summary>
        void BeginDirectorChange();

        /// <summary>
        /// Order the director activator to activation of a given director. This happens during <see cref="IDirectorActivatorStatus.DirectorChangeBeginEvent"/> and <see cref="IDirectorActivatorStatus.DirectorChangeDoneEvent"/>.
        /// </summary>
        /// <param name="directorIdToActivate">The identifier of the director to activate</param>
        void ActivateDirector(OrganizationID directorIdToActivate);

        /// <summary>
        /// Order the director activator to end a director change. This is call before <see cref="IDirectorActivatorStatus.DirectorChangeDoneEvent"/> is triggered by the director activator.
        /// </summary>
        void EndDirectorChange();
    }
}
