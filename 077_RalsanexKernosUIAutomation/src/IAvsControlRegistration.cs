namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represent a AutoViewShell registration interface
    /// </summary>
    public interface IAvsControlRegistration
    {
        /// <summary>
        /// Registers an AutoViewShell control
        /// </summary>
        /// <param name="id">The control identifier to register</param>
        /// <param name="control">The control to register</param>
        void RegisterControl(IAvsControlID id, IAvsControl control);

        /// <summary>
        /// Unregisters an AutoViewShell control
        /// </summary>
        /// <param name="id">The control identifier to unregister</param>
        void UnregisterControl(IAvsControlID id);

        /// <summary>
        /// Begins the registration process
        /// </summary>
        void BeginRegistration();

        /// <summary>
        /// Ends the registration process
        /// </summary>
        void EndRegistration();

        /// <summary>
        /// Begins the unregistration process
        /// </summary>
        void BeginUnregistration();

        /// <summary>
        /// Ends the unregistration process
        /// </summary>
        void EndUnregistration();

        /// <summary>
        /// Gets the AutoViewShell routing enabled value
        /// </summary>
        bool Enabled
        {
            // When false, registration calls have no routing to act on.
            get;
        }
    }
}
