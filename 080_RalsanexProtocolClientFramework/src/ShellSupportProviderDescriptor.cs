namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Base class for shell support provider descriptors.
    /// </summary>
    public abstract class ShellSupportProviderDescriptor :
        ClientUnitSupportProviderDescriptor, IShellSupportProviderDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        protected ShellSupportProviderDescriptor()
        {
        }
    }
}
