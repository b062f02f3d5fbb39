namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Calls are meant to be paired: every start needs a matching stop so display refreshes resume.
    /// </summary>
    public interface ICriticalOperationManager
    {
        /// <summary>
        /// Allows you to indicate that a critical modal operation has started. Protocol Framework
        /// will then avoid any display refresh operations to ensure display integrity.
        /// </summary>
        void StartCriticalOperation();

        /// <summary>
        /// Allows you to indicate that a critical modal operation has finished. Protocol Framework
        /// will then do a display refresh operation to ensure display integrity.
        /// </summary>
        void StopCriticalOperation();

        /// <summary>
        /// Checks if critical operation is in progress 
        /// </summary>
        bool IsCriticalOperationInProgress { get; }
    }
}
