namespace Ralsanex.Protocol.DetectionTypes
{
    /// <summary>
    /// Provider of product identification information.
    /// </summary>
    /// <remarks><para>
    /// The product identification information in the registry is isolated into
    /// a product-specific information tree. This tree is accessed by a key
    /// generally known as a "path". This provider is the authority on the path
    /// components.
    /// </para></remarks>
    public interface IProtocolProductRegistryPathProvider
    {
        /// <summary>
        /// Key of the product's own information tree.
        /// </summary>
        string ProductRegistryPath
        {
            get;
        }

        /// <summary>
        /// Key holding the shell's settings, kept apart from the product tree.
        /// </summary>
        string ShellRegistryPath
        {
            get;
        }
    }
}
