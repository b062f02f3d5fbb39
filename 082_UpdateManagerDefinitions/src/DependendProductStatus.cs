namespace UpdateManager.Definitions
{
    /// <summary>
    /// Defines the Dependend Products status
    /// </summary>
    public enum DependendProductStatus
    {
        /// <summary>
        /// Product is already Installed
        /// </summary>
        AlreadyInstalled,
        /// <summary>
        /// Product is NotAvailable
        /// </summary>
        NotAvailable,
        /// <summary>
        /// Product is available
        /// </summary>
        Available,
        /// <summary>
        /// There exist Circular Dependency
        /// </summary>
        CircularDependency
    }
}
