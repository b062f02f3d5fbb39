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
        Dependency
    }
}
