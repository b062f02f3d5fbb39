/*
 * Looks up options by description type, which must be a ProtocolOptionDescription subclass, with a
 * separate method for the updated option.
 */
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProtocolOptionsInformationCatalog
    {
        IProtocolOption GetOption<TOptionDesc>()
            where TOptionDesc : ProtocolOptionDescription;

        IProtocolOption GetOptionUpdated<TOptionDesc>()
            where TOptionDesc : ProtocolOptionDescription;
    }
}
