using System;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API offered by a class to inform about its IsContentValid state.
    /// </summary>
    /// <remarks>This interface is used to keep track of dependencies with an AdaptiveContent.</remarks>
    public interface IAdaptiveContentDependentNotifier
    {
        /// <summary>
        /// Raised when the content is about to become available.
        /// </summary>
        event EventHandler ContentValidated;

        /// <summary>
        /// Raised when the content is no longer available.
        /// </summary>
        event EventHandler ContentInvalidated;

        /// <summary>
        /// Prevents the Dependent from generating the content validated and invalidated notifications.
        /// </summary>
        void LockUpdate();

        /// <summary>
        /// Un-blocks the Dependent from generating content validated and invalidated notifications.
        /// </summary>
        void UnlockUpdate();
    }
}
