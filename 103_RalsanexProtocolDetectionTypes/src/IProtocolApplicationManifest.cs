/*
 * Application manifest that also exposes the options information tied to it.
 */
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProtocolApplicationManifest : IApplicationManifest
    {
        OptionsInformation OptionsInformation
        {
            get;
        }
    }
}
