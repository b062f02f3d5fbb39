namespace UpdateManager.Definitions
{
    /// <summary>
    /// Kind of package: a full product, a service pack or a hot fix.
    /// </summary>
    public enum PackageType
    {
        ProductPack,
        ServicePack,
        HotFix,
        /// <summary>
        /// A full service pack, carried offline with its setup.
        /// </summary>
        ServicePackFull
    }
}
