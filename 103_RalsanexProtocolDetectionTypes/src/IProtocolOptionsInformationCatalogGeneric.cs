/*
 * Looks up options by string ID instead of by type, either plain or updated.
 */
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProtocolOptionsInformationCatalogGeneric
    {
        IProtocolOption GetOption(string ID);

        IProtocolOption GetOptionUpdated(string ID);
    }
}
