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
        CircularDependency,
        /// <summary>
        /// The UI's names (132): a dependency whose package is there and is not selected yet, and
        /// one with no package.
        /// </summary>
        Not_Selected = Available,
        Not_Available_Online = NotAvailable
    }
}
