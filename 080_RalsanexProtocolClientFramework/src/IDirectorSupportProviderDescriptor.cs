namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Describes a director support provider.
    /// </summary>
    public interface IDirectorSupportProviderDescriptor : IClientUnitSupportProviderDescriptor
    {
    }
}
