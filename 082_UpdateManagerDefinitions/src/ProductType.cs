namespace UpdateManager.Definitions
{
    /// <summary>
    /// Indicates the product type.
    /// </summary>
    public enum ProductType
    {
        /// <summary>
        /// The product type is User Specified
        /// </summary>
        UserSelected,
        /// <summary>
        /// The product type is a Dependency
        /// </summary>
        Dependency,
        /// <summary>
        /// A product in its own right, not a dependency.
        /// </summary>
        Product = UserSelected
    }
}
