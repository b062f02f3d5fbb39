using System;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// All events used by the ISharedUIItem
    /// </summary>
    public interface ISharedUIItemEvents
    {
        /// <summary>
        /// Raised by a shared UI item to indicate to other parts of the application
        /// that the shared UI item is showing
        /// </summary>
        event EventHandler SharedUIItemShowing;

        /// <summary>
        /// Raised by a shared UI item to indicate to other parts of the application
        /// that the shared UI item is closing
        /// </summary>
        event EventHandler SharedUIItemClosing;
    }
}
