/*
 * Remotable application manifest that adds a remote publication URL string.
 */
namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IRemotableProtocolApplicationManifest : IProtocolApplicationManifest
    {
        string RemotePublicationUrl
        {
            get;
        }
    }
}
