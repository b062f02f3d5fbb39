using Ralsanex.Protocol.Client.Framework.Types;
using System;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Offers a private API to access the director activator status. 
    /// </summary>
    public interface IDirectorActivatorStatus
    {
        /// <summary>
        /// Raised when the activation of a given director is requested by the activation controllers and the operation is about to begin.
        /// Consuming code use it to break operation flows to put them on hold while activation controller are changing director.
        /// </summary>
        event EventHandler DirectorChangeBeginEvent;

        /// <summary>
        /// Raised when the activation of a given director requested by the activation controllers and the operation has been done.
        /// Consuming code use it to resume operation flows to continue the operation after director has changed.
        /// The new director may or may not have been activated.
        /// </summary>
        event EventHandler DirectorChangeDoneEvent;

        /// <summary>
        /// Gets director currently activated.
        /// </summary>
        OrganizationID CurrentlyActivatedDirector { get; }
    }
}
