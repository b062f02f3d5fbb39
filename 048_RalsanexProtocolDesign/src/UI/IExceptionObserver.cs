using System;
using System.Linq;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Protocol.Design.UI
{
    internal delegate void ContextSwitchDelegate();

    /// <summary>
    /// Routes exceptions raised on other threads to the GUI for handling.
    /// </summary>
    public interface IExceptionObserver
    {
        event AvsExceptionEventHandler ExceptionOccurred;

        /// <summary>
        /// Allows signalling that an exception has occurred and needs to be handled at GUI level.
        /// This mechanism allows capturing for example exceptions that are spawned by protocol events
        /// that get raised from protocol threads.
        /// </summary>
        void SignalException(Exception ex);
    }
}
