/*
 * Adds a catalog platform type that inherits all behavior from PlatformFtb2 unchanged.
 */
namespace Ralsanex.Catalog
{
    internal class PlatformFtb4 : PlatformFtb2 
    {
        /// <summary>
        /// Forwards all three arguments to the base constructor and adds no state.
        /// </summary>
        internal PlatformFtb4(string vendorName, PlatformModel platformModel, string platformDisplayName) 
            : base(vendorName, platformModel, platformDisplayName) { }
    }
}
