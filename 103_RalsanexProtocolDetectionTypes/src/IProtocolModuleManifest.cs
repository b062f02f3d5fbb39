namespace Ralsanex.Protocol.DetectionTypes
{
    /// <summary>
    /// A module manifest identified by a protocol module identifier; its values are those of
    /// <see cref="IModuleManifest"/>.
    /// </summary>
    public interface IProtocolModuleManifest : IModuleManifest
    {
    }
}
