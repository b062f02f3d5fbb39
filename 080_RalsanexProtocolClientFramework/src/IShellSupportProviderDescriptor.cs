namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Describes the shell support provider.
    /// </summary>
    public interface IShellSupportProviderDescriptor : IClientUnitSupportProviderDescriptor
    {
    }
}
