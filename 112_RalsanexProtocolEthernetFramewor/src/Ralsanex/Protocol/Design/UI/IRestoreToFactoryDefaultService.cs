using System;

namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Factory-default restore entry point, with events that bracket the operation.
    /// </summary>
    public interface IRestoreToFactoryDefaultService
    {
        /// <summary>
        /// Restore everything to factory default. Some model won't be refreshed accordingly as there are other model updates
        /// require to store in DB or set to TIA individually
        /// </summary>
        void RestoreToFactoryDefault();

        event EventHandler RestoreToFactoryDefaultStarted;

        event EventHandler RestoreToFactoryDefaultCompleted;
    }
}
