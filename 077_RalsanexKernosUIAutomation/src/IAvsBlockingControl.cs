namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represents a control that can modify the response time of the application
    /// </summary>
    public interface IAvsBlockingControl
    {
        /// <summary>
        /// Whether operations on this control wait for the interface to update before returning.
        /// </summary>
        bool WaitForUpdate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the timeout of the update wait operation in Ms
        /// </summary>
        int WaitForUpdateTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Releases a pending update wait, so the caller does not have to wait for the timeout.
        /// </summary>
        void Release();
    }
}
