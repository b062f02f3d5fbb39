using System;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Lets data handlers tell the UI when suspend and resume procedures start and finish, so the
    /// UI can react at each stage.
    /// </summary>
    public interface ISuspendResumeOperationService
    {
        /// <summary>
        /// Notification that the procedure to resume operations has started.
        /// Used by Detection Plug-in data handlers to inform the UI
        /// </summary>
        event EventHandler ResumeOperationStarted;

        /// <summary>
        /// Notification that the procedure to resume operations has completed.
        /// Used by Detection Plug-in data handlers to inform the UI
        /// </summary>
        event EventHandler ResumeOperationCompleted;

        /// <summary>
        /// Notification that the procedure to suspend operations has started.
        /// Used by Detection Plug-in data handlers to inform the UI
        /// </summary>
        event EventHandler SuspendOperationStarted;

        /// <summary>
        /// Notification that the procedure to suspend operations has completed. 
        /// Used by Detection Plug-in data handlers to inform the UI
        /// </summary>
        event EventHandler SuspendOperationCompleted;
    }
}
